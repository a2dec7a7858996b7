/*
 * Row type for one platform category attribute, keyed by SysId, SortKey and PropertyKey. The
 * ParentKey, ParentName and ParentValueId columns tie it to a parent attribute and value. IsSell
 * and IsNew are int columns, so flags are stored as numbers.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 平台类目属性; columns as in UpgradeDbSql.
/// </summary>
public class sys_property
{
    public int Id { get; set; }

    public int SysId { get; set; }

    public string SortKey { get; set; }

    public string ParentKey { get; set; }

    public string ParentName { get; set; }

    public string ParentValueId { get; set; }

    public string ValueType { get; set; }

    public int IsSell { get; set; }

    public string Name { get; set; }

    public string PropertyKey { get; set; }

    public int IsNew { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }
}
