using System.Reflection;
using System.Windows.Forms;
using ApiServer;
using Microsoft.Extensions.Caching.Memory;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Host;
using ToolBox.Host.View.UserInfo;
using Xunit;

namespace ToolBox.Tests;

/// <summary>
/// The account jobs from the main window against the stand-in account service. The forms open
/// modally as in the program; <see cref="Screens"/> answers them.
/// </summary>
public sealed class AccountTests : IDisposable
{
    private static readonly string DataFile = Path.Combine(AppContext.BaseDirectory, "data.bin");

    public AccountTests() => File.Delete(DataFile);

    public void Dispose() => File.Delete(DataFile);

    [Fact]
    public void Logs_in_with_phone_and_password_and_the_next_start_logs_in_from_data_bin()
    {
        using var server = Server(("13800000001", "pwd1", "张三"));
        using (var app = App(server))
        using (var screens = new Screens())
        {
            var main = Main(app);
            screens.When<UserLoginForm>(form =>
            {
                LogIn(form, "13800000001", "wrong");
                Until(() => screens.Messages.Count > 0);
                ((CheckBox)Find(form, "AutoLoginBtn")).Checked = true;
                LogIn(form, "13800000001", "pwd1");
            });
            Click(main, "nicklabel");
            Shows(main, "nicklabel", "张三");
            Assert.Equal(new[] { "登录失败:账号或密码错误" }, screens.Messages);
            main.Dispose();
        }
        Until(() => File.Exists(DataFile));
        var saved = File.ReadAllText(DataFile);
        Assert.Contains("\"AutoLogin\": true", saved);
        Assert.DoesNotContain("pwd1", saved);
        using (var app = App(server))
        using (var screens = new Screens())
        {
            var main = Main(app);
            Shows(main, "nicklabel", "张三");
            Assert.Empty(screens.Messages);
            main.Dispose();
        }
    }

    [Fact]
    public void Logs_in_with_phone_and_sms_code()
    {
        using var server = Server(("13800000002", "pwd2", "李四"));
        using var app = App(server);
        using var screens = new Screens();
        var main = Main(app);
        var captchaShown = false;
        screens.When<UserLoginForm>(form =>
        {
            ((AntdUI.Tabs)Find(form, "tabs")).SelectedIndex = 1;
            var captcha = Find(form, "LoginWithCaptchaControl");
            Fill(captcha, ("phoneinput", "13800000002"));
            captchaShown = SmsCode(captcha, server, "13800000002", 2, "button1");
            Click(captcha, "loginbutton");
        });
        Click(main, "nicklabel");
        Shows(main, "nicklabel", "李四");
        Assert.True(captchaShown);
        Assert.Empty(screens.Messages);
        main.Dispose();
    }

    [Fact]
    public void Registers_from_the_login_form_then_logs_in_with_the_new_account()
    {
        using var server = Server();
        using var app = App(server);
        using var screens = new Screens();
        var main = Main(app);
        screens.When<UserLoginForm>(form =>
        {
            ((AntdUI.Tabs)Find(form, "tabs")).SelectedIndex = 1;
            Click(Find(form, "LoginWithCaptchaControl"), "label3");
        });
        screens.When<UserRegisterForm>(form =>
        {
            Fill(form, ("phoneinput", "13900000003"));
            SmsCode(form, server, "13900000003", 1, "button1");
            Fill(form, ("pwdinput", "new3"), ("repwdinput", "new3"));
            Click(form, "registerbutton");
        });
        Click(main, "nicklabel");
        var nickName = server.Store.State.Accounts.SingleOrDefault(a => a.Phone == "13900000003")?.NickName;
        Shows(main, "nicklabel", nickName);
        Choose(main, 2);
        screens.When<UserLoginForm>(form => LogIn(form, "13900000003", "new3"));
        Click(main, "nicklabel");
        Shows(main, "nicklabel", nickName);
        Assert.Empty(screens.Messages);
        main.Dispose();
    }

    [Fact]
    public void Resets_the_password_then_logs_in_with_the_new_one()
    {
        using var server = Server(("13800000004", "old4", "王五"));
        using var app = App(server);
        using var screens = new Screens();
        var main = Main(app);
        screens.When<UserLoginForm>(form => Click(form, "lnkFindPwd"));
        screens.When<UserRegisterForm>(form =>
        {
            Fill(form, ("phoneinput", "13800000004"));
            SmsCode(form, server, "13800000004", 3, "button1");
            Fill(form, ("pwdinput", "new4"), ("repwdinput", "new4"));
            Click(form, "registerbutton");
        });
        Click(main, "nicklabel");
        screens.When<UserLoginForm>(form => LogIn(form, "13800000004", "new4"));
        Click(main, "nicklabel");
        Shows(main, "nicklabel", "王五");
        Assert.Empty(screens.Messages);
        main.Dispose();
    }

