/*
 * Drives a package-order dialog: SetOrder stores the order and starts ProductInfo, which fills the
 * three package prices and pre-applies the best fitting voucher coupon. Package clicks, the coupon
 * dropdown and the coupon-code exchange all write into the shared _orderDetail and then call
 * SelectUserCoupon, which recomputes the payable amount shown in amountlabel. zf_btn_Click sends
 * the accumulated order, package, pay type and coupon id to the payment API and opens PayForm with
 * the result. SetOrder must run before the user interacts, because every handler dereferences
 * _orderDetail.
 */
using AntdUI;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Common.Enums;
using ToolBox.Domain.Models.Payment;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Host.View.Recharge.Dto;

namespace ToolBox.Host.View.Recharge
{
    public partial class OrderPackageForm : AntdUI.Window
    {
        /// <summary>
        /// Null until SetOrder assigns it; it holds the chosen package length (OrderType 1, 6 or
        /// 12), product type, pay type and applied coupon id that the payment request sends.
        /// </summary>
        private OrderDetail _orderDetail;
        private readonly ISoltefenAPIService _soltefenAPIService;
        /// <summary>
        /// Holds every package returned by GetPayAppInfo, across all product types; handlers filter
        /// it by ProudctType and Num, and it stays empty until ProductInfo's request returns.
        /// </summary>
        private List<AppOrderInfoResponse> appOrderInfos = new();
        /// <summary>
        /// Local cache of the user's coupons, filled by CouponList and extended by
        /// ExchangeCouponbtn_Click, so SelectUserCoupon can look a coupon up by id without another
        /// request.
        /// </summary>
        private List<Domain.Models.Response.GetUserCouponResponse> getUserCoupons = new();
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// The label of the selected package; the MouseLeave handlers compare against it so the
        /// selected package keeps its highlight.
        /// </summary>
        private AntdUI.Label currLabel;
        public OrderPackageForm(ISoltefenAPIService soltefenAPIService, IServiceProvider serviceProvider)
        {
            // InitializeComponent must run first because InitStyle and InitSelect set properties
            // on the controls it creates.
            InitializeComponent();
            InitStyle();

            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
        }
        private void InitStyle()
        {
            // Hidden until a coupon is actually applied; SelectUserCoupon and ProductInfo show it
            // again.
            CouponNamelabel.Visible = false;
            StartPosition = FormStartPosition.CenterParent;

            label5.ForeColor = CouponNamelabel.ForeColor = Color.FromArgb(176, 177, 181);
            rmblabel.ForeColor = amountlabel.ForeColor = label7.ForeColor = Color.FromArgb(225, 50, 54);
            panel3.Back = Color.FromArgb(244, 246, 250);
            // The chained assignment also sets the form's own BackColor to white, not just the
            // label text colour.
            zfblabel.ForeColor = BackColor = Color.White;
            zfbpanel.Back = zfblabel.BackColor = Color.FromArgb(22, 118, 254);
            // Marks the 1-month package as selected by default, matching the price ProductInfo
            // writes into amountlabel.
            InitSelect();
        }
        /// <summary>
        /// Loads the package prices for the product type, then the coupons, and pre-applies a money
        /// coupon to the 1-month price. That package is the one InitSelect highlights first. async
        /// void, so callers do not wait for it, and appOrderInfos stays empty until the request
        /// returns.
        /// </summary>
        private async void ProductInfo(int type)
        {
            // Price lookups below assume one entry per Type and Num; a missing entry yields null,
            // which shows an empty price in the label text.
            var result = await _soltefenAPIService.GetPayAppInfo();
            if (result != null && result.Success)
            {
                appOrderInfos = result.Data;
                //月
                var price1 = result.Data.Where(c => c.Type == type && c.Num == 1).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();
                //半年
                var price2 = result.Data.Where(c => c.Type == type && c.Num == 6).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();
                //一年
                var price3 = result.Data.Where(c => c.Type == type && c.Num == 12).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();
                amountlabel.Text = price1;
                type1label.Text = "￥" + price1 + "元/月";
                type6label.Text = "￥" + price2 + "元/半年";
                type12label.Text = "￥" + price3 + "元/一年";

                await CouponList();
                if (getUserCoupons?.Count > 0)
                {
                    foreach (var item in getUserCoupons.OrderByDescending(c => c.Value))
                    {
                        // Convert.ToDecimal on a null price string gives 0, so with no monthly
                        // price no coupon with a positive minimum fee qualifies. Example: price
                        // 30, voucher worth 10 with minimum 20 shows 20.
                        Decimal minValue = Convert.ToDecimal(price1);
                        if (item.MinOrderFee <= Convert.ToDecimal(minValue))
                        {
                            // Only voucher coupons are pre-applied; discount coupons are passed
                            // over and the loop goes on to smaller vouchers.
                            if (item.Type == CouponTypeEnum.VoucherCoupon.GetHashCode())
                            {
                                amountlabel.Text = Convert.ToInt32(minValue - item.Value).ToString();
                                CouponNamelabel.Text = " 优惠金额：￥" + Convert.ToInt32(item.Value).ToString() + "元";
                                CouponNamelabel.Visible = true;

                                _orderDetail.UserCouponId = item.UserCouponId;
                                couponselect.SelectedValue = _orderDetail.UserCouponId;
                                // The coupons come largest first, so the first that fits is the best.
                                break;
                            }
                        }
                    }
                }
            }
        }
        private async Task CouponList()
        {
            // Items are appended without clearing, so the dropdown gains entries each time this
            // runs.
            couponselect.List = true;
            // Requests only coupons that are currently effective and of the plain coupon kind.
            var result = await _soltefenAPIService.GetUserCouponAsync(new GetUserCouponRequest
            {
                Status = CouponStatusEnum.Effective.GetHashCode(),
                CouponType = CouponEnum.Coupon.GetHashCode()
            });

            if (result != null && result.Success && result.Data.Count > 0)
            {
                getUserCoupons = result.Data;
                foreach (var item in result.Data)
                {
                    var couponName = item.CouponName;
                    var userCouponId = item.UserCouponId;

                    couponselect.Items.Add(new SelectItem(couponName, userCouponId));
                }
            }
            else
            {
                getUserCoupons = new();
                // Placeholder with id 0; choosing it makes SelectUserCoupon treat the order as
                // having no coupon, since only ids above 0 are looked up.
                couponselect.Items.Add(new SelectItem("无", 0));
                couponselect.SelectedIndex = 0;
            }
        }

