namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 登录/注册/重置密码请求
/// </summary>
public class LoginByPhoneRequest
{
    public string Phone { get; set; }

    public string Password { get; set; }

    public string VerifyCode { get; set; }

    public string Ip { get; set; }

    public string Version { get; set; }

    public string OldPhone { get; set; }
}
