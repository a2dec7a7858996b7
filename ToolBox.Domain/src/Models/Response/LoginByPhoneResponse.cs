namespace ToolBox.Domain.Models.Response;

/// <summary>
/// 登录返回
/// </summary>
public class LoginByPhoneResponse
{
    public string Token { get; set; }
}