        private async void zf_btn_Click(object sender, EventArgs e)
        {
            // SaleProductNum carries the package length in months (1, 6 or 12). PayType is
            // whatever SetOrder supplied unless zfblabel_Click changed it.
            var result = await _soltefenAPIService.GetOrderPay(new Domain.Models.Payment.GetPayRequest
            {
                SaleProductNum = _orderDetail.OrderType,
                SaleProductType = _orderDetail.ProudctType,
                PayType = _orderDetail.PayType,
                UserCouponId = _orderDetail.UserCouponId,
            });

            // A null response does nothing at all, with no message to the user.
            if (result != null)
            {
                if (result.Success)
                {
                    if (_orderDetail.UserCouponId > 0)
                    {
                        // Drops the spent coupon from the dropdown by matching the item Tag to the
                        // coupon id, so it cannot be chosen for another order from this dialog.
                        couponselect.Items.Remove(couponselect.Items.OfType<SelectItem>().FirstOrDefault(c => Equals(c.Tag, _orderDetail.UserCouponId)));
                    }
                    // PayForm is resolved from the container each time; PayInit must be called
                    // before ShowDialog so the dialog has the payment data to display.
                    var payForm = _serviceProvider.GetRequiredService<PayForm>();
                    payForm.PayInit(result.Data);
                    payForm.ShowDialog();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(result.ErrorMessage, "提示");
                }
            }
        }

