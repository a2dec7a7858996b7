/*
 * Lets the user change their nickname. On open it loads the current user info and prefills the
 * input. On save it validates the trimmed text, sends it to the API, and on success removes a
 * cached entry and closes with DialogResult.OK. Cancel and the close image both just close the
 * form.
 */
using AntdUI;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;

namespace ToolBox.Host.View.UserInfo
{
    public partial class SetUserNameForm : Window
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IServiceProvider _serviceProvider;
        private readonly IUserInfoService _userInfoService;
        private readonly Microsoft.Extensions.Caching.Memory.IMemoryCache _cache;
        public SetUserNameForm(ISoltefenAPIService soltefenAPIService, IServiceProvider serviceProvider, IUserInfoService userInfoService, Microsoft.Extensions.Caching.Memory.IMemoryCache cache)
        {
            InitializeComponent();
            _soltefenAPIService = soltefenAPIService;
            _serviceProvider = serviceProvider;
            _userInfoService = userInfoService;
            _cache = cache;
            label1.BackColor = pictureBox1.BackColor = Color.White;
            StartPosition = FormStartPosition.CenterParent;
            pictureBox1.Cursor = Cursors.Hand;
            // Init is async void and not awaited, so the constructor returns before the nickname
            // arrives; if GetUserInfoAsync yields null the input is left empty.
            Init();
        }

        //初始化获取信息
        private async void Init()
        {
            var userInfo = await _userInfoService.GetUserInfoAsync();
            if (userInfo != null)
            {
                nickinput.Text = userInfo.NickName;
            }
        }

        #region 校验
        //用户名验证
        private bool ValidUserName()
        {
            // Whitespace-only input such as "   " counts as empty and is rejected before any
            // request is made.
            if (string.IsNullOrWhiteSpace(nickinput.Text.Trim()))
            {
                MessageBox.Show("请输入用户名"); return false;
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

        //保存
        private async void Savebutton_Click(object sender, EventArgs e)
        {
            if (ValidUserName())
            {
                // The sent name is trimmed, so " abc " is saved as "abc"; the designer caps the
                // input at 16 characters.
                var result = await _soltefenAPIService.UpdateUserInfo(new UpdateUserInfoRequest()
                {
                    NickName = nickinput.Text.Trim(),
                });
                if (result != null && result.Success)
                {
                    string key = $"ToolBox:User:Info";
                    // The cache entry under this key is removed only after a successful update; a
                    // failed or null result leaves it untouched.
                    _cache.Remove(key);

                    MessageBox.Show("修改成功");
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // A null result shows the failure message with nothing after the colon;
                    // otherwise the API's ErrorMessage is appended.
                    string msg = "";
                    if (result != null)
                    {
                        msg = result.ErrorMessage;
                    }
                    MessageBox.Show("修改失败:" + msg, "提示");
                }
            }
        }

    }
}
