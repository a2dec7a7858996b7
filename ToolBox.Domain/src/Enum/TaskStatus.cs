namespace ToolBox.Domain.Enum;

/// <summary>
/// 采集任务状态 (item_task.Status); the values are those of TaskStatusEnum.
/// </summary>
public enum TaskStatus
{
    /// <summary>
    /// 全部下载成功
    /// </summary>
    DownLoad = 1,

    /// <summary>
    /// 有子任务等待页面执行采集
    /// </summary>
    Doing = 3,

    /// <summary>
    /// 等待页面执行采集：DownLoadPictureJob leaves such a task alone.
    /// </summary>
    WaitCollected = 3
}
