namespace ToolBox.Domain.Models.Payment;

/// <summary>
/// 下单/支付请求
/// </summary>
public class GetPayRequest
{
    /// <summary>
    /// 购买月数
    /// </summary>
    public int SaleProductNum { get; set; }

    public int SaleProductType { get; set; }

    public int PayType { get; set; }

    public int UserCouponId { get; set; }

    public int UserOrderId { get; set; }
}
