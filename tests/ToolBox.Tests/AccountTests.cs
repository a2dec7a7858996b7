/*
 * Drives the main window's account flows end to end. Each test starts a StandInServer holding
 * accounts and builds a HostApp against it. It then registers handlers on app.Dialogs for the
 * forms it expects and clicks the main window's controls. The handlers fill inputs by control name
 * and press buttons. The tests wait on the labels the main window updates, then compare
 * app.Dialogs.Seen, the ordered record of forms and message texts shown, with the expected
 * sequence. Image and SMS codes are read back from the server, so the SMS flows need no phone.
 */
using System.Reflection;
using System.Windows.Forms;
using ApiServer;
using Microsoft.Extensions.Caching.Memory;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Host;
using ToolBox.Host.View.UserInfo;
using Xunit;
using static ToolBox.Tests.HostApp;

namespace ToolBox.Tests;

/// <summary>
/// The account jobs from the main window against the stand-in account service. The forms open
/// modally as in the program; the app's <see cref="Dialogs"/> answers them.
/// </summary>
public sealed class AccountTests : IDisposable
{
    /// <summary>
    /// The account file the host saves next to the test binaries; when it holds an auto-login
    /// account, the next start signs in by itself.
    /// </summary>
    private static readonly string DataFile = Path.Combine(AppContext.BaseDirectory, "data.bin");

    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor and Dispose clear the file
    /// around every test. No test then starts already logged in from another test's saved account.
    /// </summary>
    public AccountTests() => File.Delete(DataFile);

    public void Dispose() => File.Delete(DataFile);

    [Fact]
    public void Logs_in_with_phone_and_password_and_the_next_start_logs_in_from_data_bin()
    {
        using var server = Server(("13800000001", "pwd1", "张三"));
        using (var app = new HostApp(server))
        {
            var main = Main(app);
            // The handler fails once, then waits until the form and its error message are both
            // recorded (two entries in Seen). Only then does it tick auto-login and sign in, so
            // the saved flag comes from the successful attempt.
            app.Dialogs.On<UserLoginForm>(form =>
            {
                LogIn(form, "13800000001", "wrong");
                Until(() => app.Dialogs.Seen.Count == 2);
                ((CheckBox)Find(form, "AutoLoginBtn")).Checked = true;
                LogIn(form, "13800000001", "pwd1");
            });
            // While nobody is logged in, clicking the nickname label opens the login form answered
            // above.
            Click(main, "nicklabel");
            Shows(main, "nicklabel", "张三");
            Assert.Equal(new[] { nameof(UserLoginForm), "登录失败:账号或密码错误" }, app.Dialogs.Seen);
        }
        // The login form saves the account after it closes; the file is held while it is written.
        var saved = "";
        // Polls until the file holds the phone. A read while the file is still being written
        // throws IOException, which is swallowed so the next poll retries.
        Until(() =>
        {
            try
            {
                saved = File.ReadAllText(DataFile);
            }
            catch (IOException)
            {
            }
            return saved.Contains("13800000001");
        });
        // The saved text has auto-login set and does not hold the password as it was typed.
        Assert.Contains("\"AutoLogin\": true", saved);
        Assert.DoesNotContain("pwd1", saved);
        // A second app on the same server and the same saved file stands for the next program
        // start.
        using (var app = new HostApp(server))
        {
            // The start opens the login form, which signs in by itself (and may close before it is seen).
            app.Dialogs.On<UserLoginForm>(form => { });
            var main = Main(app);
            Shows(main, "nicklabel", "张三");
            Assert.All(app.Dialogs.Seen, seen => Assert.Equal(nameof(UserLoginForm), seen));
        }
    }

