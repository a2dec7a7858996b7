// Stand-in for the billing service: packages (Data/packages.json), coupons and coupon codes
// (Data/coupons.json), orders and pay pages. It takes no money: every order stays unpaid,
// checkpaysuccess is false, and getuserfworder gives a paid period only where a test's own
// in-process call (StandInServer.MarkPaid) set one.
using System.Security;
using Newtonsoft.Json.Linq;

namespace ApiServer.Routes;

public sealed class BillingRoutes : IRouteFile
{
    private const int Effective = 1, Used = 3, Disabled = 99;
    private const int Unpaid = 0, Cancelled = 3;

    public void Map(StandInServer server)
    {
        server.Map("POST", "/api/payment/getpayappinfo", call => call.Ok(call.Store.Data("packages.json")));
        server.Map("POST", "/api/usercoupon/getusercoupon", UserCoupons);
        server.Map("POST", "/api/usercoupon/ExchangeCouponCode", ExchangeCouponCode);
        server.Map("POST", "/api/payment/getorderpay", NewOrder);
        server.Map("POST", "/api/payment/orderpay", PayOrder);
        server.Map("POST", "/api/payment/orderlist", OrderList);
        server.Map("POST", "/api/payment/cancelorder", CancelOrder);
        server.Map("POST", "/api/payment/checkpaysuccess", (call, account) => call.Ok(false));
        server.Map("POST", "/api/user/getuserfworder", PaidPeriod);
    }

    /// <summary>Gives a new account the coupons that coupons.json hands out on registering.</summary>
    public static void GiveRegisterCoupons(Store store, Account account)
    {
        foreach (JObject definition in store.Data("coupons.json"))
        {
            if ((bool?)definition["OnRegister"] == true)
            {
                Give(store, account, definition);
            }
        }
    }

    private static UserCoupon Give(Store store, Account account, JObject definition)
    {
        var fixedDates = (int)definition["LimitType"] == 1;
        var coupon = new UserCoupon
        {
            UserCouponId = ++store.State.NextId,
            AccountId = account.Id,
            No = (string)definition["No"],
            CouponName = (string)definition["CouponName"],
            Type = (int)definition["Type"],
            CouponType = (int)definition["CouponType"],
            Value = (decimal)definition["Value"],
            MinOrderFee = (decimal)definition["MinOrderFee"],
            Remark = (string)definition["Remark"],
            StartDate = fixedDates ? (DateTime)definition["StartDate"] : DateTime.Today,
            EndDate = fixedDates ? (DateTime)definition["EndDate"] : DateTime.Today.AddDays((int)definition["Days"] + 1).AddSeconds(-1),
            Status = Effective
        };
        store.State.Coupons.Add(coupon);
        return coupon;
    }

    private static int StatusOf(UserCoupon coupon) =>
        coupon.Status == Effective && coupon.EndDate < DateTime.Now ? Disabled : coupon.Status;

    private static void UserCoupons(Call call, Account account)
    {
        var id = call.Int("UserCouponId");
        var status = call.Int("Status");
        var couponType = call.Int("CouponType");
        var coupons = call.Store.State.Coupons.Where(c => c.AccountId == account.Id
                && (id <= 0 || c.UserCouponId == id)
                && (id > 0 || status <= 0 || StatusOf(c) == status)
                && (id > 0 || couponType <= 0 || c.CouponType == couponType))
            .Select(c => new
            {
                c.UserCouponId, c.CouponName, c.Type, c.CouponType, c.Value, c.MinOrderFee, c.Remark,
                c.StartDate, c.EndDate, Status = StatusOf(c)
            });
        call.Ok(coupons.ToList());
    }

    private static void ExchangeCouponCode(Call call, Account account)
    {
        var no = call.Str("No")?.Trim();
        var definition = call.Store.Data("coupons.json").OfType<JObject>()
            .FirstOrDefault(d => !string.IsNullOrEmpty((string)d["No"]) && string.Equals((string)d["No"], no, StringComparison.OrdinalIgnoreCase));
        if (definition == null)
        {
            call.Fail("优惠码无效");
            return;
        }
        if ((int)definition["LimitType"] == 1 && (DateTime)definition["EndDate"] < DateTime.Now)
        {
            call.Fail("优惠码已过期");
            return;
        }
        if (call.Store.State.Coupons.Any(c => c.AccountId == account.Id && c.No == (string)definition["No"]))
        {
            call.Fail("该优惠码已兑换");
            return;
        }
        var coupon = Give(call.Store, account, definition);
        call.Store.Save();
        call.Ok(coupon.UserCouponId);
    }

