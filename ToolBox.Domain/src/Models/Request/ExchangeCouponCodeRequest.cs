namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 兑换码请求
/// </summary>
public class ExchangeCouponCodeRequest
{
    public string No { get; set; }
}
