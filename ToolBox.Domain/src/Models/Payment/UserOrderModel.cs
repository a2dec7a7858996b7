namespace ToolBox.Domain.Models.Payment;

/// <summary>
/// 订单
/// </summary>
public class UserOrderModel
{
    public int UserOrderId { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime BeginDate { get; set; }

    public DateTime EndDate { get; set; }

    public string SaleProductName { get; set; }

    public decimal SumAmount { get; set; }

    public decimal PayAmount { get; set; }

    public decimal DiscountAmount { get; set; }

    public int Status { get; set; }

    public int SaleProductType { get; set; }

    public int UserCouponId { get; set; }
}
