namespace ToolBox.Domain.Enum;

/// <summary>
/// 采集子任务状态 (item_taskchild.Status); the values are those of TaskStatusEnum.
/// </summary>
public enum TaskChildStatus
{
    Register = 0,

    DownLoadSuccess = 1,

    DownLoadFail = 2,

    /// <summary>
    /// 等待页面执行采集
    /// </summary>
    Doing = 3
}
