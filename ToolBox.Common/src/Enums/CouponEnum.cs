namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 优惠券分类
	/// </summary>
	public enum CouponEnum
	{
		/// <summary>
		/// Values are 1 and 3; no member has value 2.
		/// </summary>
		Coupon = 1,

		CouponCode = 3
	}
}
