namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 登录类型
	/// </summary>
	public enum LoginTypeEnum
	{
		/// <summary>
		/// 验证码登录
		/// </summary>
		Sms = 1,

		/// <summary>
		/// 普通账户登录
		/// </summary>
		Account = 2,

		/// <summary>
		/// 微信登录
		/// </summary>
		Wx = 3,
	}
}
