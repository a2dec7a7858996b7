using System.ComponentModel;

namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 采集子任务状态 (item_taskchild.Status); the values and descriptions are those of TaskStatusEnum.
	/// </summary>
	public enum CollectionEnum : byte
	{
		[Description("待执行")]
		Pending = 0,

		[Description("下载失败")]
		DataLacked = 2,

		[Description("等待页面执行采集")]
		CrawlingItem = 3,

		[Description("导出成功")]
		Completed = 4,

		[Description("导出失败")]
		Incomplete = 5,

		[Description("数据包转换失败")]
		PacketTranFail = 7
	}
}