    [Fact]
    public void User_center_shows_the_account_and_changes_nickname_password_and_phone()
    {
        using var server = Server(("13800000005", "pwd5", "赵六"));
        using var app = App(server);
        using var screens = new Screens();
        var main = Main(app);
        screens.When<UserLoginForm>(form => LogIn(form, "13800000005", "pwd5"));
        Click(main, "userpictureBox");
        Shows(main, "phonelabel", "13800000005");
        Assert.Equal("赵六", Find(main, "usernamelabel").Text);

        screens.When<SetUserNameForm>(form =>
        {
            Until(() => Find(form, "nickinput").Text == "赵六");
            Fill(form, ("nickinput", "小赵"));
            Click(form, "Savebutton");
        });
        Click(main, "updateusernamebutton");
        Shows(main, "nicklabel", "小赵");
        Assert.Equal("小赵", Find(main, "usernamelabel").Text);

        screens.When<SetPwdForm>(form =>
        {
            Fill(form, ("pwdinput", "pwd55"), ("repwdinput", "pwd55"));
            Click(form, "button2");
        });
        screens.When<UserLoginForm>(form => LogIn(form, "13800000005", "pwd55"));
        Click(main, "updatepwdbutton");
        Shows(main, "nicklabel", "小赵");

        screens.When<UpdatePhoneNumberForm>(form =>
        {
            Fill(form, ("oldphoneinput", "13800000005"), ("phoneinput", "13700000005"));
            SmsCode(form, server, "13700000005", 4, "button3");
            Click(form, "button2");
        });
        screens.When<UserLoginForm>(form => LogIn(form, "13700000005", "pwd55"));
        Click(main, "updatephonebutton");
        Shows(main, "phonelabel", "13700000005");
        Assert.Equal(new[] { "修改成功", "修改成功", "修改成功" }, screens.Messages);
        main.Dispose();
    }

    [Fact]
    public void Switches_account_and_logs_out_from_the_dropdown_and_the_user_center_follows()
    {
        using var server = Server(("13800000006", "pwd6", "甲"), ("13800000007", "pwd7", "乙"));
        using var app = App(server);
        using var screens = new Screens();
        var main = Main(app);
        screens.When<UserLoginForm>(form => LogIn(form, "13800000006", "pwd6"));
        Click(main, "userpictureBox");
        Shows(main, "phonelabel", "13800000006");
        Shows(main, "nicklabel", "甲");
        Assert.True(Find(main, "dropdown").Visible);
        screens.When<UserLoginForm>(form => LogIn(form, "13800000007", "pwd7"));
        Choose(main, 1);
        Shows(main, "nicklabel", "乙");
        Click(main, "userpictureBox");
        Shows(main, "phonelabel", "13800000007");
        Choose(main, 2);
        Assert.Equal("请登录", Find(main, "nicklabel").Text);
        Assert.False(Find(main, "dropdown").Visible);
        Assert.False(app.Get<IMemoryCache>().TryGetValue("ToolBox:User:Token", out _));
        main.Dispose();
    }

    /// <summary>
    /// The checks before a request (bad phone format, empty field), the server's refusal of a wrong
    /// SMS code, and the licence check without a token (asks to sign in).
    /// </summary>
    [Fact]
    public void Login_refuses_a_bad_phone_an_empty_field_a_wrong_sms_code_and_no_token_has_no_permission()
    {
        using var server = Server(("13800000008", "pwd8", "丙"));
        using var app = App(server);
        using var screens = new Screens();
        var main = Main(app);
        screens.When<UserLoginForm>(form =>
        {
            LogIn(form, "12800000008", "pwd8");
            LogIn(form, "13800000008", "");
            ((AntdUI.Tabs)Find(form, "tabs")).SelectedIndex = 1;
            var captcha = Find(form, "LoginWithCaptchaControl");
            Fill(captcha, ("phoneinput", "13800000008"));
            Click(captcha, "button1");
            SmsCode(captcha, server, "13800000008", 2, "button1");
            Fill(captcha, ("phonecodeinput", ((int.Parse(server.SmsCode("13800000008", 2)) + 1) % 10000).ToString("D4")));
            Click(captcha, "loginbutton");
            Until(() => screens.Messages.Count == 4);
            form.Close();
        });
        Click(main, "nicklabel");
        Assert.Equal(new[] { "手机号码格式错误", "请输入密码", "图形验证码不能为空", "登录失败:短信验证码错误或已过期" }, screens.Messages);
        Assert.Equal("请登录", Find(main, "nicklabel").Text);
        var permission = app.Get<IUserInfoService>().GetPermission(new UserOperationRecordRequest { SaleProductType = 1, FunName = "test" });
        Until(() => permission.IsCompleted);
        Assert.Equal(2, permission.Result.ErrorCode);
        main.Dispose();
    }

