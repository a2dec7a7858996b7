/*
 * Ranking-list sources numbered from zero, each with display text in a Description attribute.
 */
using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	public enum BangDanEnum
	{
		[Description("抖店商品排行榜")]
		dy = 0,

		[Description("快手商品排行榜")]
		ks = 1,

		[Description("亚马逊热销榜单")]
		ymx = 2,

		[Description("temu热销榜单")]
		temu = 3
	}
}
