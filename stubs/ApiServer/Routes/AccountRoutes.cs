// Stand-in for the account service (sign-in): image and SMS codes, login, register, password and
// phone changes, user info. The SMS gateway's stand-in is the server's console.
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

namespace ApiServer.Routes;

public sealed class AccountRoutes : IRouteFile
{
    // Purposes of an SMS code (VerificationCodeType).
    private const int Register = 1, Login = 2, ResetPassword = 3, ChangePhone = 4;
    private static readonly Random Random = new();
    private static readonly Regex PhonePattern = new(@"^1[3-9]\d{9}$");

    public void Map(StandInServer server)
    {
        server.Map("POST", "/api/login/getimageverifycode", ImageCode);
        server.Map("POST", "/api/login/sendphoneverifycode", SendSmsCode);
        server.Map("POST", "/api/Login/LoginByAccount", LoginByAccount);
        server.Map("POST", "/api/login/loginbyphone", LoginByPhone);
        server.Map("POST", "/api/login/register", RegisterAccount);
        server.Map("POST", "/api/login/resetpassword", ResetPasswordRoute);
        server.Map("POST", "/api/user/getuserinfo", UserInfo);
        server.Map("POST", "/api/user/UpdateUserInfo", UpdateUserInfo);
        server.Map("POST", "/api/user/ResetPhone", ResetPhone);
        server.Map("POST", "/api/user/SaveOperationRecord", SaveOperationRecord);
    }

