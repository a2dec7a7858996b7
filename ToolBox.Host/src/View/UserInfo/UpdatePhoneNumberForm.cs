/*
 * Changes the account's bound phone number in two steps. The form first loads an image captcha
 * tied to a GUID key. Sending an SMS code to the new number needs that key plus the typed image
 * code. The final submit sends the old number, the new number and the SMS code. ImgVerifyKey is
 * the state shared between the captcha loader and the send handler, so a code sent always pairs
 * with the last image that loaded successfully.
 */
using AntdUI;
using System.Text.RegularExpressions;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;

namespace ToolBox.Host.View.UserInfo
{
    public partial class UpdatePhoneNumberForm : Window
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        private readonly IUserInfoService _userInfoService;
        private readonly Microsoft.Extensions.Caching.Memory.IMemoryCache _cache;

        /// <summary>
        /// Stays empty until the first captcha request succeeds, and is then overwritten by each
        /// later successful refresh.
        /// </summary>
        public string ImgVerifyKey = "";//图片验证KEY      

        public UpdatePhoneNumberForm(ISoltefenAPIService soltefenAPIService, IServiceProvider serviceProvider, IUserInfoService userInfoService, Microsoft.Extensions.Caching.Memory.IMemoryCache cache)
        {
            InitializeComponent();
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            _userInfoService = userInfoService;
            _cache = cache;
            // Started without awaiting, so the form can show before the captcha image arrives;
            // until then avatar1 has no image.
            InitImgVerifyCode();
            label1.BackColor = pictureBox1.BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }

        #region 初始化图形验证码
        /// <summary>
        /// Each call makes a new GUID key, so clicking the image replaces the previous key. The key
        /// is stored with the image it belongs to. If the request fails, the old image and its key
        /// stay.
        /// </summary>
        private async void InitImgVerifyCode()
        {
            // The new key is sent as the request's ImageVerifyCode field and is kept only if the
            // server answers with an image.
            string key = Guid.NewGuid().ToString();
            var request = new ImageVerifyCodeRequest();
            request.ImageVerifyCode = key;
            var result = await _soltefenAPIService.GetImageVerifyCode(request);
            if (result != null && result.Success)
            {
                ImgVerifyKey = key;
                avatar1.Image = ImageHelper.Base64ToImage(result.Data);
            }
        }
        #endregion

        #region 校验
        //登录账号验证
        private bool ValidShopAccount()
        {
            if (string.IsNullOrWhiteSpace(phoneinput.Text.Trim()))
            {
                MessageBox.Show("请输入新手机号"); return false;
            }
            // Requires exactly 11 digits: a 1, then a digit from 3 to 9, then nine more. A
            // 10-digit entry fails, as does one whose second digit is 2.
            var pattern = @"^1[3-9]\d{9}$";
            if (!Regex.IsMatch(phoneinput.Text.Trim(), pattern))
            {
                MessageBox.Show("新手机号码格式错误"); return false;
            }
            return true;

        }

        //旧手机号验证校验
        private bool ValidOldShopAccount()
        {
            if (string.IsNullOrWhiteSpace(oldphoneinput.Text.Trim()))
            {
                MessageBox.Show("请输入旧手机号"); return false;
            }
            var pattern = @"^1[3-9]\d{9}$";
            if (!Regex.IsMatch(oldphoneinput.Text.Trim(), pattern))
            {
                MessageBox.Show("旧手机号码格式错误"); return false;
            }
            return true;

        }

        //图形验证码验证
        private bool ValidImgCode()
        {
            if (string.IsNullOrWhiteSpace(imgcodeinput.Text))
            {
                MessageBox.Show("图形验证码不能为空");
                return false;
            }
            // Exactly four digits with no trimming, so " 1234" or "12345" fails even though the
            // input itself accepts up to 6 characters.
            var pattern = @"^\d{4}$";
            if (!Regex.IsMatch(imgcodeinput.Text, pattern))
            {
                MessageBox.Show("图形验证码格式错误");
                return false;
            }
            return true;
        }

        //手机验证码验证
        private bool ValidPhoneCode()
        {
            if (string.IsNullOrWhiteSpace(phonecodeinput.Text))
            {
                MessageBox.Show("手机验证码不能为空");
                return false;
            }
            // Same four-digit rule as the image code, checked on the untrimmed text, although the
            // request later trims it.
            var pattern = @"^\d{4}$";
            if (!Regex.IsMatch(phonecodeinput.Text, pattern))
            {
                MessageBox.Show("手机验证码格式错误");
                return false;
            }
            return true;
        }


        #endregion
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //修改
        private async void button2_Click(object sender, EventArgs e)
        {
            // Checks short-circuit in order: old number, new number, then SMS code. The first
            // failure shows its own message and stops the rest; the image code is not checked
            // here.
            if (ValidOldShopAccount() && ValidShopAccount() && ValidPhoneCode())
            {
                var result = await _soltefenAPIService.ResetPhoneAsync(new LoginByPhoneRequest()
                {
                    OldPhone = oldphoneinput.Text.Trim(),
                    Phone = phoneinput.Text.Trim(),
                    VerifyCode = phonecodeinput.Text.Trim(),
                });
                if (result != null && result.Success)
                {
                    MessageBox.Show("修改成功");
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    string msg = "";
                    if (result != null)
                    {
                        msg = result.ErrorMessage;
                    }
                    MessageBox.Show("修改失败:" + msg, "提示");
                }
            }
        }

        //刷新图形验证码
        private void avatar1_Click(object sender, EventArgs e)
        {
            InitImgVerifyCode();
        }

        //发送验证码到手机
        private async void button3_Click(object sender, EventArgs e)
        {
            // Sends whatever key InitImgVerifyCode last stored, paired with the code typed for
            // that image.
            if (ValidShopAccount() && ValidImgCode())
            {
                var result = await _soltefenAPIService.SendPhoneVerifyCodeAsync(new SendPhoneVerifyCodeRequest()
                {
                    Phone = phoneinput.Text.Trim(),
                    ImgVerifyKey = ImgVerifyKey,
                    ImgVerifyCode = imgcodeinput.Text,
                    VerificationCodeType = (int)VerificationCodeTypeEnum.SmsPhone,
                });
                if (result != null && result.Success)
                {
                    // The button stays disabled through 60 passes of roughly one second each. The
                    // first pass shows "59s", and the last pass sets the count to 0.
                    button3.Enabled = false;
                    int countdown = 60;
                    while (countdown > 0)
                    {
                        countdown--;
                        button3.Text = $"{countdown}s后重试";
                        await Task.Delay(1000);

                        if (button3.IsHandleCreated)
                        {
                            // The lambda captures the variable countdown rather than its value, so
                            // it shows whatever the loop holds when it runs. The button is
                            // re-enabled and relabelled when a callback sees 0. If the handle no
                            // longer exists, the update is skipped but the loop keeps counting.
                            button3.BeginInvoke(new Action(() =>
                            {
                                button3.Text = $"{countdown}s后重试";
                                if (countdown == 0)
                                {
                                    button3.Text = "发送验证码";
                                    button3.Enabled = true;
                                }
                            }));
                        }
                    }
                }
                else
                {
                    // The generic text is replaced only when the API returns a non-blank
                    // ErrorMessage.
                    string msg = "发送验证码失败,请稍后重试";
                    if (result != null && !string.IsNullOrWhiteSpace(result.ErrorMessage))
                    {
                        msg = result.ErrorMessage;
                    }
                    MessageBox.Show(msg);
                }
            }
        }
    }
}
