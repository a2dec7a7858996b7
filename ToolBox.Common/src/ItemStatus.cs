using System.ComponentModel;

namespace ToolBox.Common
{
	/// <summary>
	/// 采集子任务状态 (item_taskchild.Status), as TaskStatusEnum.
	/// </summary>
	public enum itemStatusEnum
	{
		[Description("待执行")]
		waiting = 0
	}

	/// <summary>
	/// 下载结果 (item_taskchild.Status), as TaskStatusEnum.
	/// </summary>
	public enum ProjectStatus
	{
		[Description("下载成功")]
		Success = 1,

		[Description("下载失败")]
		Fail = 2
	}

	/// <summary>
	/// 链接类型；Unknow leaves the site to be found from the link.
	/// </summary>
	public enum CollectionItemType
	{
		Unknow = 0
	}

	/// <summary>
	/// 下载类型 (item_taskchild.Type); the values are those of TaskType.
	/// </summary>
	public enum ItemDownloadType
	{
		Video = 4
	}

	/// <summary>
	/// 是否销售属性 (from_property.IsSell)
	/// </summary>
	public enum IsSellStatus
	{
		IsSell = 1
	}
}