        private async void ExchangeCouponbtn_Click(object sender, EventArgs e)
        {
            string no = CouponCodeInput.Text;
            // Stops before any request when the code box is empty.
            if (string.IsNullOrEmpty(no))
            {
                System.Windows.Forms.MessageBox.Show("请输入优惠码", "提示");
                return;
            }
            var result = await _soltefenAPIService.ExchangeCouponCode(new ExchangeCouponCodeRequest
            {
                No = no,
            });

            if (result != null)
            {
                if (result.Success)
                {
                    // On success the server returns the new user-coupon id; 0 or less leaves the
                    // order unchanged.
                    if (result.Data > 0)
                    {
                        _orderDetail.UserCouponId = result.Data;
                        if (_orderDetail.UserCouponId > 0)
                        {
                            var userCoupon = getUserCoupons.FirstOrDefault(c => c.UserCouponId == _orderDetail.UserCouponId);
                            // A code redeemed here is usually not in the cache built by
                            // CouponList, so it is fetched by id and appended before it can be
                            // applied.
                            if (userCoupon == null)
                            {
                                var res = await _soltefenAPIService.GetUserCouponAsync(new GetUserCouponRequest
                                {
                                    UserCouponId = _orderDetail.UserCouponId
                                });

                                if (res != null && res.Success && res.Data.Count > 0)
                                {
                                    userCoupon = res.Data.First();

                                    if (userCoupon != null)
                                    {
                                        if (!getUserCoupons.Contains(userCoupon))
                                        {
                                            getUserCoupons.AddRange(res.Data);
                                        }
                                    }
                                }

                            }
                            // Type 2 applies the redeemed coupon and clears the dropdown
                            // selection, because that coupon may not be one of the dropdown items.
                            SelectUserCoupon(2);
                        }
                    }
                }
                else
                {
                    // On a failed exchange the price resets to the current package without any
                    // coupon, and the coupon id is cleared to match.
                    amountlabel.Text = appOrderInfos.Where(c => c.Type == _orderDetail.ProudctType && c.Num == _orderDetail.OrderType)
                        .Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();

                    _orderDetail.UserCouponId = 0;
                    CouponNamelabel.Visible = false;
                    CouponCodeInput.Text = "";
                    System.Windows.Forms.MessageBox.Show(result.ErrorMessage, "提示");
                }
            }
        }

        public void SetOrder(OrderDetail orderDetail)
        {
            _orderDetail = orderDetail;
            ProductNamelabel.Text = _orderDetail.ProudctName;

            // Not awaited: the dialog can be shown before prices and coupons arrive.
            ProductInfo(_orderDetail.ProudctType);
        }
        private void InitSelect()
        {
            // Selection state and highlight colours are set together here; the click handlers
            // later change currLabel and reset the other panels.
            currLabel = type1label;
            panel2.BorderWidth = 1F;
            panel2.Back = type1label.BackColor = Color.FromArgb(230, 244, 255);
            panel2.BorderColor = type1label.ForeColor = Color.FromArgb(22, 119, 255);

        }
        /// <summary>
        /// Highlights on hover whether or not this package is selected; the matching MouseLeave
        /// undoes it only for unselected packages.
        /// </summary>
        private void label1_MouseEnter(object sender, EventArgs e)
        {
            panel2.BorderWidth = 1F;
            panel2.Back = type1label.BackColor = Color.FromArgb(230, 244, 255);
            panel2.BorderColor = type1label.ForeColor = Color.FromArgb(22, 119, 255);
        }

        private void label1_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the selected package keeps its highlight, which is the only thing that marks
            // it as chosen.
            if (currLabel == (AntdUI.Label)sender)
            {
                return;
            }

            panel2.BorderColor = Color.FromArgb(217, 217, 217);
            panel2.Back = type1label.BackColor = Color.White;
            type1label.ForeColor = Color.FromArgb(0, 0, 0);
        }

