using System.Linq.Expressions;
using ToolBox.Common;
using ToolBox.Domain.Entities;

namespace ToolBox.Domain.Services;

/// <summary>
/// 采集任务服务
/// </summary>
public interface ITaskService : IDomainService
{
    /// <summary>
    /// Inserts one child and saves it at once.
    /// </summary>
    item_taskchild CreateItemTaskChild(item_taskchild taskChild);

    /// <summary>
    /// Inserts one task and saves it at once.
    /// </summary>
    item_task CreateItemTask(item_task task);

    /// <summary>
    /// Tasks matching the predicate, in store order.
    /// </summary>
    Task<List<item_task>> GetTaskList(Expression<Func<item_task, bool>> predicate);

    List<item_taskchild> GetTaskDetailList(Expression<Func<item_taskchild, bool>> predicate);

    Task<item_task?> TaskFirstOrDefaultAsync(Expression<Func<item_task, bool>> predicate);

    item_task? UpdateTask(item_task task);

    item_task? UpdateNoTracking(item_task task);

    item_taskchild? TaskChildUpdateNoTracking(item_taskchild taskchild);

    item_taskchild? UpdateTaskChild(item_taskchild taskchild);

    void DeleteTask(item_task task);

    Task<item_taskchild?> TaskDetailFirstOrDefaultAsync(Expression<Func<item_taskchild, bool>> predicate);

    /// <summary>
    /// Deletes one child and saves at once.
    /// </summary>
    void DeleteTaskDetail(item_taskchild task);

    item_task CreateTask(List<item_taskchild> taskChilds, int type, int status = 0, ExportFileConfig? config = null);

    void BatchDeleteWaitRecord(List<waitcollection_record> record);

    Task<int> DeleteAllBySql();

    Task<int> DeleteByIds(List<int> ids);

    Task<List<waitcollection_record>?> GetWaitRecordList(Expression<Func<waitcollection_record, bool>>? predicate = null);

    Task BatchInsertWaitRecord(List<waitcollection_record> records);

    Task<waitcollection_record?> WaitFirst(Expression<Func<waitcollection_record, bool>> predicate);
}
