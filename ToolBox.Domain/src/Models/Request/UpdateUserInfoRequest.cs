namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 修改用户信息请求
/// </summary>
public class UpdateUserInfoRequest
{
    public string NickName { get; set; }

    public string Password { get; set; }
}