        private void label8_MouseEnter(object sender, EventArgs e)
        {
            panel4.BorderWidth = 1F;
            panel4.Back = type6label.BackColor = Color.FromArgb(230, 244, 255);
            panel4.BorderColor = type6label.ForeColor = Color.FromArgb(22, 119, 255);
        }

        private void label8_MouseLeave(object sender, EventArgs e)
        {
            if (currLabel == (AntdUI.Label)sender)
            {
                return;
            }
            panel4.BorderColor = Color.FromArgb(217, 217, 217);
            panel4.Back = type6label.BackColor = Color.White;
            type6label.ForeColor = Color.FromArgb(0, 0, 0);
        }

        private void label9_MouseEnter(object sender, EventArgs e)
        {
            panel5.BorderWidth = 1F;
            panel5.Back = type12label.BackColor = Color.FromArgb(230, 244, 255);
            panel5.BorderColor = type12label.ForeColor = Color.FromArgb(22, 119, 255);
        }

        private void label9_MouseLeave(object sender, EventArgs e)
        {
            if (currLabel == (AntdUI.Label)sender)
            {
                return;
            }
            panel5.BorderColor = Color.FromArgb(217, 217, 217);
            panel5.Back = type12label.BackColor = Color.White;
            type12label.ForeColor = Color.FromArgb(0, 0, 0);

        }

        private void type1label_Click(object sender, EventArgs e)
        {
            // OrderType is also the Num looked up in appOrderInfos, so it must stay 1, 6 or 12 to
            // match the server's packages.
            _orderDetail.OrderType = 1;
            amountlabel.Text = appOrderInfos.Where(c => c.Type == _orderDetail.ProudctType && c.Num == _orderDetail.OrderType)
                    .Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();

            // Runs after the base price is written so the current coupon is re-checked against the
            // new package's minimum fee and the discount is recomputed, possibly overwriting
            // amountlabel.
            SelectUserCoupon();

            currLabel = (AntdUI.Label)sender;

            // Only the other two packages are reset; this one already carries the highlight from
            // MouseEnter, which fires before the click.
            panel4.BorderColor = Color.FromArgb(217, 217, 217);
            panel4.Back = type6label.BackColor = Color.White;
            type6label.ForeColor = Color.FromArgb(0, 0, 0);

            panel5.BorderColor = Color.FromArgb(217, 217, 217);
            panel5.Back = type12label.BackColor = Color.White;
            type12label.ForeColor = Color.FromArgb(0, 0, 0);
        }

        private void type6label_Click(object sender, EventArgs e)
        {
            // Same steps as type1label_Click for the 6-month package; the order of price, coupon
            // and currLabel must match there too.
            _orderDetail.OrderType = 6;
            amountlabel.Text = appOrderInfos.Where(c => c.Type == _orderDetail.ProudctType && c.Num == _orderDetail.OrderType)
                    .Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();

            SelectUserCoupon();

            currLabel = (AntdUI.Label)sender;

            panel5.BorderColor = Color.FromArgb(217, 217, 217);
            panel5.Back = type12label.BackColor = Color.White;
            type12label.ForeColor = Color.FromArgb(0, 0, 0);

            panel2.BorderColor = Color.FromArgb(217, 217, 217);
            panel2.Back = type1label.BackColor = Color.White;
            type1label.ForeColor = Color.FromArgb(0, 0, 0);
        }

        private void type12label_Click(object sender, EventArgs e)
        {
            // Same steps as type1label_Click for the 12-month package.
            _orderDetail.OrderType = 12;
            amountlabel.Text = appOrderInfos.Where(c => c.Type == _orderDetail.ProudctType && c.Num == _orderDetail.OrderType)
                    .Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();

            SelectUserCoupon();

            currLabel = (AntdUI.Label)sender;

            panel2.BorderColor = Color.FromArgb(217, 217, 217);
            panel2.Back = type1label.BackColor = Color.White;
            type1label.ForeColor = Color.FromArgb(0, 0, 0);

            panel4.BorderColor = Color.FromArgb(217, 217, 217);
            panel4.Back = type6label.BackColor = Color.White;
            type6label.ForeColor = Color.FromArgb(0, 0, 0);
        }

