/*
 * Drives the recharge page, the package order form and the order records against a StandInServer
 * whose Store.State the tests read and change directly. Run starts the server, builds HostApp on
 * it and, given a phone, signs that account up. Pages load their data asynchronously, so each step
 * waits with Until on a control's contents or on Dialogs.Seen. Dialogs.Seen lists the forms and
 * messages that appeared, in order. Handlers registered with Dialogs.On read a dialog and close
 * it, so a modal form never blocks the test.
 */
using System.Reflection;
using System.Windows.Forms;
using ApiServer;
using Microsoft.Extensions.Caching.Memory;
using ToolBox.Domain.Models.Payment;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Host.View.Recharge;
using ToolBox.Host.View.Recharge.Dto;
using ToolBox.Host.View.UserInfo;
using ToolBox.Host.View.UserInfo.Dto;
using Xunit;
using static ToolBox.Tests.HostApp;

namespace ToolBox.Tests;

/// <summary>
/// Recharge page, ordering a package and the order records, against the billing stand-in (which
/// never answers paid). Dialogs the jobs open are answered by the app's <see cref="Dialogs"/>.
/// </summary>
public class RechargeTests
{
    [Fact]
    public void The_recharge_page_shows_the_packages_and_after_login_the_coupons_and_its_buy_button_asks_for_login_first()
    {
        using var run = new Run();
        // The page is resolved from the container, the same way the program builds it, and starts
        // loading its package cards on its own.
        var page = run.App.Get<RechargeControl>();
        var cards = Field<FlowLayoutPanel>(page, "flowLayoutPanel2").Controls;
        // The cards are added asynchronously; two cards means both packages have arrived.
        Until(() => cards.Count == 2);
        var collect = (ProductDescriptionControl)cards[0];
        // The first card's monthly, half-year and yearly labels (price1, price6, price12), then
        // the second card's monthly label.
        Assert.Equal(new[] { "￥29元/月", "￥135元/半年", "￥239元/一年", "￥39元/月" },
            new[] { (collect, "price1label"), (collect, "price6label"), (collect, "price12label"), ((ProductDescriptionControl)cards[1], "price1label") }
                .Select(c => Field<Control>(c.Item1, c.Item2).Text));

        // No one is logged in yet, so the buy button opens UserLoginForm instead of the order
        // form.
        Call(collect, "buybutton_Click");
        Until(() => run.App.Dialogs.Seen.Count == 1);
        Assert.Equal(new[] { nameof(UserLoginForm) }, run.App.Dialogs.Seen);

        // SignUp puts the token in the memory cache. The coupons are then loaded again explicitly,
        // because the page has no login event to react to.
        run.App.SignUp("13700000001");
        page.LoadCoupon();
        var coupons = Field<FlowLayoutPanel>(page, "flowLayoutPanel1").Controls;
        // A newly registered account has exactly one coupon.
        Until(() => coupons.Count == 1);
        Assert.Equal("满29可用", Field<Control>(coupons[0], "manjianlabel").Text);
        // The amount is compared as a number, not as text.
        Assert.Equal(10m, decimal.Parse(Field<Control>(coupons[0], "amountlabel").Text));
        string product = null;
        run.App.Dialogs.On<OrderPackageForm>(form => { product = Field<Control>(form, "ProductNamelabel").Text; form.Close(); });
        // Now logged in, the same button opens OrderPackageForm for the first card's product.
        Call(collect, "buybutton_Click");
        Until(() => product != null);
        Assert.Equal("全站商品采集", product);
    }

    [Fact]
    public void Ordering_a_package_prices_months_and_coupons_refuses_a_wrong_code_and_a_coupon_below_its_minimum_and_leaves_the_order_unpaid()
    {
        using var run = new Run("13700000002");
        // A second money coupon of the account, smaller than the new user's 10 off: the larger one is applied.
        var given = run.Server.Store.State.Coupons.Single();
        // NextId is incremented before use, so the added coupon's id cannot clash with the coupon
        // the account was given.
        run.Server.Store.State.Coupons.Add(new UserCoupon { UserCouponId = ++run.Server.Store.State.NextId, AccountId = given.AccountId, CouponName = "立减5元", Type = 1, CouponType = 1, Value = 5, MinOrderFee = 29, StartDate = given.StartDate, EndDate = given.EndDate, Status = given.Status });
        var form = run.App.Get<OrderPackageForm>();
        var amount = Field<Control>(form, "amountlabel");
        form.SetOrder(new OrderDetail { ProudctName = "全站商品采集", ProudctType = 1 });
        // The monthly price of 29 less the 10-off coupon gives 19, once the price list and coupons
        // have loaded.
        Until(() => amount.Text == "19", () => amount.Text);

        Field<Control>(form, "CouponCodeInput").Text = "NOSUCH";
        Call(form, "ExchangeCouponbtn_Click");
        Until(() => run.App.Dialogs.Seen.Count == 1);
        // After the refused code the amount is back at the undiscounted 29.
        Assert.Equal("29", amount.Text);
        // This code exists but needs a minimum of 100, more than the 29 order.
        Field<Control>(form, "CouponCodeInput").Text = "VIP20";
        Call(form, "ExchangeCouponbtn_Click");
        Until(() => run.App.Dialogs.Seen.Count == 2);
        Assert.Equal(new[] { "优惠码无效", "不满足使用条件！最小使用金额:100元" }, run.App.Dialogs.Seen);
        Assert.Equal("29", amount.Text);

        // The label is passed as the sender, which the handler reads to pick the six-month
        // package.
        Call(form, "type6label_Click", Field<Control>(form, "type6label"));
        Assert.Equal("135", amount.Text);
        var select = Field<AntdUI.Select>(form, "couponselect");
        var coupon = given.UserCouponId;
        select.SelectedValue = coupon;
        // Choosing the 10-off coupon takes the six-month 135 down to 125.
        Assert.Equal("125", amount.Text);

        // Held past PayForm's 3-second payment check: a paid answer would close it first.
        string page = null;
        run.App.Dialogs.On<PayForm>(pay => { page = Texts(pay); pay.Close(); }, hold: 4000);
        Call(form, "zf_btn_Click");
        Until(() => page != null);
        // The order exists on the server before payment; the PayForm check never finds it paid.
        var order = run.Server.Store.State.Orders.Single();
        Assert.Contains("订单号：" + order.UserOrderId, page);
        Assert.Contains("应付金额：￥125", page);
        Assert.Equal((0, 125m, coupon), (order.Status, order.PayAmount, order.UserCouponId));
        // Once an order has used a coupon, that coupon drops out of the selectable list.
        Assert.DoesNotContain(coupon, select.Items.OfType<AntdUI.SelectItem>().Select(i => i.Tag));
        Assert.Equal(new[] { "优惠码无效", "不满足使用条件！最小使用金额:100元", nameof(PayForm) }, run.App.Dialogs.Seen);

        // Without the price list (the server gone), a package click leaves the price empty.
        run.Server.Stop();
        var offline = run.App.Get<OrderPackageForm>();
        offline.SetOrder(new OrderDetail { ProudctName = "全站商品采集", ProudctType = 1 });
        // Gives the offline form time to try, and fail, to load its prices.
        Pump(500);
        Call(offline, "type6label_Click", Field<Control>(offline, "type6label"));
        Assert.Equal("", Field<Control>(offline, "amountlabel").Text);
    }

