/*
 * Site codes 1 to 8; values 1 to 5 equal the numbers Utils.GetSysId returns for a link, where 0
 * means unknown.
 */
using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 网站编号
	/// </summary>
	public enum SiteEnum
	{
		[Description("1688")]
		alibb = 1,

		[Description("淘宝")]
		taobao = 2,

		[Description("天猫")]
		tmall = 3,

		[Description("拼多多")]
		pdd = 4,

		[Description("京东")]
		jd = 5,

		[Description("当当网")]
		dangdang = 6,

		[Description("搜款网")]
		soukuan = 7,

		[Description("蘑菇街")]
		mogujie = 8
	}
}
