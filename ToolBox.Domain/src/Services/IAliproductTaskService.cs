using ToolBox.Domain.Entities;

namespace ToolBox.Domain.Services;

/// <summary>
/// 1688分销任务服务
/// </summary>
public interface IAliproductTaskService : IDomainService
{
    aliproduct_task InsertProductTask(aliproduct_task task);

    aliproduct_task UpdateProductTask(aliproduct_task task);

    aliproduct_task? GetNotFinishTask(int userId, int type);

    void DeleteTask(aliproduct_task task);

    aliproduct_task? GetById(int id);

    Task InsertProductChildList(List<aliproduct_taskchild> list);

    aliproduct_taskchild InsertProductChildTask(aliproduct_taskchild task);

    aliproduct_taskchild UpdateProductChildTask(aliproduct_taskchild task);

    List<aliproduct_taskchild> GetProductList(int taskId);

    void DeleteProductList(int productId);
}