    [Fact]
    public void Logs_in_with_phone_and_sms_code()
    {
        using var server = Server(("13800000002", "pwd2", "李四"));
        using var app = new HostApp(server);
        var main = Main(app);
        // Tab index 1 holds the SMS login control. The tests pair purpose numbers with flows: 1
        // register, 2 SMS login, 3 password reset, 4 new phone.
        app.Dialogs.On<UserLoginForm>(form =>
        {
            ((AntdUI.Tabs)Find(form, "tabs")).SelectedIndex = 1;
            var captcha = Find(form, "LoginWithCaptchaControl");
            Fill(captcha, ("phoneinput", "13800000002"));
            SmsCode(captcha, server, "13800000002", 2, "button1");
            Click(captcha, "loginbutton");
        });
        Click(main, "nicklabel");
        Shows(main, "nicklabel", "李四");
        Assert.Equal(new[] { nameof(UserLoginForm) }, app.Dialogs.Seen);
    }

    [Fact]
    public void Registers_from_the_login_form_then_logs_in_with_the_new_account()
    {
        using var server = Server();
        using var app = new HostApp(server);
        var main = Main(app);
        app.Dialogs.On<UserLoginForm>(form =>
        {
            ((AntdUI.Tabs)Find(form, "tabs")).SelectedIndex = 1;
            // label3 on the SMS login control opens the register form answered next.
            Click(Find(form, "LoginWithCaptchaControl"), "label3");
        });
        app.Dialogs.On<UserRegisterForm>(form =>
        {
            Fill(form, ("phoneinput", "13900000003"));
            SmsCode(form, server, "13900000003", 1, "button1");
            Fill(form, ("pwdinput", "new3"), ("repwdinput", "new3"));
            Click(form, "registerbutton");
        });
        Click(main, "nicklabel");
        // The test gives no nickname, so the expected label text is whatever the server stored for
        // the new phone.
        var nickName = server.Store.State.Accounts.SingleOrDefault(a => a.Phone == "13900000003")?.NickName;
        Shows(main, "nicklabel", nickName);
        // Logging out (tag 2) makes the next click open the login form again, so the new account's
        // password is tried on a fresh login.
        Choose(main, 2);
        app.Dialogs.On<UserLoginForm>(form => LogIn(form, "13900000003", "new3"));
        Click(main, "nicklabel");
        Shows(main, "nicklabel", nickName);
        Assert.Equal(new[] { nameof(UserLoginForm), nameof(UserRegisterForm), nameof(UserLoginForm) }, app.Dialogs.Seen);
    }

    [Fact]
    public void Resets_the_password_then_logs_in_with_the_new_one()
    {
        using var server = Server(("13800000004", "old4", "王五"));
        using var app = new HostApp(server);
        var main = Main(app);
        // The find-password link opens the same UserRegisterForm used for registration; here the
        // code is sent under purpose 3 and the form sets the new password.
        app.Dialogs.On<UserLoginForm>(form => Click(form, "lnkFindPwd"));
        app.Dialogs.On<UserRegisterForm>(form =>
        {
            Fill(form, ("phoneinput", "13800000004"));
            SmsCode(form, server, "13800000004", 3, "button1");
            Fill(form, ("pwdinput", "new4"), ("repwdinput", "new4"));
            Click(form, "registerbutton");
        });
        Click(main, "nicklabel");
        app.Dialogs.On<UserLoginForm>(form => LogIn(form, "13800000004", "new4"));
        Click(main, "nicklabel");
        Shows(main, "nicklabel", "王五");
        Assert.Equal(new[] { nameof(UserLoginForm), nameof(UserRegisterForm), nameof(UserLoginForm) }, app.Dialogs.Seen);
    }

