/*
 * Window that registers a phone account or, once UpdateTitle has set mode 1, resets a password. On
 * opening it fetches an image captcha, and its key is kept in ImgVerifyKey. The send-code button
 * checks the phone and captcha, then requests an SMS code under that key and starts a 60-second
 * countdown. The submit button validates every field, sends the request, and on success caches any
 * returned token and closes with OK. The mode in type chooses both the SMS code type and the
 * endpoint, so UpdateTitle must run before the user acts.
 */
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;
using AntdUI;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ToolBox.Domain.Services.Initialization;

namespace ToolBox.Host.View.UserInfo
{
    public partial class UserRegisterForm : Window
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IMemoryCache _cache;
        private readonly IServiceProvider _serviceProvider;
        private readonly IUpgradeAppService _upgradeAppService;
        /// <summary>
        /// 0 means register and 1 means reset password. Only UpdateTitle sets it.
        /// </summary>
        private int type = 0;

        /// <summary>
        /// Sent with the SMS request. It stays at its initial value until a captcha fetch first
        /// succeeds.
        /// </summary>
        public string ImgVerifyKey = "";

        public UserRegisterForm(ISoltefenAPIService soltefenAPIService, IMemoryCache cache, IServiceProvider serviceProvider, IUpgradeAppService upgradeAppService)
        {
            InitializeComponent();
            _soltefenAPIService = soltefenAPIService;
            _cache = cache;
            _serviceProvider = serviceProvider;
            _upgradeAppService = upgradeAppService;
            // InitImgVerifyCode is async void, so the form shows before the image arrives. If the
            // request fails, the image box keeps what it had.
            InitImgVerifyCode();
            label1.BackColor = label2.BackColor = LoginLab.BackColor = Color.White;

            LoginLab.ForeColor = button1.ForeColor = Color.FromArgb(22, 119, 255);
            pictureBox2.Cursor = Cursors.Hand;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// 初始化图形验证码
        /// </summary>
        private async void InitImgVerifyCode()
        {
            // A new key on every load; it is kept only with the image it belongs to.
            var guid = Guid.NewGuid().ToString();

            // The reply's Data is a Base64 image string, which ImageHelper decodes.
            var result = await _soltefenAPIService.GetImageVerifyCode(new ImageVerifyCodeRequest { ImageVerifyCode = guid });

            if (result != null && result.Success)
            {
                ImgVerifyKey = guid;
                avatar1.Image = ImageHelper.Base64ToImage(result.Data);
            }
        }
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The login dialog's result becomes this form's DialogResult, so whoever opened
        /// registration sees the login outcome.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
            Close();
            var dialogResult = _serviceProvider.GetRequiredService<UserLoginForm>().ShowDialog();
            this.DialogResult = dialogResult;
        }

        /// <summary>
        /// Type 1 relabels the button, hides the "已有账号？" label and moves LoginLab to the slot that
        /// label held. Any other value only sets the title and type, and it does not undo an
        /// earlier switch to type 1.
        /// </summary>
        public void UpdateTitle(string title, int type)
        {
            if (type == 1)
            {
                registerbutton.Text = "确认修改";
                label2.Visible = false;
                LoginLab.Text = "返回登录";
                LoginLab.Location = new Point(8, 340);
            }
            this.type = type;
            label1.Text=title;
        }

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void registerbutton_Click(object sender, EventArgs e)
        {
            // The && chain stops at the first failing check, which has already shown its own
            // message box.
            if (ValidShopAccount()
                && ValidImgCode()
                && ValidPhoneCode()
                && ValidPassword()
                && ValidConfirmPwd())
            {
                // The phone is trimmed, the password is Base64-encoded and the SMS code is taken
                // as typed. The public IP lookup finishes before the request is built.
                LoginByPhoneRequest requestDto = new LoginByPhoneRequest
                {
                    Phone = phoneinput.Text.Trim(),
                    Password = pwdinput.Text.ToBase64(),
                    VerifyCode = phonecodeinput.Text,
                    Ip = await _soltefenAPIService.GetPublicIPAddressAsync(),
                };
                // The request carries the client version from the upgrade service's curVer.
                var upgradeDto = await _upgradeAppService.GetToolBoxCode();
                requestDto.Version = upgradeDto.curVer;
                // Mode 1 resets the password; the reply carries no token, only success and message.
                var reset = type == 1 ? await _soltefenAPIService.ResetPasswordAsync(requestDto) : null;
                // The reset reply is wrapped with null Data so both modes share the branch below.
                // A null reply gives Success false.
                var result = type == 1 ? new Result<LoginByPhoneResponse?> { Success = reset?.Success == true, ErrorMessage = reset?.ErrorMessage }
                    : await _soltefenAPIService.RegisterAsync(requestDto);
                if (result != null && result.Success)
                {
                    if (result.Data != null && !string.IsNullOrWhiteSpace(result.Data.Token))
                    {
                        // Fixed key, so a new token replaces any earlier one.
                        string cacheKey = string.Format("ToolBox:User:Token");
                        _cache.Set(cacheKey, result.Data.Token);
                    }
                    // After success, the recharge control resolved from the container reloads its
                    // coupons.
                    var rechargeControl = _serviceProvider.GetRequiredService<Recharge.RechargeControl>();
                    if (rechargeControl != null)
                    {
                        rechargeControl.LoadCoupon();
                    }
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // If the reply is null, the box shows the prefix alone. The prefix is the same
                    // in both modes.
                    string message = "";
                    if(result!=null)
                    {
                        message = result.ErrorMessage;
                    }
                    MessageBox.Show("登录失败:" + message,"提示");
                }
            }
        }

