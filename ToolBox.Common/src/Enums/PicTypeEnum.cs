/*
 * Picture kinds; in Utils.GetPath they pick picture subfolders and packet file types (.tbi, .csv).
 */
using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 导出图片类型
	/// </summary>
	public enum PicTypeEnum
	{
		[Description("None")]
		none = 0,

		[Description("主图")]
		mainPic = 1,

		[Description("规格图")]
		specPic = 2,

		[Description("详情图")]
		descPic = 3
	}
}