    private static void ImageCode(Call call)
    {
        var key = call.Str("ImageVerifyCode");
        if (string.IsNullOrEmpty(key))
        {
            call.Fail("缺少验证码标识");
            return;
        }
        // Four digits: the program's forms take only ^\d{4}$ for the image code.
        var code = Random.Next(10000).ToString("D4");
        call.Store.Captchas[key] = new Code { Value = code, Expires = DateTime.Now.AddMinutes(5) };
        using var bitmap = new Bitmap(100, 36);
        using (var graphics = Graphics.FromImage(bitmap))
        using (var font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold))
        {
            graphics.Clear(Color.White);
            for (var i = 0; i < 6; i++)
            {
                graphics.DrawLine(Pens.LightGray, Random.Next(100), Random.Next(36), Random.Next(100), Random.Next(36));
            }
            graphics.DrawString(code, font, Brushes.DarkBlue, 8, 3);
        }
        using var stream = new MemoryStream();
        bitmap.Save(stream, ImageFormat.Png);
        call.Ok(Convert.ToBase64String(stream.ToArray()));
    }

    private static void SendSmsCode(Call call)
    {
        var phone = call.Str("Phone");
        var purpose = call.Int("VerificationCodeType");
        var key = call.Str("ImgVerifyKey") ?? "";
        if (!call.Store.Captchas.TryGetValue(key, out var captcha) || captcha.Expires < DateTime.Now
            || !string.Equals(captcha.Value, call.Str("ImgVerifyCode"), StringComparison.OrdinalIgnoreCase))
        {
            call.Fail("图形验证码错误");
            return;
        }
        if (purpose < Register || purpose > ChangePhone)
        {
            call.Fail("验证码类型不正确");
            return;
        }
        // A new account or a new number must be free; a login or a password reset needs the account.
        if (purpose == Register || purpose == ChangePhone ? !NewPhone(call, phone) : Registered(call) == null)
        {
            return;
        }
        call.Store.Captchas.Remove(key);
        // Four digits, as the program's forms check the SMS code.
        var code = Random.Next(10000).ToString("D4");
        call.Store.SmsCodes[phone + ":" + purpose] = new Code { Value = code, Expires = DateTime.Now.AddMinutes(5) };
        Console.WriteLine($"[SMS] {phone} purpose {purpose}: {code}");
        call.Ok("验证码已发送");
    }

    /// <summary>Checks and uses up the SMS code sent to phone for purpose; answers the refusal itself.</summary>
    private static bool TakeSmsCode(Call call, string phone, int purpose)
    {
        var key = phone + ":" + purpose;
        if (!call.Store.SmsCodes.TryGetValue(key, out var code) || code.Expires < DateTime.Now || code.Value != call.Str("VerifyCode"))
        {
            call.Fail("短信验证码错误或已过期");
            return false;
        }
        call.Store.SmsCodes.Remove(key);
        return true;
    }

    private static void SignIn(Call call, Account account)
    {
        account.Token = account.Id + "." + Guid.NewGuid().ToString("N");
        call.Store.Save();
        call.Ok(new { account.Token });
    }

    private static void LoginByAccount(Call call)
    {
        var account = call.Store.State.Accounts.FirstOrDefault(a => a.Phone == call.Str("Phone"));
        if (account == null || account.Password != call.Str("Password"))
        {
            call.Fail("账号或密码错误");
            return;
        }
        SignIn(call, account);
    }

    /// <summary>The account of the Phone sent; answers the refusal itself when there is none.</summary>
    private static Account Registered(Call call)
    {
        var account = call.Store.State.Accounts.FirstOrDefault(a => a.Phone == call.Str("Phone"));
        if (account == null)
        {
            call.Fail("该手机号未注册");
        }
        return account;
    }

    /// <summary>Whether phone may belong to a new account or a changed phone number; answers the refusal itself.</summary>
    private static bool NewPhone(Call call, string phone)
    {
        if (phone == null || !PhonePattern.IsMatch(phone))
        {
            call.Fail("手机号格式不正确");
            return false;
        }
        if (call.Store.State.Accounts.Any(a => a.Phone == phone))
        {
            call.Fail("该手机号已注册");
            return false;
        }
        return true;
    }

    private static void LoginByPhone(Call call)
    {
        var account = Registered(call);
        if (account != null && TakeSmsCode(call, account.Phone, Login))
        {
            SignIn(call, account);
        }
    }

    private static bool PasswordOk(Call call, string password)
    {
        try
        {
            var plain = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(password ?? ""));
            if (plain.Length >= 1 && plain.Length <= 16)
            {
                return true;
            }
        }
        catch (FormatException)
        {
        }
        call.Fail("密码须为1-16位");
        return false;
    }

    private static void RegisterAccount(Call call)
    {
        var phone = call.Str("Phone");
        if (!NewPhone(call, phone) || !PasswordOk(call, call.Str("Password")) || !TakeSmsCode(call, phone, Register))
        {
            return;
        }
        var account = new Account
        {
            Id = ++call.Store.State.NextId,
            Phone = phone,
            Password = call.Str("Password"),
            NickName = "用户" + phone.Substring(7),
            CreateTime = DateTime.Now
        };
        call.Store.State.Accounts.Add(account);
        BillingRoutes.GiveRegisterCoupons(call.Store, account);
        SignIn(call, account);
    }

    private static void ResetPasswordRoute(Call call)
    {
        var account = Registered(call);
        if (account == null || !PasswordOk(call, call.Str("Password")) || !TakeSmsCode(call, account.Phone, ResetPassword))
        {
            return;
        }
        account.Password = call.Str("Password");
        call.Store.Save();
        call.Ok("密码已重置");
    }

    private static void UserInfo(Call call, Account account)
    {
        call.Ok(new { UserId = account.Id, account.NickName, Mobile = account.Phone });
    }

    private static void UpdateUserInfo(Call call, Account account)
    {
        var nickName = call.Str("NickName");
        var password = call.Str("Password");
        if (string.IsNullOrWhiteSpace(nickName) && string.IsNullOrEmpty(password))
        {
            call.Fail("没有要修改的内容");
            return;
        }
        if (!string.IsNullOrEmpty(password) && !PasswordOk(call, password))
        {
            return;
        }
        if (!string.IsNullOrWhiteSpace(nickName))
        {
            account.NickName = nickName.Trim();
        }
        if (!string.IsNullOrEmpty(password))
        {
            account.Password = password;
        }
        call.Store.Save();
        call.Ok(true);
    }

    private static void ResetPhone(Call call, Account account)
    {
        var phone = call.Str("Phone");
        if (call.Str("OldPhone") != account.Phone)
        {
            call.Fail("原手机号不正确");
            return;
        }
        if (NewPhone(call, phone) && TakeSmsCode(call, phone, ChangePhone))
        {
            account.Phone = phone;
            call.Store.Save();
            call.Ok("手机号已修改");
        }
    }

    private static void SaveOperationRecord(Call call, Account account)
    {
        account.Records.Add($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {call.Int("SaleProductType")} {call.Str("FunName")} {call.Str("Ip")}");
        call.Ok("");
    }
}