        private void couponselect_SelectedValueChanged(object sender, ObjectNEventArgs e)
        {
            // A null value keeps the previous coupon id, so clearing the selection re-checks the
            // old coupon instead of removing it.
            if (e.Value != null)
            { _orderDetail.UserCouponId = (int)e.Value; }

            SelectUserCoupon(1);
        }

        private void SelectUserCoupon(int type = 0)
        {
            // The id is cleared first and only restored at the end when the coupon is found and
            // qualifies, so every early exit leaves the order with no coupon.
            var userCouponId = _orderDetail.UserCouponId;
            _orderDetail.UserCouponId = 0;
            CouponNamelabel.Visible = false;
            if (userCouponId > 0)
            {
                // getUserCoupons is never null: it starts empty, and CouponList's empty case
                // assigns a new list.
                var userCoupon = getUserCoupons.FirstOrDefault(c => c.UserCouponId == userCouponId);
                if (userCoupon != null)
                {
                    // Decimal FirstOrDefault yields 0 when the package is not loaded, so any
                    // coupon with a positive minimum then fails the check below.
                    var money = appOrderInfos.Where(c => c.Type == _orderDetail.ProudctType && c.Num == _orderDetail.OrderType)
                                            .Select(c => c.Amount).FirstOrDefault();
                    // Example: minimum fee 50 on a 30-yuan package shows the warning, clears both
                    // coupon inputs and shows 30 with no coupon applied.
                    if (userCoupon.MinOrderFee > money)
                    {
                        System.Windows.Forms.MessageBox.Show("不满足使用条件！最小使用金额:" + Convert.ToInt32(userCoupon.MinOrderFee).ToString() + "元", "提示");
                        CouponCodeInput.Text = "";
                        couponselect.SelectedValue = null;
                        amountlabel.Text = Convert.ToInt32(money).ToString();
                        return;
                    }
                    // If clearing the dropdown raises SelectedValueChanged, that nested call sees
                    // id 0 from the earlier reset and only hides the discount label.
                    if (type == 2)
                    {
                        couponselect.SelectedValue = null;
                    }
                    if (userCoupon.Type == CouponTypeEnum.VoucherCoupon.GetHashCode())
                    {
                        // VoucherCoupon subtracts a fixed amount. Example: 135 - 20 shows 115.
                        amountlabel.Text = Convert.ToInt32(money - userCoupon.Value).ToString();
                        CouponNamelabel.Text = " 优惠金额：￥" + Convert.ToInt32(userCoupon.Value).ToString() + "元";
                    }
                    else if (userCoupon.Type == CouponTypeEnum.DiscountCoupon.GetHashCode())
                    {
                        // DiscountCoupon multiplies by a factor. Example: 135 * 0.8 shows 108, with
                        // a saving of 27. Convert.ToInt32 rounds to the nearest integer, with
                        // halves going to the even neighbour.
                        amountlabel.Text = Convert.ToInt32(money * userCoupon.Value).ToString();
                        CouponNamelabel.Text = " 优惠金额：￥" + Convert.ToInt32(money - money * userCoupon.Value).ToString() + "元";
                    }
                    CouponNamelabel.Visible = true;
                    // Restoring the id here is what makes the coupon part of the payment request
                    // sent by zf_btn_Click.
                    _orderDetail.UserCouponId = userCouponId;
                }
            }
        }

        private void zfblabel_Click(object sender, EventArgs e)
        {
            // Sets pay type 1 when the pay-method label is clicked; clicking the surrounding panel
            // outside the label does not.
            _orderDetail.PayType = 1;
        }
    }
}
