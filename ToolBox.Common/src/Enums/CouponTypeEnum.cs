namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 优惠码类型
	/// </summary>
	public enum CouponTypeEnum
	{
		/// <summary>
		/// 满减券
		/// </summary>
		VoucherCoupon = 1,

		/// <summary>
		/// 折扣券
		/// </summary>
		DiscountCoupon = 3,
	}
}
