namespace ToolBox.Domain.Models.Response;

/// <summary>
/// 功能订购：the paid period ends at EndDate.
/// </summary>
public class UserFwOrderResponse
{
    public DateTime EndDate { get; set; }
}
