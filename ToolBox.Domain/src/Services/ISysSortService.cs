using ToolBox.Domain.Entities;

namespace ToolBox.Domain.Services;

/// <summary>
/// 平台类目服务
/// </summary>
public interface ISysSortService : IDomainService
{
    sys_sort Insert(sys_sort sort);

    sys_sort Update(sys_sort task);

    Task InsertList(List<sys_sort> list);

    List<sys_sort> GetSortList(int sysId);
}
