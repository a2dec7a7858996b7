using System.Linq.Expressions;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Schema.Fields;

namespace ToolBox.Domain.Services;

/// <summary>
/// 转换服务
/// </summary>
public interface ITranService : IDomainService
{
    Task<sort_schema?> SchemaFirstOrDefaultAsync(Expression<Func<sort_schema, bool>> predicate);

    Task<sort_schema> SavePropSchemaAsync(sort_schema sortSchema);

    Task<to_item?> GetToItem(Expression<Func<to_item, bool>> predicate);

    Task<List<to_property>> GetToPropertyList(Expression<Func<to_property, bool>> predicate);

    Task<SortDataDto> TranSort(from_item fromItem);

    Task<(string, to_item)> TranProduct(IDictionary<string, Field> schemaMap, int fromItemId, SortDataDto sort);
}
