/*
 * Hosts the main window: a left column of navigation entries, a top bar with nickname, avatar and
 * an account dropdown, and a content panel that shows one view at a time, each view resolved from
 * the service provider. Each entry pairs a panel, label and picture box in iconList. SetColor
 * repaints one entry and SetNavIocn repaints all of them against a chosen panel, while currentNav
 * records the last clicked entry so the hover handlers know which one to keep highlighted. Login
 * state flows from GetAuthToken through the login dialog and InitUserInfo into nicklabel, whose
 * TextChanged handler shows or hides the dropdown.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ToolBox.Common;
using ToolBox.Domain.Services;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Host.View.AliFenXiaoView;
using ToolBox.Host.View.Common;
using ToolBox.Host.View.UserInfo;
using ToolBox.Host.View.UserInfo.Dto;
using ToolBox.Host.View.ProductCollectionView;
using ToolBox.Host.View.ProductCollectionView.Dto;
using ToolBox.Host.View.Recharge;
using System.Diagnostics;

namespace ToolBox.Host
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Services injected through the constructor; the form resolves its content views, login
        /// dialog and user center from _serviceProvider on demand rather than holding them.
        /// </summary>
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;
        private readonly IServiceProvider _serviceProvider;
        private readonly IMemoryCache _cache;
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IUserInfoService _userInfoService;
        private readonly IUpgradeAppService _upgradeAppService; // 升级服务
        //导航的整体按钮的集合
        private List<NavIconDto> iconList;
        /// <summary>
        /// 当前导航
        /// </summary>
        private NavIconDto currentNav = new NavIconDto();
        /// <summary>
        /// InitializeComponent must run first, because Init and every handler touch the
        /// designer-created controls and would hit null fields otherwise.
        /// </summary>
        public MainForm(ILogger<MainForm> logger,
            IConfiguration configuration,
            IMemoryCache cache,
            ISoltefenAPIService soltefenAPIService,
            IServiceProvider serviceProvider,
            IUserInfoService userInfoService,
            IUpgradeAppService upgradeAppService
 )
        {
            InitializeComponent();
            this._logger = logger;
            this._logger.LogInformation("MainForm initialized");
            this._configuration = configuration;
            this._cache = cache;
            this._soltefenAPIService = soltefenAPIService;
            this._serviceProvider = serviceProvider;
            this._userInfoService = userInfoService;
            this._upgradeAppService = upgradeAppService;
            // Init is async void and not awaited, so it runs synchronously only up to its first
            // await; the style setup happens before the constructor returns, and the version label
            // and home view are filled in later on the UI thread.
            this.Init();
        }
        //初始化加载
        private async void Init()
        {
            // InitStyle builds iconList, which every SetColor and SetNavIocn call looks up, so it
            // has to come before anything that paints the navigation.
            InitStyle();
            //隐藏联系客服的图片
            lianxikefutag.Visible = false;
            msgpictureBox.Visible = false;
            // The version returned by the upgrade service replaces the designer text of
            // visionlabel once the call completes.
            ToolBox.Domain.Models.Dto.UpgradeApp.UpgradeDto upgradeAppDto = await _upgradeAppService.GetToolBoxCode();
            this.visionlabel.Text = upgradeAppDto.curVer;
            //加载基础的首页
            var mainView = _serviceProvider.GetRequiredService<ProductMainViewControl>();
            if (mainView != null)
            {
                contentPanel.Controls.Add(mainView);
                // Views raise UpdateNickNameEvent to push a new nickname into the top bar through
                // UpdateNickLable.
                mainView.UpdateNickNameEvent += UpdateNickLable;
            }
        }
        private void UpdateNickLable(string name)
        {
            // Changing the text fires nicklabel_TextChanged, which re-evaluates whether the
            // account dropdown is shown.
            this.nicklabel.Text = name;
        }
        private void InitStyle()
        {
            // This is a global AntdUI setting, so it affects text drawn by every AntdUI control in
            // the process, not just this form.
            AntdUI.Config.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            iconList = new List<NavIconDto>()
            {
                new NavIconDto()
                {
                    // Each entry ties together the controls SetColor recolors and the SVG it
                    // re-renders; lookups match on the panel reference, so every panel passed to
                    // SetColor or SetNavIocn must appear here.
                    panel = this.collectionIconPanel,
                    label =this.collectionlabel,
                    pictureBox = this.collectionpictureBox,
                    svgPath = "Assets/Icon/导航_商品采集.svg",
                    Select = true
                },
                new NavIconDto()
                {
                    panel = this.fenxiaopanel,
                    label =this.fenxiaolabel,
                    pictureBox = this.fenxiaopictureBox,
                    svgPath = "Assets/Icon/导航_1688分销.svg",
                    Select = false
                },
                new NavIconDto()
                {
                    panel = this.chongzhipanel,
                    label =this.xudinglabel,
                    pictureBox = this.xudingpictureBox,
                    svgPath = "Assets/Icon/导航_充值续订.svg",
                    Select = false
                },
                new NavIconDto()
                {
                    panel = this.tuikuangpanel,
                    label =this.tuiguanglabel,
                    pictureBox = this.tuiguangpictureBox,
                    svgPath = "Assets/Icon/导航_推广返佣.svg",
                    Select = false
                },new NavIconDto()
                {
                    panel = this.userpanel,
                    label =this.userlabel,
                    pictureBox = this.userpictureBox,
                    svgPath = "Assets/Icon/导航_个人中心.svg",
                    Select = false
                }
            };

            //设置整体背景颜色和圆角
            this.navPanel.Back = this.topPanel.Back = this.contentPanel.Back = this.logopanel.Back = this.logopictureBox.BackColor = visionlabel.BackColor = Color.FromArgb(245, 245, 245);
            visionlabel.ForeColor = Color.FromArgb(176, 176, 176);
            // The chained assignment gives the inner top panel and the form itself the same light
            // grey as the other panels.
            this.panel1.Back = BackColor = Color.FromArgb(245, 245, 245);
            this.StartPosition = FormStartPosition.CenterParent;


            //设置导航栏的样式
            this.SetNavIocn(this.collectionIconPanel, true);

            //创建客服管理下拉菜单
            this.dropdown.DropDownArrow = true;
            // The popup opens from the top right of the small dropdown button placed at the right
            // edge of panel1.
            this.dropdown.Placement = AntdUI.TAlignFrom.TR; // 弹出位置
            this.dropdown.BackColor = Color.FromArgb(245, 245, 245);

            // The third argument, 1 or 2, is the tag that dropdown_SelectedValueChanged casts to
            // int to choose between switching account and logging out.
            this.dropdown.Items.Add(new AntdUI.SelectItem(1, "切换账号", 1));
            this.dropdown.Items.Add(new AntdUI.SelectItem(1, "退出登录", 2));


        }
        /// <summary>
        /// 设置导航栏的样式
        /// </summary>
        /// <param name="panel"></param>
        private void SetNavIocn(AntdUI.Panel panel, bool init = false, bool isClick = false)
        {
            // Only click paths pass isClick, so hovering never refreshes the nickname.
            // InitUserInfo is async void, so painting below proceeds without waiting for the user
            // info request.
            if (isClick)
            {
                InitUserInfo();
            }
            // Every entry is repainted: the one whose panel is the argument gets white background
            // with blue icon and text, all others grey background with dark icon and text.
            foreach (var item in this.iconList)
            {
                panel.Radius = 6;
                if (panel == item.panel)
                {
                    var highlightColor = Color.FromArgb(22, 119, 255);
                    var highlightBackColor = Color.FromArgb(255, 255, 255);
                    SetColor(highlightBackColor, highlightColor, highlightColor, item.panel);

                }
                else
                {
                    var idleColor = Color.FromArgb(29, 29, 29);
                    var idleBackColor = Color.FromArgb(245, 245, 245);
                    SetColor(idleBackColor, idleColor, idleColor, item.panel);

                }
            }
        }
        /// <summary>
        /// 设置颜色
        /// </summary>
        public void SetColor(Color backColor, Color svgColor, Color foreColor, AntdUI.Panel panel)
        {
            // The first argument is the background of panel, label and icon; the second tints the
            // SVG and the third colours the text. Callers pass white first for the highlighted
            // entry and grey first for idle ones. panel must be one of the entries in iconList, or
            // item is null and the next line throws.
            var item = iconList.FirstOrDefault(x => x.panel == panel);
            // One background colour is applied to the panel, label and picture box, so the entry
            // reads as a single tile.
            item.panel.Back = item.label.BackColor = item.pictureBox.BackColor = backColor;
            var oldImage = item.pictureBox.Image;
            // A fresh 28 by 28 bitmap is rendered from the SVG on each call; the previous image is
            // disposed only after the new one is in place, so the PictureBox never displays a
            // disposed image.
            item.pictureBox.Image = ToolBox.Common.Utils.SvgToImage(item.svgPath, svgColor, new Size(28, 28));
            oldImage?.Dispose();
            item.label.ForeColor = foreColor;

        }

        #region 鼠标滑过事件
        /// <summary>
        /// 商品采集图标
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {

            // Hovering always highlights this entry. When it is also the current entry, SetNavIocn
            // additionally resets every other entry to idle.
            var highlightColor = Color.FromArgb(22, 119, 255);
            SetColor(Color.FromArgb(255, 255, 255), highlightColor, highlightColor, this.collectionIconPanel);
            if (currentNav.panel != this.collectionIconPanel)
                return;

            SetNavIocn(this.collectionIconPanel);
        }
        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            // The current entry keeps its highlight on leave. Before any click currentNav.panel is
            // null, so leaving even the entry InitStyle highlighted turns it idle.
            if (currentNav.panel == this.collectionIconPanel)
                return;
            var idleColor = Color.FromArgb(29, 29, 29);
            var idleBackColor = Color.FromArgb(245, 245, 245);
            SetColor(idleBackColor, idleColor, idleColor, this.collectionIconPanel);

        }
        /// <summary>
        /// 商品采集文本
        /// </summary>
        private void collectionlabel_MouseEnter(object sender, EventArgs e)
        {
            // The label and icon share one hover behaviour, so entering either one highlights the
            // whole tile.
            pictureBox1_MouseEnter(sender, e);
        }

        private void collectionlabel_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the label undoes the hover exactly as leaving the icon does.
            pictureBox1_MouseLeave(sender, e);
        }
        /// <summary>
        /// 1688分销图标
        /// </summary>
        private void fenxiaopictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Same hover rule as the collection entry, applied to fenxiaopanel.
            var highlightColor = Color.FromArgb(22, 119, 255);
            SetColor(Color.FromArgb(255, 255, 255), highlightColor, highlightColor, this.fenxiaopanel);
            if (currentNav.panel != this.fenxiaopanel)
                return;
            SetNavIocn(this.fenxiaopanel);
        }
        /// <summary>
        /// Leaving fenxiaopanel's icon restores idle colours unless it is the current entry.
        /// </summary>
        private void fenxiaopictureBox_MouseLeave(object sender, EventArgs e)
        {
            if (currentNav.panel == this.fenxiaopanel)
                return;
            var idleColor = Color.FromArgb(29, 29, 29);
            var idleBackColor = Color.FromArgb(245, 245, 245);
            SetColor(idleBackColor, idleColor, idleColor, this.fenxiaopanel);
        }
        /// <summary>
        /// 1688分销文本
        /// </summary>
        private void fenxiaolabel_MouseEnter(object sender, EventArgs e)
        {
            fenxiaopictureBox_MouseEnter(sender, e);
        }

        private void fenxiaolabel_MouseLeave(object sender, EventArgs e)
        {
            fenxiaopictureBox_MouseLeave(sender, e);
        }
        /// <summary>
        /// 充值续订图标
        /// </summary>
        private void xudingpictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Same hover rule as the collection entry, applied to chongzhipanel.
            var highlightColor = Color.FromArgb(22, 119, 255);
            SetColor(Color.FromArgb(255, 255, 255), highlightColor, highlightColor, this.chongzhipanel);
            if (currentNav.panel != this.chongzhipanel)
                return;
            SetNavIocn(this.chongzhipanel);
        }
        /// <summary>
        /// Leaving chongzhipanel's icon restores idle colours unless it is the current entry.
        /// </summary>
        private void xudingpictureBox_MouseLeave(object sender, EventArgs e)
        {
            if (currentNav.panel == this.chongzhipanel)
                return;
            var idleColor = Color.FromArgb(29, 29, 29);
            var idleBackColor = Color.FromArgb(245, 245, 245);
            SetColor(idleBackColor, idleColor, idleColor, this.chongzhipanel);
        }
        /// <summary>
        /// 充值续订文本
        /// </summary>
        private void xudinglabel_MouseEnter(object sender, EventArgs e)
        {
            xudingpictureBox_MouseEnter(sender, e);
        }

        private void xudinglabel_MouseLeave(object sender, EventArgs e)
        {
            xudingpictureBox_MouseLeave(sender, e);
        }
        /// <summary>
        /// 推广返邮图标
        /// </summary>
        private void tuiguangpictureBox_MouseEnter(object sender, EventArgs e)
        {
            // tuikuangpanel is disabled and hidden by the designer, so these hover handlers only
            // fire if that state is changed elsewhere.
            var highlightColor = Color.FromArgb(22, 119, 255);
            SetColor(Color.FromArgb(255, 255, 255), highlightColor, highlightColor, this.tuikuangpanel);
            if (currentNav.panel != this.tuikuangpanel)
                return;
            SetNavIocn(this.tuikuangpanel);
        }
        private void tuiguangpictureBox_MouseLeave(object sender, EventArgs e)
        {
            if (currentNav.panel == this.tuikuangpanel)
                return;
            var idleColor = Color.FromArgb(29, 29, 29);
            var idleBackColor = Color.FromArgb(245, 245, 245);
            SetColor(idleBackColor, idleColor, idleColor, this.tuikuangpanel);
        }
        /// <summary>
        /// 推广返邮文本
        /// </summary>
        private void tuiguanglabel_MouseEnter(object sender, EventArgs e)
        {
            tuiguangpictureBox_MouseEnter(sender, e);
        }

        private void tuiguanglabel_MouseLeave(object sender, EventArgs e)
        {
            tuiguangpictureBox_MouseLeave(sender, e);
        }
        /// <summary>
        /// 个人中心图标
        /// </summary>
        private void userpictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Same hover rule as the collection entry, applied to userpanel.
            var highlightColor = Color.FromArgb(22, 119, 255);
            SetColor(Color.FromArgb(255, 255, 255), highlightColor, highlightColor, this.userpanel);
            if (currentNav.panel != this.userpanel)
                return;
            SetNavIocn(this.userpanel);
        }
        private void userpictureBox_MouseLeave(object sender, EventArgs e)
        {
            if (currentNav.panel == this.userpanel)
                return;
            var idleColor = Color.FromArgb(29, 29, 29);
            var idleBackColor = Color.FromArgb(245, 245, 245);
            SetColor(idleBackColor, idleColor, idleColor, this.userpanel);
        }
        /// <summary>
        /// 个人中心文本
        /// </summary>
        private void userlabel_MouseEnter(object sender, EventArgs e)
        {
            userpictureBox_MouseEnter(sender, e);
        }

        /// <summary>
        /// Wired to userlabel's MouseLeave in the designer despite its name.
        /// </summary>
        private void userlabel_Leave(object sender, EventArgs e)
        {
            userpictureBox_MouseLeave(sender, e);
        }
        #endregion

        #region 鼠标点击事件

        private void collectionpictureBox_Click(object sender, EventArgs e)
        {
            // Controls.Clear detaches the previous view without disposing it; the new view is then
            // the only child of contentPanel.
            contentPanel.Controls.Clear();
            // currentNav is set before repainting so the hover handlers treat this entry as the
            // one to keep highlighted.
            currentNav = iconList.FirstOrDefault(x => x.panel == this.collectionIconPanel);
            SetNavIocn(this.collectionIconPanel, false, true);
            var view = _serviceProvider.GetRequiredService<ProductMainViewControl>();
            if (view != null)
            {
                contentPanel.Controls.Add(view);

            }
        }

        private void fenxiaopictureBox_Click(object sender, EventArgs e)
        {
            // Here currentNav is assigned before clearing; the order does not matter because
            // neither step reads the other.
            currentNav = iconList.FirstOrDefault(x => x.panel == this.fenxiaopanel);
            contentPanel.Controls.Clear();
            SetNavIocn(this.fenxiaopanel, false, true);
            var fenxiaoMainView = _serviceProvider.GetRequiredService<FenXiaoTabsControl>();
            if (fenxiaoMainView != null)
            {
                contentPanel.Controls.Add(fenxiaoMainView);

            }

        }
        private void xudingpictureBox_Click(object sender, EventArgs e)
        {
            contentPanel.Controls.Clear();
            currentNav = iconList.FirstOrDefault(x => x.panel == this.chongzhipanel);
            // LoadCoupon runs before the control is added to contentPanel, and the nickname event
            // is subscribed so the control can update the top bar.
            var rechargeControl = _serviceProvider.GetRequiredService<RechargeControl>();
            if (rechargeControl != null)
            {
                rechargeControl.LoadCoupon();
                rechargeControl.UpdateNickNameEvent += UpdateNickLable;
                contentPanel.Controls.Add(rechargeControl);
            }
            // Repainting happens last, after the recharge view is in place; isClick also starts a
            // nickname refresh.
            SetNavIocn(this.chongzhipanel, false, true);
        }

        private async void userpictureBox_Click(object sender, EventArgs e)
        {
            // The content is cleared before the token check, so if the user cancels the login
            // dialog the content panel stays empty and currentNav keeps its old entry.
            contentPanel.Controls.Clear();
            var token = await _soltefenAPIService.GetAuthToken();
            if (string.IsNullOrEmpty(token))
            {
                var userLoginForm = _serviceProvider.GetRequiredService<UserLoginForm>();
                // Only an OK result opens the user center; any other dialog result leaves the
                // navigation unchanged.
                if (userLoginForm.ShowDialog() == DialogResult.OK)
                {
                    currentNav = iconList.FirstOrDefault(x => x.panel == this.userpanel);
                    var userCntCtrl = _serviceProvider.GetRequiredService<UserCenterControl>();
                    if (userCntCtrl != null)
                    {
                        userCntCtrl.UpdateNickNameEvent += UpdateNickLable;
                        contentPanel.Controls.Add(userCntCtrl);
                    }
                    SetNavIocn(this.userpanel, false, true);
                }
            }
            else
            {
                // With a token already present, the user center opens directly without showing the
                // login dialog.
                currentNav = iconList.FirstOrDefault(x => x.panel == this.userpanel);
                var userCntCtrl = _serviceProvider.GetRequiredService<UserCenterControl>();
                if (userCntCtrl != null)
                {
                    userCntCtrl.UpdateNickNameEvent += UpdateNickLable;
                    contentPanel.Controls.Add(userCntCtrl);
                }
                SetNavIocn(this.userpanel, false, true);
            }
        }


        /// <summary>
        /// 初始化用户信息
        /// </summary>
        public async void InitUserInfo()
        {
            // Without a token nothing happens and nicklabel keeps its current text; a null user
            // info result is likewise ignored.
            var token = await _soltefenAPIService.GetAuthToken();
            if (!string.IsNullOrEmpty(token))
            {
                var result = await _userInfoService.GetUserInfoAsync();
                if (result != null)
                {
                    this.nicklabel.Text = result.NickName;
                }
            }
        }
        /// <summary>
        /// 登录
        /// </summary>
        private async void nicklabel_Click(object sender, EventArgs e)
        {
            // When a token already exists the click does nothing; otherwise a successful login
            // refreshes the nickname through InitUserInfo.
            var token = await _soltefenAPIService.GetAuthToken();
            if (string.IsNullOrEmpty(token))
            {
                var userLoginForm = _serviceProvider.GetRequiredService<UserLoginForm>();
                if (userLoginForm.ShowDialog() == DialogResult.OK)
                {
                    InitUserInfo();
                }

            }
        }

        private void avatar_Click(object sender, EventArgs e)
        {
            // The avatar has no behaviour of its own and reuses the nickname click path.
            nicklabel_Click(sender, e);
        }

        private void collectionlabel_Click(object sender, EventArgs e)
        {
            // Each label click forwards to its icon's click handler so the whole tile responds the
            // same way.
            collectionpictureBox_Click(sender, e);
        }

        private void fenxiaolabel_Click(object sender, EventArgs e)
        {
            fenxiaopictureBox_Click(sender, e);
        }

        private void xudinglabel_Click(object sender, EventArgs e)
        {
            xudingpictureBox_Click(sender, e);
        }

        private void tuiguanglabel_Click(object sender, EventArgs e)
        {
            tuiguangpictureBox_Click(sender, e);
        }

        private void tuiguangpictureBox_Click(object sender, EventArgs e)
        {
            // The modal result is discarded; this entry opens no view and does not change
            // currentNav.
            _ = AntdUIMessageBox.ModalShow(this, "提示", "开发中", AntdUI.TType.Info);
        }

        private void userlabel_Click(object sender, EventArgs e)
        {
            userpictureBox_Click(sender, e);
        }
        #endregion

        private void MainForm_Load(object sender, EventArgs e)
        {
            // LoadShopAccount is async void, so ShowUserNickDrop runs as soon as the former
            // reaches its first await, usually while nicklabel still holds the designer text;
            // later text changes keep the dropdown in step through TextChanged.
            LoadShopAccount();
            ShowUserNickDrop();
        }

        /// <summary>
        /// 加载账号密码
        /// </summary>
        public async void LoadShopAccount()
        {
            try
            {
                // The saved accounts are read from data.bin beside the executable; a missing or
                // zero-length file skips the whole auto-login path silently.
                string baseDirectory = AppContext.BaseDirectory;
                string targetFile = Path.Combine(baseDirectory, "data.bin");
                LoginShopDto user = null;
                if (File.Exists(targetFile) && new FileInfo(targetFile).Length > 0)
                {
                    using (FileStream fs = new FileStream(targetFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The file holds a JSON object of LoginShopDto values keyed by string;
                        // only the first value in enumeration order is used. Malformed JSON throws
                        // and is logged below, and a literal null leaves accounts null and ends in the
                        // same catch.
                        var accounts = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, LoginShopDto>>(fs);
                        user = accounts.Select(x => x.Value).FirstOrDefault();
                    }
                    // Auto-login proceeds only when the first saved account exists and has
                    // AutoLogin set to true, and only when no auth token is available yet.
                    if (user != null && user.AutoLogin == true)
                    {
                        var token = await _soltefenAPIService.GetAuthToken();
                        if (string.IsNullOrEmpty(token))
                        {
                            // The using declaration disposes the login form when this block ends,
                            // after ShowDialog has returned.
                            using var userLoginForm = _serviceProvider.GetRequiredService<UserLoginForm>();
                            // The form is given the argument 1 before it is shown, so it can
                            // prepare its fields from the saved account.
                            userLoginForm.LoadShopAccount(1);
                            if (userLoginForm.ShowDialog() == DialogResult.OK)
                            {
                                InitUserInfo();
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a read error or bad JSON, is logged and swallowed so that
                // startup continues.
                _logger.LogError(ex, "加载账号密码失败");
            }
        }

        /// <summary>
        /// 显示用户昵称的下拉
        /// </summary>
        private void ShowUserNickDrop()
        {
            // The exact designer text "请登录" stands for the logged-out state; any other nickname
            // shows and enables the account dropdown.
            if (nicklabel.Text == "请登录")
            {
                dropdown.Visible = false;
                dropdown.Enabled = false;
            }
            else
            {
                dropdown.Visible = true;
                dropdown.Enabled = true;
            }
        }
        /// <summary>
        /// 退出登录账号
        /// </summary>
        public void LoginOut()
        {
            // Restoring the placeholder text fires TextChanged, which hides the dropdown.
            nicklabel.Text = "请登录";
            // string.Format with no arguments returns the literal unchanged; only this one cache
            // entry is removed here.
            var key = string.Format("ToolBox:User:Token");
            _cache.Remove(key);
        }
        /// <summary>
        /// 切换账号登录
        /// </summary>
        public void SwitchAccounts()
        {
            LoginOut();
            // Both arguments are null, which nicklabel_Click tolerates since it never reads them;
            // if GetAuthToken then reports no token, the login dialog appears.
            nicklabel_Click(null, null);
        }

        private void dropdown_SelectedValueChanged(object sender, AntdUI.ObjectNEventArgs e)
        {
            // The event args are cast to VEventArgs<object> to reach the chosen SelectItem; a tag
            // other than 1 or 2 falls through and does nothing.
            AntdUI.SelectItem targetItem = (e as AntdUI.VEventArgs<Object>).Value as AntdUI.SelectItem;
            if ((int)targetItem.Tag == 1)
            {
                //切换账号
                SwitchAccounts();
            }
            else if ((int)targetItem.Tag == 2)
            {
                //退出登录
                LoginOut();
            }
        }

        private void lianxikefutag_Click(object sender, EventArgs e)
        {
            // 创建一个新的 ProcessStartInfo 实例
            ProcessStartInfo psi = new ProcessStartInfo
            {
                FileName = "https://admin.qidian.qq.com/template/blue/mp/menu/qr-code-jump.html?linkType=0&env=ol&kfuin=YOUR_KFUIN&fid=156&key=YOUR_KEY&cate=1&type=16&ftype=1&_type=wpa&qidian=true",
                UseShellExecute = true
            };
            // UseShellExecute hands the fixed address to the system's default handler rather than
            // starting an executable.
            Process.Start(psi);
        }

        private void nicklabel_TextChanged(object sender, EventArgs e)
        {
            // Keeps the dropdown's visibility tied to whether a nickname or the logged-out
            // placeholder is displayed.
            ShowUserNickDrop();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The login form is resolved from the static Program.ServiceProvider rather than the
            // injected provider, shown modally, and its result ignored.
            var userLoginForm = Program.ServiceProvider.GetRequiredService<UserLoginForm>();

            if (userLoginForm != null)
            {
                _ = userLoginForm.ShowDialog();
            }
        }
    }
}
