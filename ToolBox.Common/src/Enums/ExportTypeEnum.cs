/*
 * Export kinds; Utils.GetPath builds each kind's folder segment and file naming from these values.
 */
using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	public enum ExportTypeEnum
	{
		[Description("全部")]
		all = 0,

		[Description("导出图片")]
		pic = 1,

		[Description("导出链接")]
		link = 2,

		[Description("导出数据包")]
		packet = 3,

		[Description("导出视频")]
		video = 4
	}
}
