/*
 * Row type for one allowed value of a platform category attribute, found by SysId, SortKey and
 * PropertyKey, with IsNew stored as an int.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 平台类目属性值; columns as in UpgradeDbSql.
/// </summary>
public class sys_propertyvalue
{
    public int Id { get; set; }

    public int SysId { get; set; }

    public string SortKey { get; set; }

    public string PropertyKey { get; set; }

    public string Name { get; set; }

    public string Value { get; set; }

    public int IsNew { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }
}
