namespace ToolBox.Domain.Models.Response;

/// <summary>
/// 用户信息
/// </summary>
public class GetUserInfoResponse
{
    public string NickName { get; set; }

    public string Mobile { get; set; }
}
