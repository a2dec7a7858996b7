namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 优惠券有效期类型
	/// </summary>
	public enum CouponLimitTypeEnum
	{
		/// <summary>
		/// 固定日期
		/// </summary>
		FixedDate = 1,

		/// <summary>
		/// 领取后
		/// </summary>
		ReceiveDate = 2
	}
}
