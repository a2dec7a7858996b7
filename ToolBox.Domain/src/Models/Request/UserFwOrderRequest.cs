namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 功能订购查询请求
/// </summary>
public class UserFwOrderRequest
{
    public int SaleProductType { get; set; }
}
