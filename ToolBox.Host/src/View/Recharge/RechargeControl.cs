/*
 * Shows product-ordering cards and the user's usable coupons in two flow panels. The constructor
 * stores the injected services, builds the designer controls, hides the record button and calls
 * InitStyle. InitStyle styles the control and starts LoadProductView without awaiting it.
 * LoadProductView fetches pricing records, picks three amounts for each of two product types, and
 * adds one ProductDescriptionControl per type. Each card is resolved from the service provider,
 * and its nick-name event is re-raised by this control. LoadCoupon is separate and public: it
 * empties the coupon panel and, when an auth token exists, refills it with CouponControl cards.
 */
using AntdUI;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http.Headers;
using System.Windows.Forms;
using ToolBox.Common.Enums;
using ToolBox.Domain;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models;
using ToolBox.Domain.Models.Payment;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;
using static System.Net.Mime.MediaTypeNames;

namespace ToolBox.Host.View.Recharge
{
    public partial class RechargeControl : UserControl
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IUserInfoService _userInfoService;

        private readonly IServiceProvider _serviceProvider;

        public RechargeControl(ISoltefenAPIService soltefenAPIService, IUserInfoService userInfoService, IServiceProvider serviceProvider)
        {
            _userInfoService = userInfoService;
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            // InitializeComponent must run before InitStyle, because InitStyle and LoadProductView
            // use the designer-created controls.
            InitializeComponent();
            recordbutton.Visible = false;
            InitStyle();
        }
        private void InitStyle()
        {
            this.Dock = DockStyle.Fill;
            // The chained assignment gives the control and both header labels the same white
            // background.
            this.BackColor = titlelabel.BackColor = desclabel.BackColor = Color.White;
            desclabel.ForeColor = label2.ForeColor = Color.FromArgb(183, 183, 183);
            divider.BackColor = Color.FromArgb(240, 240, 240);
            divider.ColorSplit = Color.FromArgb(240, 240, 240);
            // LoadProductView is async void, so the constructor returns at its first await while
            // the product request is still pending.
            LoadProductView();
        }
        public delegate void UpdateNickNameDelegate(string nickName);

        /// <summary>
        /// Raised by Crc_UpdateNickNameEvent whenever one of the product cards raises its own
        /// nick-name event.
        /// </summary>
        public event UpdateNickNameDelegate UpdateNickNameEvent;
        private async void LoadProductView()
        {
            // The layout settings are applied before the await, so the panel already wraps and
            // scrolls when the cards are added.
            this.flowLayoutPanel2.FlowDirection = FlowDirection.LeftToRight;
            this.flowLayoutPanel2.WrapContents = true;
            this.flowLayoutPanel2.AutoScroll = true;
            var apiResult = await _soltefenAPIService.GetPayAppInfo();
            // If the result is null or not successful, the product panel stays empty.
            if (apiResult != null && apiResult.Success)
            {
                // An enum's GetHashCode yields its numeric value, which is compared with each
                // record's Type.
                var kcType = SaleProductTypeEnum.Goods_Collect.GetHashCode();
                var aiType = SaleProductTypeEnum.Ali_Distribution.GetHashCode();

                // For each type, the records with Num 1, 6 and 12 feed SetContent's three price
                // arguments in that order; FirstOrDefault gives null when no record matches, and
                // the amount is converted to a whole-number string.
                var kcbyt = apiResult.Data.Where(c => c.Type == kcType && c.Num == 1).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();
                var jpmbyt = apiResult.Data.Where(c => c.Type == kcType && c.Num == 6).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();
                var qyt = apiResult.Data.Where(c => c.Type == kcType && c.Num == 12).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();


                var aibyt = apiResult.Data.Where(c => c.Type == aiType && c.Num == 1).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();
                var aijpmbyt = apiResult.Data.Where(c => c.Type == aiType && c.Num == 6).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();
                var aiqyt = apiResult.Data.Where(c => c.Type == aiType && c.Num == 12).Select(c => Convert.ToInt32(c.Amount).ToString()).FirstOrDefault();

                // GetRequiredService throws if ProductDescriptionControl is not registered.
                var crc = this._serviceProvider.GetRequiredService<ProductDescriptionControl>();
                crc.UpdateNickNameEvent += Crc_UpdateNickNameEvent;
                crc.SetContent("全站商品采集", new Bitmap("Assets/Icon/功能订购.png"),
                    "可以一键批量采集1688、淘宝/天猫、拼多多、京东、当当、搜款网、亚马逊..等主流电商平台商品链接，下载商品图片/视频,制作数据包",
                    kcbyt, jpmbyt, qyt, System.Drawing.Color.FromArgb(243, 250, 255), kcType);
                this.flowLayoutPanel2.Controls.Add(crc);


                var crc3 = this._serviceProvider.GetRequiredService<ProductDescriptionControl>();
                crc3.UpdateNickNameEvent += Crc_UpdateNickNameEvent;
                crc3.SetContent("1688分销选品", new Bitmap("Assets/Icon/功能订购(1).png"),
                "可以批量通过关键词采集1688指定数量的商品链接，可对链接进行分析，过滤黑名单商品链接，根据条件筛选优质代销商品，并可通过店铺链接或旺旺号获取整店商品。",
                    aibyt, aijpmbyt, aiqyt, System.Drawing.Color.FromArgb(255, 253, 243), aiType);
                this.flowLayoutPanel2.Controls.Add(crc3);
            }


        }

