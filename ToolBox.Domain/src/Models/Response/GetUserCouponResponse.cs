namespace ToolBox.Domain.Models.Response;

/// <summary>
/// 用户优惠券
/// </summary>
public class GetUserCouponResponse
{
    public int UserCouponId { get; set; }

    public string CouponName { get; set; }

    /// <summary>
    /// CouponTypeEnum
    /// </summary>
    public int Type { get; set; }

    public decimal Value { get; set; }

    public decimal MinOrderFee { get; set; }

    public string Remark { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }
}
