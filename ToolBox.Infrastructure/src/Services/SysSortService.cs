/*
 * Thin service over IRepository<sys_sort> that inserts, updates and lists sort rows. Insert and
 * Update save to the database at once, while InsertList passes the whole batch to
 * InsertRangeAsync.
 */
using System.Linq.Expressions;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Services;
using ToolBox.Infrastructure.Repositories;

namespace ToolBox.Infrastructure.Services;

public class SysSortService : ISysSortService
{
    private readonly IRepository<sys_sort> repository;

    public SysSortService(IRepository<sys_sort> repository)
    {
        this.repository = repository;
    }

    public sys_sort Insert(sys_sort sort)
    {
        return repository.InsertAndSaveToDb(sort);
    }

    public sys_sort Update(sys_sort task)
    {
        return repository.UpdateAndSaveToDb(task);
    }

    public async Task InsertList(List<sys_sort> list)
    {
        await repository.InsertRangeAsync(list.ToArray());
    }

    public List<sys_sort> GetSortList(int sysId)
    {
        // Returns only the rows whose SysId matches the given value.
        return repository.GetAllList(e => e.SysId == sysId);
    }
}
