using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 1688搜索筛选条件
	/// </summary>
	public enum AliFilterEnum
	{
		/// <summary>
		/// Values start at 1; each Description holds the Chinese label.
		/// </summary>
		[Description("标题")]
		Title = 1,
		[Description("品牌")]
		Brand = 2,
		[Description("货号")]
		CargoNumber = 3,
		[Description("类目")]
		Category = 4,
		/// <summary>
		/// 类目黑名单设置；its name is the settings file name.
		/// </summary>
		[Description("类目")]
		FilterSort = 5
	}
}