    [Fact]
    public void User_center_shows_the_account_and_changes_nickname_password_and_phone()
    {
        using var server = Server(("13800000005", "pwd5", "赵六"));
        using var app = new HostApp(server);
        var main = Main(app);
        app.Dialogs.On<UserLoginForm>(form => LogIn(form, "13800000005", "pwd5"));
        // The avatar opens the user center. Its phone label is waited on before the name label is
        // read.
        Click(main, "userpictureBox");
        Shows(main, "phonelabel", "13800000005");
        Assert.Equal("赵六", Find(main, "usernamelabel").Text);

        app.Dialogs.On<SetUserNameForm>(form =>
        {
            // Waits until the form has loaded the current nickname before replacing it.
            Until(() => Find(form, "nickinput").Text == "赵六");
            Fill(form, ("nickinput", "小赵"));
            Click(form, "Savebutton");
        });
        Click(main, "updateusernamebutton");
        Shows(main, "nicklabel", "小赵");
        Assert.Equal("小赵", Find(main, "usernamelabel").Text);

        // The password change is followed by a login form, as the Seen sequence below records. So
        // the login handler with the new password is registered before the button is clicked.
        app.Dialogs.On<SetPwdForm>(form =>
        {
            Fill(form, ("pwdinput", "pwd55"), ("repwdinput", "pwd55"));
            Click(form, "button2");
        });
        app.Dialogs.On<UserLoginForm>(form => LogIn(form, "13800000005", "pwd55"));
        Click(main, "updatepwdbutton");
        Shows(main, "nicklabel", "小赵");

        // The SMS code goes to the new phone, and the login that follows must use the new number.
        app.Dialogs.On<UpdatePhoneNumberForm>(form =>
        {
            Fill(form, ("oldphoneinput", "13800000005"), ("phoneinput", "13700000005"));
            SmsCode(form, server, "13700000005", 4, "button3");
            Click(form, "button2");
        });
        app.Dialogs.On<UserLoginForm>(form => LogIn(form, "13700000005", "pwd55"));
        Click(main, "updatephonebutton");
        Shows(main, "phonelabel", "13700000005");
        // Each change shows its own success message before the next form opens.
        Assert.Equal(new[] { nameof(UserLoginForm), nameof(SetUserNameForm), "修改成功", nameof(SetPwdForm), "修改成功", nameof(UserLoginForm),
            nameof(UpdatePhoneNumberForm), "修改成功", nameof(UserLoginForm) }, app.Dialogs.Seen);
    }

    [Fact]
    public void Switches_account_and_logs_out_from_the_dropdown_and_the_user_center_follows()
    {
        using var server = Server(("13800000006", "pwd6", "甲"), ("13800000007", "pwd7", "乙"));
        using var app = new HostApp(server);
        var main = Main(app);
        app.Dialogs.On<UserLoginForm>(form => LogIn(form, "13800000006", "pwd6"));
        Click(main, "userpictureBox");
        Shows(main, "phonelabel", "13800000006");
        Shows(main, "nicklabel", "甲");
        // The account dropdown is visible while logged in; it is checked again after logout.
        Assert.True(Find(main, "dropdown").Visible);
        app.Dialogs.On<UserLoginForm>(form => LogIn(form, "13800000007", "pwd7"));
        // Tag 1 switches account by opening the login form, answered here with the second account.
        Choose(main, 1);
        Shows(main, "nicklabel", "乙");
        Click(main, "userpictureBox");
        Shows(main, "phonelabel", "13800000007");
        // Tag 2 logs out: the label returns to the login prompt, the dropdown hides and the token
        // key is gone from the memory cache.
        Choose(main, 2);
        Assert.Equal("请登录", Find(main, "nicklabel").Text);
        Assert.False(Find(main, "dropdown").Visible);
        Assert.False(app.Get<IMemoryCache>().TryGetValue("ToolBox:User:Token", out _));
    }

