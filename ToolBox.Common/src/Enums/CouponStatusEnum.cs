namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 优惠券状态实体
	/// </summary>
	public enum CouponStatusEnum
	{
		/// <summary>
		/// 生效
		/// </summary>
		Effective = 1,

		/// <summary>
		/// 已使用
		/// </summary>
		Use = 3,

		/// <summary>
		/// 禁用
		/// </summary>
		Disabled = 99,
	}
}
