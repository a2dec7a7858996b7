/*
 * Shows a fixed-size login window with an image on the left and a form panel holding two tabs, one
 * for account and password and one for verification code. Each tab's input control is resolved
 * from the service provider and added to its tab page. Loading the form adds the account control
 * once through LoadShopAccount, whose counter blocks repeat calls; later tab switches add a
 * control for the newly selected tab and change the heading text. The small picture at the top
 * right closes the form.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Drawing;
using System.Text.Json;
using System.Windows.Forms;
using ToolBox.Domain.Services;

namespace ToolBox.Host.View.UserInfo
{
    /// <summary>
    /// 用户登录界面
    /// </summary>
    public partial class UserLoginForm : AntdUI.Window
    {

        private readonly IMemoryCache _cache;
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        private readonly ILogger<UserLoginForm> _logger;
        /// <summary>
        /// Counts calls to LoadShopAccount. Only the first call while _loadCount is 0 does any work.
        /// </summary>
        private int _loadCount;
        public UserLoginForm(IMemoryCache cache, IServiceProvider serviceProvider, ISoltefenAPIService soltefenAPIService,ILogger<UserLoginForm> logger)
        {
            InitializeComponent();
            _cache = cache;
            _serviceProvider = serviceProvider;
            _soltefenAPIService = soltefenAPIService;
            _logger = logger;
            // 窗体居中显示
            this.StartPosition = FormStartPosition.CenterScreen;
            _loadCount = 0;
            Init();
        }

        private void Init()
        {
            label1.BackColor = pictureBox1.BackColor = accounttabPage.BackColor = tabs.BackColor = Color.FromArgb(255,255,255);
            pictureBox2.BackColor = Color.FromArgb(255, 255, 255);
            pictureBox2.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// type is passed on to the account control's LoadShopAccount; if the second tab is
        /// selected nothing is added, yet the counter is still used up.
        /// </summary>
        public void LoadShopAccount(int type = 0) { 
            if(_loadCount>0){
                return;
            }
            _loadCount++;
            if (tabs.SelectedIndex == 0)
            {
                var logInWithAccount = _serviceProvider.GetRequiredService<LogInWithAccountControl>();
                logInWithAccount.LoadShopAccount(type);
                accounttabPage.Controls.Add(logInWithAccount);
            }
        }

        private void tabs_SelectedIndexChanged(object sender, AntdUI.IntEventArgs e)
        {

            // Each switch resolves a control and adds it to the page without removing those
            // already there, and the account control added here does not get a LoadShopAccount
            // call.
            if (tabs.SelectedIndex == 0)
            {
                label1.Text = "账号密码登录";
                var logInWithAccount = _serviceProvider.GetRequiredService<LogInWithAccountControl>();
                accounttabPage.Controls.Add(logInWithAccount);
            }
            else
            {
                label1.Text = "验证码登录";
                var logInWithCaptcha = _serviceProvider.GetRequiredService<LoginWithCaptchaControl>();
                verificationtabPage.Controls.Add(logInWithCaptcha);
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UserLoginForm_Load(object sender, EventArgs e)
        {
            // Load makes the first call, so the _loadCount guard stops any later call from adding a
            // second account control.
            LoadShopAccount(0);
        }
    }
}
