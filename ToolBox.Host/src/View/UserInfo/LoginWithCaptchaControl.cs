/*
 * Runs the phone-and-SMS login tab. On construction it fetches a picture check keyed by a fresh
 * GUID. The send-code button checks the phone and picture answer, asks the service to text a code,
 * then locks itself for a sixty-second countdown. The login button checks all three inputs,
 * submits phone, code, public IP and the current app version, and on success caches the token and
 * closes the host form with OK. ImgVerifyKey links the shown picture to the send-code request, and
 * the host form is reached five Parent levels up, so the control must sit at that depth.
 */
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Domain.Services.Initialization;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;
using ToolBox.Host.View.Recharge;
using ToolBox.Domain.Models.Payment;
using ToolBox.Domain.Models.Dto.UpgradeApp;
using System;

namespace ToolBox.Host.View.UserInfo
{
    public partial class LoginWithCaptchaControl : UserControl
    {
        /// <summary>
        /// Shared cache where a successful login stores the token under the key ToolBox:User:Token.
        /// </summary>
        private readonly IMemoryCache _cache;
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        private readonly ILogger<LogInWithAccountControl> _logger;
        private readonly IUpgradeAppService _upgradeAppService;
        /// <summary>
        /// Key of the picture currently shown, sent with the typed picture answer so the server can
        /// pair them; it stays empty until the first fetch succeeds.
        /// </summary>
        public string ImgVerifyKey = "";
        public string ImgVerifyCode;
        /// <summary>
        /// The picture fetch is started here without being awaited, so the constructor returns
        /// before the image arrives and the picture box can be blank for a moment.
        /// </summary>
        public LoginWithCaptchaControl(ISoltefenAPIService soltefenAPIService, IServiceProvider serviceProvider, IMemoryCache cache, ILogger<LogInWithAccountControl> logger,IUpgradeAppService upgradeAppService)
        {
            InitializeComponent();
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            _cache = cache;
            _logger = logger;
            _upgradeAppService = upgradeAppService;
            InitImgVerifyCode();
            Dock = System.Windows.Forms.DockStyle.Fill;
            label3.BackColor = label1.BackColor = Color.FromArgb(255, 255, 255);
            this.avatar1.BorderWidth = 2;
            this.label3.ForeColor = this.button1.ForeColor = Color.FromArgb(22, 119, 255);
        }
        private async void InitImgVerifyCode()
        {
            // Every refresh makes a new key, so an answer typed for an earlier picture no longer
            // matches. The key is kept with the picture it belongs to.
            var code = Guid.NewGuid().ToString();
            ImageVerifyCodeRequest imageVerifyCodeRequest = new ImageVerifyCodeRequest();
            imageVerifyCodeRequest.ImageVerifyCode = code;
            var result =  await _soltefenAPIService.GetImageVerifyCode(imageVerifyCodeRequest);
            // On a null or failed result the previous picture and its key stay in place.
            if (result!=null && result.Success)
            {               
                ImgVerifyKey = code;
                avatar1.Image = ImageHelper.Base64ToImage(result.Data);
            }
        }

        /// <summary>
        /// Leaves the login host for registration: the form five Parent levels up is closed, then
        /// the register dialog is shown modally.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
            ((Form)this.Parent.Parent.Parent.Parent.Parent).Close();
            // The register dialog's result becomes the host's DialogResult, as on the account tab.
            ((Form)this.Parent.Parent.Parent.Parent.Parent).DialogResult = Program.ServiceProvider.GetRequiredService<UserRegisterForm>().ShowDialog();
        }
        /// <summary>
        /// The three checks short-circuit in order (phone, picture answer, SMS code), so a click
        /// shows at most one validation message.
        /// </summary>
        private async void loginbutton_Click(object sender, EventArgs e)
        {
            if (ValidShopAccount() && ValidImgCode() && ValidPhoneCode())
            {
                var phone = phoneinput.Text.Trim();
                var code = phonecodeinput.Text; ;
                LoginByPhoneRequest requestDto = new LoginByPhoneRequest()
                {
                    Phone = phone,
                    VerifyCode = code,//手机验证码
                    Ip = await _soltefenAPIService.GetPublicIPAddressAsync()
                };
                // The current app version from the upgrade service travels with the login request
                // as Version.
                UpgradeDto appDto = await _upgradeAppService.GetToolBoxCode();
                requestDto.Version = appDto.curVer;
                var response = await _soltefenAPIService.LoginByPhoneAsync(requestDto);
                // A null response and a failed one both reach the message box; a null one shows
                // the prefix with an empty reason.
                if (response != null && response.Success)
                {
                    // Without a non-blank token the login still counts as a success and the form
                    // closes with OK, but nothing is cached.
                    if (response.Data != null && !string.IsNullOrWhiteSpace(response.Data.Token))
                    {
                        string cacheKey = string.Format("ToolBox:User:Token");
                        _cache.Set<string>(cacheKey, response.Data.Token);
                    }
                    // Asks the recharge page from the container to reload coupons now that a user
                    // is logged in; GetRequiredService throws rather than returning null when the
                    // type is not registered.
                    var rechargePage = _serviceProvider.GetRequiredService<RechargeControl>();
                    if (rechargePage != null)
                    {
                        rechargePage.LoadCoupon();
                    }
                    ((Form)this.Parent.Parent.Parent.Parent.Parent).DialogResult = DialogResult.OK;
                    ((Form)this.Parent.Parent.Parent.Parent.Parent).Close();

                }
                else
                {
                    var errorMsg = "";
                    if (response != null)
                    {
                        errorMsg = response.ErrorMessage;
                    }
                    MessageBox.Show("登录失败:" + errorMsg, "提示");
                }
            }
        }

