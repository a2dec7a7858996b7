/*
 * Draws one subscription-plan card. Its buy button makes sure the user is signed in, then opens
 * the order form for that plan. SetContent must run first: it fills the labels and stores the plan
 * type passed to the order form. A login made from here is reported through UpdateNickNameEvent so
 * the host can show the new nickname.
 */
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Domain.Services;
using ToolBox.Host.View.Recharge.Dto;
using ToolBox.Host.View.UserInfo;

namespace ToolBox.Host.View.Recharge
{
    /// <summary>
    /// 充值页的套餐卡片：名称、图标、说明、1/6/12个月的价格和“立即订购”
    /// </summary>
    public class ProductDescriptionControl : UserControl
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IUserInfoService _userInfoService;
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Plan type from SetContent; stays 0 until it is called.
        /// </summary>
        private int _saleProductType;

        private PictureBox iconpictureBox;
        private AntdUI.Label titlelabel;
        private AntdUI.Label desclabel;
        private AntdUI.Label price1label;
        private AntdUI.Label price6label;
        private AntdUI.Label price12label;
        private AntdUI.Button buybutton;

        public delegate void UpdateNickNameDelegate(string nickName);

        public event UpdateNickNameDelegate UpdateNickNameEvent;

        public ProductDescriptionControl(ISoltefenAPIService soltefenAPIService, IUserInfoService userInfoService, IServiceProvider serviceProvider)
        {
            _soltefenAPIService = soltefenAPIService;
            _userInfoService = userInfoService;
            _serviceProvider = serviceProvider;
            InitializeComponent();
        }

        public void SetContent(string title, Bitmap icon, string desc, string price1, string price6, string price12, Color back, int saleProductType)
        {
            _saleProductType = saleProductType;
            BackColor = back;
            titlelabel.Text = title;
            iconpictureBox.Image = icon;
            desclabel.Text = desc;
            // For price1 "99" this shows ￥99元/月; the other two labels use half-year and one-year
            // suffixes.
            price1label.Text = "￥" + price1 + "元/月";
            price6label.Text = "￥" + price6 + "元/半年";
            price12label.Text = "￥" + price12 + "元/一年";
        }

        /// <summary>
        /// 未登录时先登录（登录后通知新昵称），再打开该套餐的订购窗口
        /// </summary>
        private async void buybutton_Click(object sender, EventArgs e)
        {
            var token = await _soltefenAPIService.GetAuthToken();
            // An empty token means not signed in; cancelling the login dialog ends the purchase.
            if (string.IsNullOrEmpty(token))
            {
                var userLoginForm = _serviceProvider.GetRequiredService<UserLoginForm>();
                if (userLoginForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                var userInfo = await _userInfoService.GetUserInfoAsync();
                // If user info cannot be read, the nickname is left unchanged but ordering
                // continues.
                if (userInfo != null)
                {
                    UpdateNickNameEvent?.Invoke(userInfo.NickName);
                }
            }
            var form = _serviceProvider.GetRequiredService<OrderPackageForm>();
            // The card's title text and plan type identify the plan to the order form.
            form.SetOrder(new OrderDetail() { ProudctName = titlelabel.Text, ProudctType = _saleProductType });
            form.ShowDialog();
        }

        private void InitializeComponent()
        {
            iconpictureBox = new PictureBox();
            titlelabel = new AntdUI.Label();
            desclabel = new AntdUI.Label();
            price1label = new AntdUI.Label();
            price6label = new AntdUI.Label();
            price12label = new AntdUI.Label();
            buybutton = new AntdUI.Button();
            SuspendLayout();
            iconpictureBox.Location = new Point(16, 16);
            iconpictureBox.Size = new Size(48, 48);
            iconpictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            titlelabel.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold);
            titlelabel.Location = new Point(76, 26);
            titlelabel.Size = new Size(300, 28);
            desclabel.ForeColor = Color.FromArgb(120, 120, 120);
            desclabel.Location = new Point(16, 76);
            desclabel.Size = new Size(368, 80);
            price1label.Location = new Point(16, 166);
            price1label.Size = new Size(120, 24);
            price6label.Location = new Point(140, 166);
            price6label.Size = new Size(120, 24);
            price12label.Location = new Point(264, 166);
            price12label.Size = new Size(120, 24);
            price1label.ForeColor = price6label.ForeColor = price12label.ForeColor = Color.FromArgb(225, 50, 54);
            buybutton.Location = new Point(16, 206);
            buybutton.Size = new Size(368, 36);
            buybutton.Type = AntdUI.TTypeMini.Primary;
            buybutton.Text = "立即订购";
            buybutton.Click += buybutton_Click;
            Controls.Add(iconpictureBox);
            Controls.Add(titlelabel);
            Controls.Add(desclabel);
            Controls.Add(price1label);
            Controls.Add(price6label);
            Controls.Add(price12label);
            Controls.Add(buybutton);
            Margin = new Padding(10);
            Name = "ProductDescriptionControl";
            Size = new Size(400, 258);
            ResumeLayout(false);
        }
    }
}
