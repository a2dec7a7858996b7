/*
 * Task, task-child and wait-record data is stored through three injected repositories, and nearly
 * every method hands its argument or predicate straight to one of them. CreateTask is the one
 * method that does more: it builds a task from a child list, saves it, stamps the children with
 * its Id and inserts them, all before it returns. Wait-record calls can read, insert and delete by
 * entity, by id or across the whole table.
 */
using System.Linq.Expressions;
using ToolBox.Common;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Enum;
using ToolBox.Domain.Services;
using ToolBox.Infrastructure.Repositories;

namespace ToolBox.Infrastructure.Services;

/// <inheritdoc cref="ITaskService"/>
public class TaskService : ITaskService
{
    /// <summary>
    /// Child rows of a task, linked to their parent through TaskId.
    /// </summary>
    private readonly IRepository<item_taskchild> taskchildRepository;
    private readonly IRepository<item_task> taskRepository;
    /// <summary>
    /// Wait records, handled independently of tasks.
    /// </summary>
    private readonly IRepository<waitcollection_record> waitrecordRepository;

    public TaskService(IRepository<item_taskchild> taskchildRepository, IRepository<item_task> taskRepository,
        IRepository<waitcollection_record> waitrecordRepository)
    {
        this.taskchildRepository = taskchildRepository;
        this.taskRepository = taskRepository;
        this.waitrecordRepository = waitrecordRepository;
    }

    /// <inheritdoc cref="ITaskService.CreateItemTaskChild"/>
    public item_taskchild CreateItemTaskChild(item_taskchild taskChild)
    {
        return taskchildRepository.InsertAndSaveToDb(taskChild);
    }

    /// <inheritdoc cref="ITaskService.CreateItemTask"/>
    public item_task CreateItemTask(item_task task)
    {
        return taskRepository.InsertAndSaveToDb(task);
    }

    /// <inheritdoc cref="ITaskService.GetTaskList(Expression{Func{item_task,bool}})"/>
    public async Task<List<item_task>> GetTaskList(Expression<Func<item_task, bool>> predicate)
    {
        return await taskRepository.GetAllListAsync(predicate);
    }

    /// <summary>
    /// Synchronous counterpart of GetTaskList, querying child rows instead of tasks.
    /// </summary>
    public List<item_taskchild> GetTaskDetailList(Expression<Func<item_taskchild, bool>> predicate)
    {
        return taskchildRepository.GetAllList(predicate);
    }

    public Task<item_task?> TaskFirstOrDefaultAsync(Expression<Func<item_task, bool>> predicate)
    {
        return taskRepository.FirstOrDefaultAsync(predicate);
    }

    /// <summary>
    /// Whatever UpdateAndSaveToDb returns, including null, is passed back unchanged.
    /// </summary>
    public item_task? UpdateTask(item_task task)
    {
        return taskRepository.UpdateAndSaveToDb(task);
    }

    /// <summary>
    /// Same contract as UpdateTask, but it calls UpdateNoTrackingAndSaveToDb instead.
    /// </summary>
    public item_task? UpdateNoTracking(item_task task)
    {
        return taskRepository.UpdateNoTrackingAndSaveToDb(task);
    }

    public item_taskchild? TaskChildUpdateNoTracking(item_taskchild taskchild)
    {
        return taskchildRepository.UpdateNoTrackingAndSaveToDb(taskchild);
    }

    public item_taskchild? UpdateTaskChild(item_taskchild taskchild)
    {
        return taskchildRepository.UpdateAndSaveToDb(taskchild);
    }

    public void DeleteTask(item_task task)
    {
        taskRepository.DeleteAndSaveToDb(task);
    }

    public Task<item_taskchild?> TaskDetailFirstOrDefaultAsync(Expression<Func<item_taskchild, bool>> predicate)
    {
        return taskchildRepository.FirstOrDefaultAsync(predicate);
    }

    /// <inheritdoc cref="ITaskService.DeleteTaskDetail"/>
    public void DeleteTaskDetail(item_taskchild task)
    {
        taskchildRepository.DeleteAndSaveToDb(task);
    }

    /// <summary>
    /// Saves the task first and then its children. TotalCount is the number of children, and type 2
    /// starts with FinishCount equal to TotalCount. A null config is stored as "".
    /// </summary>
    public item_task CreateTask(List<item_taskchild> taskChilds, int type, int status = 0,
        ExportFileConfig? config = null)
    {
        // CreateTime and ModifyTime each read DateTime.Now separately, so they can differ by a few
        // ticks. Example: three children with type 2 give TotalCount 3 and FinishCount 3, while
        // type 1 gives FinishCount 0.
        var task = new item_task
        {
            Status = status,
            Type = type,
            CreateTime = DateTime.Now,
            ModifyTime = DateTime.Now,
            TotalCount = taskChilds.Count,
            FinishCount = type == 2 ? taskChilds.Count : 0,
            Config = config == null ? "" : config.ToJson()
        };
        // The insert is saved before the children are touched, because each child needs the saved
        // task's Id as its TaskId.
        var savedTask = taskRepository.InsertAndSaveToDb(task);
        // An empty child list still creates the task, with TotalCount 0.
        if (taskChilds is { Count: > 0 })
        {
            // This mutates the caller's objects, so after the method returns the passed-in
            // children already carry the new TaskId.
            foreach (var taskChild in taskChilds)
            {
                taskChild.TaskId = savedTask.Id;
            }

            // Blocking on the insert keeps CreateTask synchronous and guarantees the children are
            // written before the saved task is returned. GetResult rethrows the original exception
            // instead of an AggregateException.
            taskchildRepository.InsertRangeAsync(taskChilds.ToArray()).GetAwaiter().GetResult();
        }

        return savedTask;
    }

    public void BatchDeleteWaitRecord(List<waitcollection_record> record)
    {
        // A null list throws NullReferenceException at ToArray before the repository is reached.
        waitrecordRepository.DeleteBatchAndSaveToDb(record.ToArray());
    }

    public async Task<int> DeleteAllBySql()
    {
        // Deletes every wait record, with no filter. The result is the number of affected rows
        // reported by DeleteBySql.
        return await waitrecordRepository.DeleteBySql($"delete from waitcollection_record");
    }

    public async Task<int> DeleteByIds(List<int> ids)
    {
        // Rows are matched on their Id column through the key selector. The result is the
        // repository's count.
        return await waitrecordRepository.DeleteBatchByIdsAsync(ids, u => u.Id);
    }

    /// <summary>
    /// A null predicate returns every wait record instead of filtering.
    /// </summary>
    public async Task<List<waitcollection_record>?> GetWaitRecordList(Expression<Func<waitcollection_record, bool>>? predicate= null)
    {
        if(predicate != null)
        {
            return await waitrecordRepository.GetAllListAsync(predicate);
        }
        return await waitrecordRepository.GetAllListAsync();
    }

    public async Task BatchInsertWaitRecord(List<waitcollection_record> records)
    {
        // Unlike CreateTask, this awaits the range insert instead of blocking on it.
        await waitrecordRepository.InsertRangeAsync(records.ToArray());
    }

    public Task<waitcollection_record?> WaitFirst(Expression<Func<waitcollection_record, bool>> predicate)
    {
        // The repository task is returned without awaiting, so a synchronous throw from
        // FirstOrDefaultAsync reaches the caller at call time rather than at its await.
        return waitrecordRepository.FirstOrDefaultAsync(predicate);
    }
}
