namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 1688分销任务类型 (aliproduct_task.TaskType, aliproduct_taskchild.DataType)
	/// </summary>
	public enum DataType
	{
		aliFilter = 1
	}
}