    /// <summary>
    /// The checks before a request (bad phone format, empty field), the server's refusal of a wrong
    /// SMS code, and the licence check without a token (asks to sign in).
    /// </summary>
    [Fact]
    public void Login_refuses_a_bad_phone_an_empty_field_a_wrong_sms_code_and_no_token_has_no_permission()
    {
        using var server = Server(("13800000008", "pwd8", "丙"));
        using var app = new HostApp(server);
        var main = Main(app);
        app.Dialogs.On<UserLoginForm>(form =>
        {
            // First a phone with a bad prefix, then an empty password: two refusals recorded as
            // messages.
            LogIn(form, "12800000008", "pwd8");
            LogIn(form, "13800000008", "");
            ((AntdUI.Tabs)Find(form, "tabs")).SelectedIndex = 1;
            var captcha = Find(form, "LoginWithCaptchaControl");
            Fill(captcha, ("phoneinput", "13800000008"));
            // Asking for the SMS code with the image code still empty is refused, the third
            // message.
            Click(captcha, "button1");
            SmsCode(captcha, server, "13800000008", 2, "button1");
            // Replaces the real code with one that always differs but keeps four digits: adding
            // one and taking the remainder of 10000 turns 1234 into 1235 and 9999 into 0000.
            Fill(captcha, ("phonecodeinput", ((int.Parse(server.SmsCode("13800000008", 2)) + 1) % 10000).ToString("D4")));
            Click(captcha, "loginbutton");
            // Login never succeeds here, so the handler waits for the fifth entry and closes the
            // form itself, letting the click on the main window return.
            Until(() => app.Dialogs.Seen.Count == 5);
            form.Close();
        });
        Click(main, "nicklabel");
        Assert.Equal(new[] { nameof(UserLoginForm), "手机号码格式错误", "请输入密码", "图形验证码不能为空", "登录失败:短信验证码错误或已过期" }, app.Dialogs.Seen);
        Assert.Equal("请登录", Find(main, "nicklabel").Text);
        // With no token in the cache, the permission call answers ErrorCode 2.
        var permission = Wait(app.Get<IUserInfoService>().GetPermission(new UserOperationRecordRequest { SaleProductType = 1, FunName = "test" }));
        Assert.Equal(2, permission.ErrorCode);
    }

    /// <summary>The stand-in on a free port, holding the given accounts (phone, password, nickname).</summary>
    private static StandInServer Server(params (string Phone, string Password, string NickName)[] accounts)
    {
        var server = new StandInServer();
        server.Start();
        foreach (var (phone, password, nickName) in accounts)
        {
            // Ids come from the store's NextId counter, so added accounts never share one. The
            // password is stored as the Base64 of its UTF-8 bytes.
            server.Store.State.Accounts.Add(new Account { Id = ++server.Store.State.NextId, Phone = phone, Password = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(password)), NickName = nickName });
        }
        return server;
    }

    private static MainForm Main(HostApp app)
    {
        // Resolves the form from the app's container, shows it and pumps messages, giving start-up
        // work such as an automatic login time to run before the test acts.
        var main = app.Get<MainForm>();
        main.Show();
        HostApp.Pump(300);
        return main;
    }

    /// <summary>Waits until the named control shows text.</summary>
    private static void Shows(Control root, string name, string text) =>
        Until(() => Find(root, name).Text == text, () => name + " shows " + Find(root, name).Text);

    /// <summary>Chooses the account menu item with this tag (1 switch account, 2 log out).</summary>
    private static void Choose(MainForm main, int tag)
    {
        // Each menu item's Tag is unboxed as an int; Single fails the test unless exactly one item
        // carries the tag.
        var item = ((AntdUI.Dropdown)Find(main, "dropdown")).Items.Cast<AntdUI.SelectItem>().Single(i => (int)i.Tag == tag);
        // Calls the private selection handler by reflection, with the item wrapped as the event
        // argument, without opening the menu.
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
    /// code sent.
    /// </summary>
    private static void SmsCode(Control form, StandInServer server, string phone, int purpose, string sendButton)
    {
        // Waits for avatar1 to show the image code. It then reads the form's ImgVerifyKey field by
        // reflection and types the code the server filed under that key.
        Until(() => ((AntdUI.Avatar)Find(form, "avatar1")).Image != null);
        Fill(form, ("imgcodeinput", server.ImageCode((string)form.GetType().GetField("ImgVerifyKey").GetValue(form))));
        Click(form, sendButton);
        // The SMS code is polled for on the server by phone and purpose, since it exists only once
        // the send request has been handled.
        Until(() => server.SmsCode(phone, purpose) != null);
        Fill(form, ("phonecodeinput", server.SmsCode(phone, purpose)));
    }
}