        /// <summary>
        /// 验证账号
        /// </summary>
        /// <returns></returns>
        private bool ValidShopAccount()
        {
            // Leading and trailing spaces are trimmed before both checks and in the request.
            if (string.IsNullOrWhiteSpace(phoneinput.Text.Trim()))
            {
                MessageBox.Show("请输入手机号");
                return false;
            }
            // 11 digits: a 1, then 3 to 9, then nine more. "13812345678" passes; "12812345678"
            // fails at the second digit.
            string pattern = @"^1[3-9]\d{9}$";
            var isMatch = Regex.IsMatch(phoneinput.Text.Trim(), pattern);
            if (!isMatch)
            {
                MessageBox.Show("手机号码格式错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证图形验证码
        /// </summary>
        /// <returns></returns>
        private bool ValidImgCode()
        {
            if (string.IsNullOrWhiteSpace(imgcodeinput.Text))
            {
                MessageBox.Show("图形验证码不能为空");
                return false;
            }
            // Exactly four digits: "0123" passes, while "12a4" and "12345" fail, even though the
            // input box allows six characters.
            string pattern = @"^\d{4}$";
            var isMatch = Regex.IsMatch(imgcodeinput.Text, pattern);
            if (!isMatch)
            {
                MessageBox.Show("图形验证码格式错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证手机验证码
        /// </summary>
        /// <returns></returns>
        private bool ValidPhoneCode()
        {
            if (string.IsNullOrWhiteSpace(phonecodeinput.Text))
            {
                MessageBox.Show("手机验证码不能为空");
                return false;
            }
            // Same four-digit rule as the captcha. The input box allows six characters.
            string pattern = @"^\d{4}$";
            var isMatch = Regex.IsMatch(phonecodeinput.Text, pattern);
            if (!isMatch)
            {
                MessageBox.Show("手机验证码格式错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证密码
        /// </summary>
        /// <returns></returns>
        private bool ValidPassword()
        {
            if (string.IsNullOrWhiteSpace(pwdinput.Text))
            {
                MessageBox.Show("请输入密码");
                return false;
            }
            // Passwords of only whitespace are rejected above. Otherwise any text of 1 to 16
            // characters passes, untrimmed.
            if (pwdinput.Text.Length < 1 || pwdinput.Text.Length > 16)
            {
                MessageBox.Show("至少1至16个字符");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 验证确认密码
        /// </summary>
        /// <returns></returns>
        private bool ValidConfirmPwd()
        {
            if (string.IsNullOrWhiteSpace(repwdinput.Text))
            {
                MessageBox.Show("请输入确认密码");
                return false;
            }
            // Exact, case-sensitive comparison of the untrimmed text.
            if (pwdinput.Text != repwdinput.Text)
            {
                MessageBox.Show("密码和确认密码输入不一致");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void button1_Click(object sender, EventArgs e)
        {
            // Only the phone and captcha are checked before the SMS code is requested.
            if (ValidShopAccount() && ValidImgCode())
            {
                // GetHashCode on an int-based enum yields its numeric value, which is what gets
                // sent as the code type.
                var request = new SendPhoneVerifyCodeRequest
                {
                    Phone = phoneinput.Text.Trim(),
                    ImgVerifyKey = ImgVerifyKey,
                    ImgVerifyCode = imgcodeinput.Text,
                    VerificationCodeType = VerificationCodeTypeEnum.SmsRegister.GetHashCode()
                };

                if (type == 1)
                {
                    request.VerificationCodeType= VerificationCodeTypeEnum.SmsPassword.GetHashCode();
                }
                var response = await _soltefenAPIService.SendPhoneVerifyCodeAsync(request);
                if (response != null && response.Success)
                {
                    // The first text shown is "59s" because the decrement comes first. Each pass
                    // waits one second and then posts an update that reads the shared countdown
                    // when it runs. After the loop drives the countdown to 0, that update restores
                    // the label and re-enables the button, about 60 seconds in all. If the handle
                    // is gone, updates are skipped.
                    button1.Enabled = false;
                    int countdown = 60;
                    while (countdown > 0)
                    {
                        button1.Text = $"{--countdown}s后重试";
                        await Task.Delay(1000);

                        if (button1.IsHandleCreated)
                        {
                            button1.BeginInvoke(new Action(() =>
                            {
                                button1.Text = $"{countdown}s后重试";

                                if (countdown == 0)
                                {
                                    button1.Text = "发送验证码";
                                    button1.Enabled = true;
                                }
                            }));
                        }

                    }
                }
                else
                {
                    // Used when the reply is null or carries no message.
                    string message = "发送验证码失败,请稍后重试";
                    if (response != null && !string.IsNullOrWhiteSpace(response.ErrorMessage))
                    {
                        message = response.ErrorMessage;
                    }
                    MessageBox.Show(message);
                }
            }
        }

        /// <summary>
        /// Clicking the captcha image fetches a new image under a new key.
        /// </summary>
        private void avatar1_Click(object sender, EventArgs e)
        {
            InitImgVerifyCode();
        }
    }
}
