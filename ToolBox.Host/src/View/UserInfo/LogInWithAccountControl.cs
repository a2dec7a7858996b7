/*
 * Signs a user in by phone number and password and keeps a most-recent-first list of used accounts
 * in a JSON file named data.bin beside the executable. The constructor clears any cached token and
 * user info. LoadShopAccount then reads the file once, fills the inputs from the first entry and,
 * if that entry has auto-login set, starts a sign-in. The login button validates the inputs and
 * calls the API service. On success it caches the token, asks the recharge control to load
 * coupons, saves the account list and closes the host form with OK. Saved passwords are encrypted
 * with Windows DPAPI for the current user.
 */
using AntdUI;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using ToolBox.Common;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;
using System.Text.RegularExpressions;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Host.View.Recharge;
using ToolBox.Host.View.UserInfo.Dto;
using Message = AntdUI.Message;

namespace ToolBox.Host.View.UserInfo
{
    public partial class LogInWithAccountControl : UserControl
    {
        private readonly IMemoryCache _cache;
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        private readonly ILogger<LogInWithAccountControl> _logger;
        /// <summary>
        /// Maps a phone number to its node in usersList, so an account can be found and moved
        /// without a scan; each key here has exactly one node in the list with the same key.
        /// </summary>
        private readonly Dictionary<string, LinkedListNode<KeyValuePair<string, LoginShopDto>>> usersDict;
        /// <summary>
        /// Keeps accounts in display and save order, with the most recently used at the front;
        /// SaveShopAccount writes the file in this order.
        /// </summary>
        private readonly LinkedList<KeyValuePair<string, LoginShopDto>> usersList;
        private readonly IUpgradeAppService _upgradeAppService;
        /// <summary>
        /// Counts calls to LoadShopAccount so the file is read only on the first call.
        /// </summary>
        private int _loadCount;
        public LogInWithAccountControl(IMemoryCache cache,
            ISoltefenAPIService soltefenAPIService,
            IServiceProvider serviceProvider,
            ILogger<LogInWithAccountControl> logger,
            IUpgradeAppService upgradeAppService)
        {
            InitializeComponent();
            _cache = cache;
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            _logger = logger;
            _upgradeAppService = upgradeAppService;
            // A new panel drops any cached token and user details, so nothing from an earlier sign-in is reused.
            string cacheKey = $"ToolBox:User:Token";
            _cache.Remove(cacheKey);
            _cache.Remove("ToolBox:User:Info");
            _loadCount = 0;
            usersDict = new Dictionary<string, LinkedListNode<KeyValuePair<string, LoginShopDto>>>();
            usersList = new LinkedList<KeyValuePair<string, LoginShopDto>>();

            label1.BackColor = lnkFindPwd.BackColor = lnkRegisterNewCount.BackColor=AutoLoginBtn.BackColor = chkSaveUser.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.Dock = DockStyle.Fill;
            lnkRegisterNewCount.ForeColor = lnkFindPwd.ForeColor = System.Drawing.Color.FromArgb(22, 119, 255);
        }

