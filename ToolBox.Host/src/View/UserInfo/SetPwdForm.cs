/*
 * Modal window for setting a new password: both inputs are validated, then the trimmed password is
 * passed through Base64.ToBase64 and sent as an UpdateUserInfoRequest. On a successful response it
 * shows a message, sets DialogResult to OK and closes, which PersonalDataControl treats as the cue
 * to sign the user out. The cancel button and the corner picture both close the form without
 * setting a result.
 */
using AntdUI;
using ToolBox.Common;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;

namespace ToolBox.Host.View.UserInfo
{
    public partial class SetPwdForm : Window
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        private readonly IUserInfoService _userInfoService;
        public SetPwdForm(ISoltefenAPIService soltefenAPIService, IServiceProvider serviceProvider, IUserInfoService userInfoService)
        {
            InitializeComponent();
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            _userInfoService = userInfoService;
            label1.BackColor = pictureBox1.BackColor = Color.White;
            StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private async void button2_Click(object sender, EventArgs e)
        {
            // ValidPassword runs first and short-circuits, so at most one message box appears per
            // click.
            if (ValidPassword() && ValidConfirmPwd())
            {
                // Validation checks the untrimmed text while the request carries the trimmed text,
                // and only Password is set on the request.
                var request = new UpdateUserInfoRequest()
                {
                    Password = Base64.ToBase64(pwdinput.Text.Trim()),
                };
                var response = await _soltefenAPIService.UpdateUserInfo(request);
                if (response != null && response.Success)
                {
                    MessageBox.Show("修改成功");
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // A null response gives an empty reason after the failure prefix, and the
                    // window stays open so the user can retry.
                    string msg = "";
                    if (response != null)
                    {
                        msg = response.ErrorMessage;
                    }
                    MessageBox.Show("修改失败:" + msg, "提示");
                }
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool ValidPassword()
        {
            if (string.IsNullOrWhiteSpace(pwdinput.Text))
            {
                MessageBox.Show("请输入密码");
                return false;
            }
            // The accepted length is 1 to 16 characters, which matches the MaxLength of 16 set on
            // both inputs in the designer.
            if (pwdinput.Text.Length < 1 || pwdinput.Text.Length > 16)
            {
                MessageBox.Show("至少1至16个字符");
                return false;
            }
            return true;
        }

        private bool ValidConfirmPwd()
        {
            if (string.IsNullOrWhiteSpace(repwdinput.Text))
            {
                MessageBox.Show("请输入确认密码");
                return false;
            }
            // The raw text is compared exactly, so differing spaces count as a mismatch.
            if (pwdinput.Text != repwdinput.Text)
            {
                MessageBox.Show("密码和确认密码输入不一致");
                return false;
            }
            return true;
        }
    }
}