        /// <summary>
        /// Each call rebuilds the coupon list; the method is not called from within this control.
        /// </summary>
        public async void LoadCoupon()
        {
            this.flowLayoutPanel1.Padding = new Padding(5, 5, 5, 5);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.LeftToRight;
            this.flowLayoutPanel1.WrapContents = true;
            this.flowLayoutPanel1.AutoScroll = true;
            // Clearing first makes a repeat call replace the coupons instead of appending to them;
            // the old coupon cards are disposed.
            foreach (var old in this.flowLayoutPanel1.Controls.Cast<Control>().ToList()) old.Dispose();
            this.flowLayoutPanel1.Controls.Clear();
            // Without a non-empty token no coupon request is made, so the panel stays empty after
            // the clear above.
            var token = await _soltefenAPIService.GetAuthToken();
            if (!string.IsNullOrEmpty(token))
            {
                //查询优惠卷
                var getUserCouponResult = await _soltefenAPIService.GetUserCouponAsync(new GetUserCouponRequest()
                {
                    Status = CouponStatusEnum.Effective.GetHashCode(),
                    CouponType = CouponEnum.Coupon.GetHashCode()
                });
                if (getUserCouponResult != null && getUserCouponResult.Success)
                {
                    foreach (var data in getUserCouponResult.Data)
                    {
                        var ccc = this._serviceProvider.GetRequiredService<CouponControl>();
                        // The minimum order fee becomes whole-number text, e.g. 100 gives the
                        // label "满100可用".
                        var minOrderFee = Convert.ToInt32(data.MinOrderFee).ToString();
                        var remark = data.Remark ?? "";
                        // The "/" in the custom format is replaced by the current culture's date
                        // separator; start and end are joined with a hyphen.
                        var date = $"{data.StartDate.ToString("yyyy/MM/dd")}-{data.EndDate.ToString("yyyy/MM/dd")}";
                        var value = data.Value.ToString() ?? "";
                        ccc.SetContent($"满{minOrderFee}可用", remark, date, value);
                        this.flowLayoutPanel1.Controls.Add(ccc);
                    }
                }
            }
        }

        private void RechargeControl_Load(object sender, EventArgs e)
        {

        }

        private void Crc_UpdateNickNameEvent(string name)
        {
            // Raises this control's event with the name received from a product card.
            UpdateNickNameEvent(name);
        }

    }
}