        /// <summary>
        /// 去注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkRegisterNewCount_Click(object? sender, EventArgs e)
        {
            ((Form)this.Parent.Parent.Parent.Parent.Parent).Close();
            // The host form is closed before the register dialog is shown modally, and the
            // dialog's result is then copied onto the host form. Like the other handlers, this
            // casts the control's fifth parent to Form, so the control must sit exactly that deep
            // under its form.
            var dialogResult = Program.ServiceProvider.GetRequiredService<UserRegisterForm>().ShowDialog();
            ((Form)this.Parent.Parent.Parent.Parent.Parent).DialogResult = dialogResult;
        }
        private void lnkFindPwd_Click(object? sender, EventArgs e)
        {
            ((Form)this.Parent.Parent.Parent.Parent.Parent).Close();
            var registerForm = Program.ServiceProvider.GetRequiredService<UserRegisterForm>();
            // Reuses the register form for password reset by changing its title before it is
            // shown.
            registerForm.UpdateTitle("重置密码", 1);//修改表单标题
            var dialogResult = registerForm.ShowDialog();
            ((Form)this.Parent.Parent.Parent.Parent.Parent).DialogResult = dialogResult;

        }
        private async void loginbutton_Click(object? sender, EventArgs e)
        {
            if (!ValidShopAccount())
            {
                return;
            }

            if (!ValidPassword())
            {
                return;
            }

            // The public IP is awaited first, then the version from the upgrade service, and only
            // then the login call, so one slow lookup delays the whole sign-in.
            var requestDto = new LoginByPhoneRequest()
            {
                Phone = txtUserName.Text,
                Password = txtUserPwd.Text.ToBase64(),
                Ip = await _soltefenAPIService.GetPublicIPAddressAsync(),
            };
            var upgradeDto = await _upgradeAppService.GetToolBoxCode();
            requestDto.Version= upgradeDto.curVer;
            var loginResponse = await _soltefenAPIService.LoginByAccountAsync(requestDto);
            // A null response and a response with Success false both take the failure branch; a
            // successful response without a token still closes the form, it just caches nothing.
            if (loginResponse != null && loginResponse.Success == true)
            {
                if (loginResponse.Data != null && !string.IsNullOrWhiteSpace(loginResponse.Data.Token))
                {

                    string cacheKey = $"ToolBox:User:Token";
                    _cache.Set(cacheKey, loginResponse.Data.Token);
                }
                // LoadCoupon runs after the token has been cached under the same key the
                // constructor cleared.
                var rechargeControl = _serviceProvider.GetRequiredService<RechargeControl>();
                if (rechargeControl != null)
                {
                    rechargeControl.LoadCoupon();
                }
                // Not awaited. The host form closes while the file is written, and save errors are
                // only logged inside SaveShopAccount.
                SaveShopAccount();
                ((Form)this.Parent.Parent.Parent.Parent.Parent).DialogResult = DialogResult.OK;
                ((Form)this.Parent.Parent.Parent.Parent.Parent).Close();
            }
            else
            {
                var errorMessage = "";
                // When the response is null, the message shows the prefix with nothing after it.
                if (loginResponse != null) { errorMessage= loginResponse.ErrorMessage; }
                MessageBox.Show("登录失败:" + errorMessage,"提示");
            }
        }
        private async void SaveShopAccount()
        {
            try
            {
                string path = Path.Combine(AppContext.BaseDirectory, "data.bin");
                var account = txtUserName.Text.Trim();
                var password = "";
                // Auto-login needs a stored password, so it forces the save box on here as well,
                // matching the two CheckedChanged handlers.
                if (AutoLoginBtn.Checked)
                {
                    chkSaveUser.Checked = true;
                }
                if (chkSaveUser.Checked)
                {
                    password = txtUserPwd.Text;
                }

                // When saving is off, password is empty and ProtectPassword returns it unchanged,
                // so the file holds an empty password for that account.
                var loginShopDto = new LoginShopDto { Phone = account, Password = ProtectPassword(password), IsChecked = chkSaveUser.Checked, AutoLogin = AutoLoginBtn.Checked };

                //更新或添加当前账号到头部
                AddOrUpdateUser(account, loginShopDto);


                JsonSerializerOptions options = new()
                {
                    Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
                    WriteIndented = true
                };
                // FileMode.Create truncates the file, so the whole list is rewritten each time,
                // front entry first.
                using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    var json = JsonSerializer.SerializeToUtf8Bytes(usersList.ToDictionary(kv => kv.Key, kv => kv.Value), options);

                    await fs.WriteAsync(json, 0, json.Length);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"保存账号密码失败");
            }
        }
        /// <summary>
        /// Returns the DPAPI-encrypted bytes as Base64. Only the same Windows user can decrypt the
        /// result, so data.bin copied to another account yields passwords that fail to unprotect.
        /// </summary>
        private static string ProtectPassword(string password)
        {
            if (string.IsNullOrEmpty(password)) return password;
            var bytes = ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(bytes);
        }
        /// <summary>
        /// Reverses ProtectPassword. A value that is not Base64 or does not decrypt is returned
        /// as-is and treated as plain text. For example, a stored "abc" throws FormatException and
        /// comes back as "abc".
        /// </summary>
        private static string UnprotectPassword(string stored)
        {
            if (string.IsNullOrEmpty(stored)) return stored;
            try
            {
                var bytes = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return System.Text.Encoding.UTF8.GetString(bytes);
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
        }
        /// <summary>
        /// With type 0, used on save, an existing account gets its value replaced and its node
        /// moved to the front, and a new account is put at the front. With type 1, used on load, an
        /// existing account is left untouched and a new one is appended. Example with [A, B]:
        /// saving B gives [B, A], then saving C gives [C, B, A].
        /// </summary>
        private void AddOrUpdateUser(string account, LoginShopDto loginShopDto, int type = 0)
        {
            if (usersDict.ContainsKey(account))
            {
                if (type == 0)
                {
                    var node = usersDict[account];
                    node.Value = new KeyValuePair<string, LoginShopDto>(account, loginShopDto);
                    usersList.Remove(node);
                    usersList.AddFirst(node);
                }
            }

            else
            {
                if (type == 1)
                {
                    var node = usersList.AddLast(new KeyValuePair<string, LoginShopDto>(account, loginShopDto));
                    usersDict[account] = node;
                }
                else
                {
                    var node = usersList.AddFirst(new KeyValuePair<string, LoginShopDto>(account, loginShopDto));
                    usersDict[account] = node;
                }

            }
        }
        /// <summary>
        /// 加载账号密码
        /// </summary>
        /// <param name="type"></param>
        public void LoadShopAccount(int type = 1)
        {
            try
            {
                // The counter is raised even when no file exists or reading fails, so later calls
                // never retry.
                if (_loadCount > 0) return;
                _loadCount++;
                string path = Path.Combine(AppContext.BaseDirectory, "data.bin");
                if (File.Exists(path) && new FileInfo(path).Length > 0)
                {
                    using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Deserializing an empty or malformed file throws, and the exception is
                        // caught and logged below.
                        var dict = JsonSerializer.Deserialize<Dictionary<string, LoginShopDto>>(fs);
                        if (dict != null)
                        {
                            foreach (var kv in dict)
                            {
                                if (kv.Value != null)
                                {
                                    // Decrypting and then re-encrypting brings every password into
                                    // protected form in memory. A plain-text value that fails to
                                    // decrypt becomes encrypted, and the file takes this form on
                                    // the next save.
                                    kv.Value.Password = ProtectPassword(UnprotectPassword(kv.Value.Password));
                                }
                                // Type 1 appends entries in the order the dictionary enumerates
                                // them, so the first entry written stays at the front.
                                AddOrUpdateUser(kv.Key, kv.Value, 1);
                            }
                        }
                    }
                    // The front entry is the account saved most recently.
                    var result = usersList.Select(kv => kv.Value).FirstOrDefault();
                    if (result != null)
                    {
                        this.txtUserName.Text = result.Phone;
                        // The password field and save box are filled only for entries saved with
                        // the save option on; other entries fill just the phone number.
                        if (result.IsChecked)
                        {
                            txtUserPwd.Text = UnprotectPassword(result.Password);
                            chkSaveUser.Checked = result.IsChecked;
                        }
                        if (result.AutoLogin)
                        {
                            AutoLoginBtn.Checked = result.AutoLogin;
                            //登录一次
                            if (type == 1)
                            {
                                // Starts the same async handler as a button click with null
                                // arguments. It is not awaited, so LoadShopAccount returns before
                                // the sign-in finishes.
                                loginbutton_Click(null, null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"加载账号密码失败");
            }

        }
        /// <summary>
        /// 验证登录门店密码
        /// </summary>
        /// <returns></returns>
        private bool ValidShopAccount()
        {
            if (string.IsNullOrWhiteSpace(txtUserName.Text))
            {
                MessageBox.Show("请输入手机号");
                return false;
            }

            // Accepts exactly 11 digits starting with 1 and then 3–9: "13812345678" passes,
            // "12812345678" and "1381234567" fail.
            var regex = @"^1[3-9]\d{9}$";
            if (!Regex.IsMatch(txtUserName.Text, regex))
            {
                MessageBox.Show("手机号码格式错误");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 验证登录密码
        /// </summary>
        /// <returns></returns>
        private bool ValidPassword()
        {
            // Whitespace-only input counts as empty and is rejected.
            if (string.IsNullOrWhiteSpace(txtUserPwd.Text))
            {
                MessageBox.Show("请输入密码");
                return false;
            }
            if (txtUserPwd.Text.Length < 1 || txtUserPwd.Text.Length > 16)
            {
                MessageBox.Show("至少1至16个字符");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 勾选自动登录时，必须保存密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoLoginBtn_CheckedChanged(object? sender, EventArgs e)
        {
            // Only turning auto-login on changes the other box. chkSaveUser_CheckedChanged only
            // turns auto-login off, so the two handlers cannot set each other back and forth.
            if (AutoLoginBtn.Checked)
            {
                chkSaveUser.Checked = true;
            }
        }
        /// <summary>
        /// 未保存密码，则勾选取消自动登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSaveUser_CheckedChanged(object sender, EventArgs e)
        {
            // Turning saving off also turns auto-login off, because auto-login cannot run without
            // a stored password.
            if (!chkSaveUser.Checked)
            {
                AutoLoginBtn.Checked = false;
            }
        }
    }
}
