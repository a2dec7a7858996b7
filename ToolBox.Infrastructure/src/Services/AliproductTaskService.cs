/*
 * Uses two generic repositories to create, update, look up and delete product-collection tasks and
 * their child rows. Children link to their task by TaskId. Single-entity writes use the
 * repository's save-to-database methods.
 */
using System.Linq.Expressions;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Services;
using ToolBox.Infrastructure.Repositories;

namespace ToolBox.Infrastructure.Services;

public class AliproductTaskService : IAliproductTaskService, IDomainService
{
    private readonly IRepository<aliproduct_task> _taskRepository;
    private readonly IRepository<aliproduct_taskchild> _taskChildRepository;

    public AliproductTaskService(IRepository<aliproduct_task> taskRepository, IRepository<aliproduct_taskchild> taskChildRepository)
    {
        _taskRepository = taskRepository;
        _taskChildRepository = taskChildRepository;
    }

    /// <summary>
    /// Returns the entity the repository hands back after saving.
    /// </summary>
    public aliproduct_task InsertProductTask(aliproduct_task task)
    {
        return _taskRepository.InsertAndSaveToDb(task);
    }

    public aliproduct_task UpdateProductTask(aliproduct_task task)
    {
        return _taskRepository.UpdateAndSaveToDb(task);
    }

    public aliproduct_task? GetNotFinishTask(int userId, int taskType)
    {
        // The user's task of this type still at Status 0 (a run sets 1 when it ends); null when there is none.
        return _taskRepository.FirstOrDefault(e => e.UserId == userId && e.TaskType == taskType && e.Status == 0);
    }

    public void DeleteTask(aliproduct_task task)
    {
        _taskRepository.DeleteAndSaveToDb(task);
    }

    public aliproduct_task? GetById(int id)
    {
        // Returns null when no task has this Id.
        return _taskRepository.FirstOrDefault(e => e.Id == id);
    }

    public async Task InsertProductChildList(List<aliproduct_taskchild> list)
    {
        // Copies the list into an array for the repository's bulk insert.
        await _taskChildRepository.InsertRangeAsync(list.ToArray());
    }

    public aliproduct_taskchild InsertProductChildTask(aliproduct_taskchild task)
    {
        return _taskChildRepository.InsertAndSaveToDb(task);
    }

    public aliproduct_taskchild UpdateProductChildTask(aliproduct_taskchild task)
    {
        return _taskChildRepository.UpdateAndSaveToDb(task);
    }

    public List<aliproduct_taskchild> GetProductList(int taskId)
    {
        // Returns every child row whose TaskId matches.
        return _taskChildRepository.GetAllList(e => e.TaskId == taskId);
    }

    public void DeleteProductList(int dataType )
    {
        // Deletes child rows by DataType alone, across every task, not just one task's children.
        _taskChildRepository.DeleteByWhere(e => e.DataType == dataType);
    }
}
