namespace ToolBox.Domain.Models.Response;

/// <summary>
/// 店铺会员ID
/// </summary>
public class GetMemberIdResponse
{
    public string memberId { get; set; }
}