    /// <summary>The stand-in on a free port, holding the given accounts (phone, password, nickname).</summary>
    private static StandInServer Server(params (string Phone, string Password, string NickName)[] accounts)
    {
        var server = new StandInServer();
        server.Start();
        foreach (var (phone, password, nickName) in accounts)
        {
            server.Store.State.Accounts.Add(new Account { Id = ++server.Store.State.NextId, Phone = phone, Password = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(password)), NickName = nickName });
        }
        return server;
    }

    private static HostApp App(StandInServer server) =>
        new(new() { ["AppConfig:AccountApiUrl"] = server.BaseUrl, ["AppConfig:IpApiUrl"] = server.BaseUrl + "/ip" });

    private static MainForm Main(HostApp app)
    {
        var main = app.Get<MainForm>();
        main.Show();
        HostApp.Pump(300);
        return main;
    }

    private static void Until(Func<bool> done, int seconds = 15)
    {
        for (var end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end;)
        {
            HostApp.Pump(50);
        }
    }

    /// <summary>Waits until the named control shows text, then checks it.</summary>
    private static void Shows(Control root, string name, string text)
    {
        Until(() => Find(root, name).Text == text);
        Assert.Equal(text, Find(root, name).Text);
    }

    private static Control Find(Control root, string name) => root.Controls.Find(name, true).First();

    private static void Fill(Control root, params (string Name, string Text)[] fields)
    {
        foreach (var (name, text) in fields)
        {
            Find(root, name).Text = text;
        }
    }

    /// <summary>Clicks the named control (a button, label or picture) as the mouse does.</summary>
    private static void Click(Control root, string name) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(root, name), new object[] { EventArgs.Empty });

    /// <summary>Chooses the account menu item with this tag (1 switch account, 2 log out).</summary>
    private static void Choose(MainForm main, int tag)
    {
        var item = ((AntdUI.Dropdown)Find(main, "dropdown")).Items.Cast<AntdUI.SelectItem>().Single(i => (int)i.Tag == tag);
        typeof(MainForm).GetMethod("dropdown_SelectedValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(main, new object[] { null, new AntdUI.ObjectNEventArgs(item) });
    }

    private static void LogIn(UserLoginForm form, string phone, string password)
    {
        Fill(form, ("txtUserName", phone), ("txtUserPwd", password));
        Click(form, "loginbutton");
    }

    /// <summary>
    /// Types the image code the form shows, asks for the SMS code with the send button and types the
    /// code sent; returns whether the captcha picture was shown.
    /// </summary>
    private static bool SmsCode(Control form, StandInServer server, string phone, int purpose, string sendButton)
    {
        Until(() => ((AntdUI.Avatar)Find(form, "avatar1")).Image != null);
        Fill(form, ("imgcodeinput", server.ImageCode((string)form.GetType().GetField("ImgVerifyKey").GetValue(form))));
        Click(form, sendButton);
        Until(() => server.SmsCode(phone, purpose) != null);
        Fill(form, ("phonecodeinput", server.SmsCode(phone, purpose)));
        return ((AntdUI.Avatar)Find(form, "avatar1")).Image != null;
    }

    /// <summary>
    /// Answers the dialogs the program opens: message boxes are closed and their texts kept; any
    /// other dialog goes to the next step waiting for its type. Past the time limit every dialog is
    /// closed, so a job that stalls fails instead of blocking.
    /// </summary>
    private sealed class Screens : IDisposable
    {
        private static readonly FieldInfo MessageText = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm")
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly System.Windows.Forms.Timer _timer = new() { Interval = 100 };
        private readonly Queue<(Type Type, Action<Form> Step)> _steps = new();
        private readonly HashSet<Form> _seen = new();
        private readonly DateTime _deadline = DateTime.Now.AddSeconds(90);

        public Screens()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        public List<string> Messages { get; } = new();

        public void When<T>(Action<T> step) where T : Form => _steps.Enqueue((typeof(T), form => step((T)form)));

        private void Tick(object sender, EventArgs e)
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                if (form.GetType() == MessageText.DeclaringType)
                {
                    if (_seen.Add(form))
                    {
                        Messages.Add((string)MessageText.GetValue(form));
                        form.Close();
                    }
                }
                else if (DateTime.Now > _deadline)
                {
                    Messages.Add("left open: " + form.GetType().Name);
                    form.Close();
                }
                else if (_steps.Count > 0 && _steps.Peek().Type == form.GetType() && _seen.Add(form))
                {
                    // Run outside the tick: the timer does not tick again until its handler returns.
                    var step = _steps.Dequeue().Step;
                    form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            step(form);
                        }
                        catch (Exception ex)
                        {
                            Messages.Add(ex.ToString());
                        }
                    }));
                }
            }
        }

        public void Dispose() => _timer.Dispose();
    }
}
