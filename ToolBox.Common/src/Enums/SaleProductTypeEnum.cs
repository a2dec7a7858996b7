/*
 * Product kinds numbered from 1, each with display text in a Description attribute.
 */
using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	public enum SaleProductTypeEnum
	{
		[Description("全站商品采集")]
		Goods_Collect =1,
		[Description("1688分销选品")]
		Ali_Distribution = 2,
		[Description("图片处理")]
		Image_Process = 3
	}
}
