namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 优惠券查询请求
/// </summary>
public class GetUserCouponRequest
{
    public int Status { get; set; }

    public int CouponType { get; set; }

    public int UserCouponId { get; set; }
}
