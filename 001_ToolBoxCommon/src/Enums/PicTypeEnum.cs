using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 导出图片类型
	/// </summary>
	public enum PicTypeEnum
	{
		/// <summary>
		/// Descriptions name picture subfolders in Utils.GetPath. For packets, none selects the csv
		/// file.
		/// </summary>
		[Description("None")]
		none = 0,

		[Description("主图")]
		mainPic = 1,

		[Description("规格图")]
		specPic = 2,

		[Description("详情图")]
		descPic = 3,

		// 别名：同值同描述
		[Description("None")]
		数据 = 0,

		[Description("None")]
		无 = 0,

		[Description("主图")]
		MainPic = 1,

		[Description("主图")]
		主图 = 1,

		[Description("规格图")]
		sku属性图 = 2,

		[Description("详情图")]
		详情图 = 3
	}
}
