/*
 * Shows the signed-in user's nickname, mobile number and a masked password, and lets the user
 * change each one through modal forms resolved from the service provider. Each button first asks
 * ISoltefenAPIService for a token, and an empty token sends the user to the login form instead.
 * Init fills the labels from IUserInfoService, and UpdateName refreshes the nickname and raises
 * UpdateNickNameEvent. LoginAgain clears the shown data, the data.bin file and the cached token
 * entry, then opens the login form, and a successful login runs Init and UpdateName again.
 */
using AntdUI;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Domain.Services;

namespace ToolBox.Host.View.UserInfo
{
    public partial class PersonalDataControl : UserControl
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        private readonly IUserInfoService _userInfoService;
        private readonly IMemoryCache _cache;
        public delegate void UpdateNickNameDelegate(string? nickName);
        /// <summary>
        /// Raised with the fetched nickname by UpdateName and with a fixed prompt text by
        /// LoginAgain.
        /// </summary>
        public event UpdateNickNameDelegate UpdateNickNameEvent;
        public PersonalDataControl(ISoltefenAPIService soltefenAPIService, IServiceProvider serviceProvider, IUserInfoService userInfoService, IMemoryCache cache)
        {
            InitializeComponent();
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            _userInfoService = userInfoService;
            _cache = cache;
            // Init is async void, so the constructor returns before user info arrives, and the
            // labels keep their designer text until then.
            Init();
            this.Dock = DockStyle.Fill;
        }

        private async void Init()
        {
            var token = await _soltefenAPIService.GetAuthToken();
            // With a token, the labels take the control's own ForeColor and the fetched values;
            // without one, they turn light grey and keep their current text. A null user-info
            // response leaves them unchanged.
            if (!string.IsNullOrEmpty(token))
            {
                var userInfoResponse = await _userInfoService.GetUserInfoAsync();
                if (userInfoResponse != null)
                {
                    phonelabel.ForeColor = pwdlabel.ForeColor = usernamelabel.ForeColor = ForeColor;
                    phonelabel.Text = userInfoResponse.Mobile;
                    usernamelabel.Text = userInfoResponse.NickName;
                    // The password label shows a fixed mask rather than any value taken from the
                    // response.
                    pwdlabel.Text = "******";
                }
            }
            else
            {
                phonelabel.ForeColor = pwdlabel.ForeColor = usernamelabel.ForeColor = Color.FromArgb(219, 219, 219);
            }
        }

        private async void updateusernamebutton_Click(object sender, EventArgs e)
        {
            var token = await _soltefenAPIService.GetAuthToken();
            if (!string.IsNullOrEmpty(token))
            {
                var frm = _serviceProvider.GetRequiredService<SetUserNameForm>();
                // Only an OK result from the dialog triggers a refresh, and cancelling leaves the
                // labels as they are.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    UpdateName();
                }
            }
            else
            {
                Login();
            }
        }

        private async void UpdateName()
        {
            var userInfoResponse = await _userInfoService.GetUserInfoAsync();
            if (userInfoResponse != null)
            {
                usernamelabel.Text = userInfoResponse.NickName;
                UpdateNickNameEvent.Invoke(userInfoResponse.NickName);
            }
        }

        private async void updatepwdbutton_Click(object sender, EventArgs e)
        {
            var token = await _soltefenAPIService.GetAuthToken();
            if (!string.IsNullOrEmpty(token))
            {
                var frm = _serviceProvider.GetRequiredService<SetPwdForm>();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A successful password change signs the user out and asks for a new login.
                    LoginAgain();
                }
            }
            else
            {
                Login();
            }
        }

        private async void updatephonebutton_Click(object sender, EventArgs e)
        {
            var token = await _soltefenAPIService.GetAuthToken();
            if (!string.IsNullOrEmpty(token))
            {
                var frm = _serviceProvider.GetRequiredService<UpdatePhoneNumberForm>();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // After a phone change, Init is started, and LoginAgain then clears the
                    // labels, the data.bin file and the cache entry and opens the login form.
                    Init();
                    LoginAgain();
                }
            }
            else
            {
                Login();
            }
        }

        private void LoginAgain()
        {
            phonelabel.Text = "未设置";
            usernamelabel.Text = "未设置";
            pwdlabel.Text = "未设置";
            UpdateNickNameEvent.Invoke("请登录");
            var fileName = Path.Combine(AppContext.BaseDirectory, "data.bin");
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            // Removes the entry under this key from the shared IMemoryCache, so the key text must
            // stay identical to the one used when the entry is stored.
            var cacheKey = $"ToolBox:User:Token";
            _cache.Remove(cacheKey);
            Login();
        }

        private async void Login()
        {
            // Only an OK result from the login form reloads the labels and raises
            // UpdateNickNameEvent through UpdateName.
            var frm = _serviceProvider.GetRequiredService<UserLoginForm>();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Init();
                UpdateName();
            }
        }
    }
}