    private static void NewOrder(Call call, Account account)
    {
        var type = call.Int("SaleProductType");
        var num = call.Int("SaleProductNum");
        var package = call.Store.Data("packages.json").FirstOrDefault(p => (int)p["Type"] == type && (int)p["Num"] == num);
        if (package == null)
        {
            call.Fail("套餐不存在");
            return;
        }
        var amount = (decimal)package["Amount"];
        var discount = 0m;
        var couponId = call.Int("UserCouponId");
        UserCoupon coupon = null;
        if (couponId > 0)
        {
            coupon = call.Store.State.Coupons.FirstOrDefault(c => c.AccountId == account.Id && c.UserCouponId == couponId);
            if (coupon == null || StatusOf(coupon) != Effective)
            {
                call.Fail("优惠券不可用");
                return;
            }
            if (coupon.MinOrderFee > amount)
            {
                call.Fail("不满足优惠券使用条件");
                return;
            }
            discount = coupon.Type == 3 ? amount - Math.Round(amount * coupon.Value, 2) : Math.Min(coupon.Value, amount);
            coupon.Status = Used;
        }
        var order = new Order
        {
            UserOrderId = ++call.Store.State.NextId,
            AccountId = account.Id,
            CreateTime = DateTime.Now,
            SaleProductType = type,
            SaleProductName = (string)package["SaleProductName"],
            SaleProductNum = num,
            BeginDate = DateTime.Today,
            EndDate = DateTime.Today.AddMonths(num),
            SumAmount = amount,
            DiscountAmount = discount,
            PayAmount = amount - discount,
            UserCouponId = coupon?.UserCouponId ?? 0,
            PayType = call.Int("PayType"),
            Status = Unpaid
        };
        call.Store.State.Orders.Add(order);
        call.Store.Save();
        call.Ok(PayPage(order));
    }

    private static Order UnpaidOrder(Call call, Account account, int id)
    {
        var order = call.Store.State.Orders.FirstOrDefault(o => o.AccountId == account.Id && o.UserOrderId == id);
        if (order == null)
        {
            call.Fail("订单不存在");
        }
        else if (order.Status != Unpaid)
        {
            call.Fail("订单不是待支付状态");
            order = null;
        }
        return order;
    }

    private static void PayOrder(Call call, Account account)
    {
        var order = UnpaidOrder(call, account, call.Int("UserOrderId"));
        if (order == null)
        {
            return;
        }
        if (order.CreateTime.AddDays(1) <= DateTime.Now)
        {
            call.Fail("订单已过期，请重新下单");
            return;
        }
        call.Ok(PayPage(order));
    }

    private static void OrderList(Call call, Account account)
    {
        call.Ok(call.Store.State.Orders.Where(o => o.AccountId == account.Id).OrderByDescending(o => o.CreateTime).ToList());
    }

    private static void CancelOrder(Call call, Account account)
    {
        int.TryParse(call.Query("UserOrderId"), out var id);
        var order = UnpaidOrder(call, account, id);
        if (order == null)
        {
            return;
        }
        order.Status = Cancelled;
        var coupon = call.Store.State.Coupons.FirstOrDefault(c => c.UserCouponId == order.UserCouponId && c.Status == Used);
        if (coupon != null)
        {
            coupon.Status = Effective;
        }
        call.Store.Save();
        call.Ok(true);
    }

    private static void PaidPeriod(Call call, Account account)
    {
        var paid = call.Store.PaidUntil;
        if (paid.TryGetValue(account.Id + ":" + call.Int("SaleProductType"), out var endDate) || paid.TryGetValue(account.Id + ":*", out endDate))
        {
            call.Ok(new { SaleProductType = call.Int("SaleProductType"), EndDate = endDate });
        }
        else
        {
            call.Ok(null);
        }
    }

    private static string PayPage(Order order)
    {
        string H(object value) => SecurityElement.Escape(value.ToString());
        return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>订单支付</title></head><body>"
               + $"<h3>订单支付</h3><p>订单号：{H(order.UserOrderId)}</p><p>套餐：{H(order.SaleProductName)} {H(order.SaleProductNum)}个月</p>"
               + $"<p>订单金额：￥{H(order.SumAmount.ToString("0.##"))}　优惠：￥{H(order.DiscountAmount.ToString("0.##"))}</p>"
               + $"<p>应付金额：￥{H(order.PayAmount.ToString("0.##"))}</p>"
               + "<p>本地替身服务不收款，订单保持未支付。</p></body></html>";
    }
}
