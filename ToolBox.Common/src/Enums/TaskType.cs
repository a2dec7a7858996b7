namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 任务类型 (item_task.Type, item_taskchild.Type); the values are those of ExportTypeEnum.
	/// </summary>
	public enum TaskType
	{
		产品或数据 = 1,
		数据包 = 3,
		视频 = 4
	}
}