    [Fact]
    public void Order_records_pay_an_unpaid_order_cancel_an_old_one_and_renew_a_paid_one()
    {
        using var run = new Run("13700000003");
        var api = run.App.Get<ISoltefenAPIService>();
        // Three orders are placed directly through the API, skipping the order form.
        for (var i = 0; i < 3; i++)
        {
            Wait(api.GetOrderPay(new GetPayRequest { SaleProductType = 1, SaleProductNum = 1, PayType = 1 }));
        }
        var ids = run.Server.Store.State.Orders.Select(o => o.UserOrderId).ToList();
        // Aging the second order by two days makes it expire; the third is marked paid.
        run.Server.SetOrder(ids[1], createTime: DateTime.Now.AddDays(-2));
        run.Server.SetOrder(ids[2], paid: true);
        var records = run.App.Get<OrderRecordControl>();
        var table = Field<AntdUI.Table>(records, "table");
        // Reads the table's current data source on each call, so waits see the rows UpdateTable
        // puts in.
        List<OrderRecordDto> Rows() => (List<OrderRecordDto>)table.DataSource;
        records.UpdateTable();
        Until(() => Rows()?.Count == 3);
        OrderRecordDto Row(int id) => Rows().Single(r => r.UserOrderId == id);
        // Statuses and actions are listed in order of creation: unpaid, expired unpaid, and paid.
        Assert.Equal(new[] { "未支付/去支付", "未支付（已过期）/删除", "履约中/续订" }, ids.Select(id => Row(id).StatusName.Text + "/" + Row(id).OperateName.Text));

        string page = null, product = null;
        run.App.Dialogs.On<PayForm>(pay => { page = Texts(pay); pay.Close(); });
        run.App.Dialogs.On<OrderPackageForm>(form => { product = Field<Control>(form, "ProductNamelabel").Text; form.Close(); });
        // Each click is on column 10 of a row; the action depends on that row's status.
        Call(records, "Table1_CellClick", table, new AntdUI.TableClickEventArgs(Row(ids[0]), 10));
        Until(() => page != null);
        Assert.Contains("订单号：" + ids[0], page);
        Call(records, "Table1_CellClick", table, new AntdUI.TableClickEventArgs(Row(ids[1]), 10));
        // The deleted order stays in the table with a new status; it is not removed.
        Until(() => Row(ids[1]).StatusName.Text == "未支付（已删除）");
        Call(records, "Table1_CellClick", table, new AntdUI.TableClickEventArgs(Row(ids[2]), 10));
        Until(() => product != null);
        Assert.Equal("全站商品采集", product);
        // Only the deleted order's status changes on the server; the order reopened for payment
        // stays at 0.
        Assert.Equal(new[] { 0, 3, 1 }, run.Server.Store.State.Orders.Select(o => o.Status));
        // Deleting opens no dialog, so only two entries are seen.
        Assert.Equal(new[] { nameof(PayForm), nameof(OrderPackageForm) }, run.App.Dialogs.Seen);
    }

    /// <summary>The stand-in server and the program's services pointed at it; with a phone, that account is registered and logged in.</summary>
    private sealed class Run : IDisposable
    {
        public Run(string phone = null)
        {
            // The server is started before HostApp, because SignUp needs it to answer at once.
            Server.Start();
            App = new HostApp(Server);
            if (phone != null)
            {
                App.SignUp(phone);
            }
        }

        public StandInServer Server { get; } = new();

        public HostApp App { get; }

        public void Dispose()
        {
            // The app goes first, so its forms and services are gone before the server stops
            // answering.
            App.Dispose();
            Server.Dispose();
        }
    }
}