        /// <summary>
        /// Checks the trimmed phone against a pattern of 1, then a digit from 3 to 9, then nine
        /// more digits, 11 in all. For example, 13812345678 passes, 12812345678 fails on the second
        /// digit, and a 10-digit number fails on length.
        /// </summary>
        private bool ValidShopAccount()
        {
            var phone = phoneinput.Text.Trim();
            if (string.IsNullOrWhiteSpace(phone))
            {
                MessageBox.Show("请输入手机号");
                return false;
            }
            var mobileRegex = @"^1[3-9]\d{9}$";
            if (!Regex.IsMatch(phoneinput.Text.Trim(), mobileRegex))
            {
                MessageBox.Show("手机号码格式错误");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The picture answer must be exactly four digits and is not trimmed here, so a trailing
        /// space fails the pattern even though the send-code request trims it.
        /// </summary>
        private bool ValidImgCode()
        {
            string imgCodePattern = @"^\d{4}$";

            if (string.IsNullOrWhiteSpace(imgcodeinput.Text))
            {
                MessageBox.Show("图形验证码不能为空");
                return false;
            }
            if (!Regex.IsMatch(imgcodeinput.Text, imgCodePattern))
            {
                MessageBox.Show("图形验证码格式错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The SMS code must be exactly four digits with no surrounding spaces, and the login sends
        /// it as typed.
        /// </summary>
        private bool ValidPhoneCode()
        {
            string phoneCodePattern = @"^\d{4}$";

            if (string.IsNullOrWhiteSpace(phonecodeinput.Text))
            {
                MessageBox.Show("手机验证码不能为空");
                return false;
            }
            if (!Regex.IsMatch(phonecodeinput.Text, phoneCodePattern))
            {
                MessageBox.Show("手机验证码格式错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends an SMS code only after the phone and picture checks pass, pairing the typed answer
        /// with the current ImgVerifyKey.
        /// </summary>
        private async void button1_Click(object sender, EventArgs e)
        {
            if (ValidShopAccount() && ValidImgCode())
            {
                var phone = phoneinput.Text.Trim();
                var code = imgcodeinput.Text.Trim();
                // GetHashCode turns SmsLogin into the integer that is sent as the code type.
                var verificationCodeType = VerificationCodeTypeEnum.SmsLogin.GetHashCode();
                SendPhoneVerifyCodeRequest sendPhoneVerifyCodeRequest = new SendPhoneVerifyCodeRequest()
                {
                    Phone = phone,
                    ImgVerifyKey = ImgVerifyKey,
                    ImgVerifyCode = code,
                    VerificationCodeType = verificationCodeType
                };
                var result = await _soltefenAPIService.SendPhoneVerifyCodeAsync(sendPhoneVerifyCodeRequest);
                if (result != null && result.Success)
                {
                    // The button is disabled only on success, so a failed send can be retried at
                    // once.
                    button1.Enabled = false;
                   
                    // 启动倒计时
                    int countdown = 60;
                    // Trace: the first pass shows 59s, and after each one-second wait the queued
                    // update repeats the current count. When the pass that writes 0s finishes its
                    // wait, the queued update sees zero, restores the label and re-enables the
                    // button, and the loop ends. Because the awaits resume on the UI thread, the
                    // form stays responsive throughout.
                    while (countdown > 0)
                    {
                        button1.Text = $"{--countdown}s后重试";
                        await Task.Delay(1000); // 每秒减少一次
                        // Updates are queued only while the button still has a window handle; if
                        // it has none, that pass's update, including the final reset, is skipped.
                        if (button1.IsHandleCreated) // 确保控件仍然有效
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
                    // A server message replaces the generic text when one is present; a null
                    // result shows the generic text.
                    var errorMsg = "发送验证码失败,请稍后重试";
                    if (result != null && !string.IsNullOrWhiteSpace(result.ErrorMessage))
                    {
                        errorMsg = result.ErrorMessage;
                    }
                    MessageBox.Show(errorMsg);
                }
            };


        }

        /// <summary>
        /// Clicking the picture replaces it through the same fetch the constructor uses.
        /// </summary>
        private void avatar1_Click(object sender, EventArgs e)
        {
            InitImgVerifyCode();
        }
    }
}
