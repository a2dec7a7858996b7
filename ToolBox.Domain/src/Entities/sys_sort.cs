/*
 * Row type for one platform category node: SortKey, with ParentKey pointing at its parent, a Level
 * number and a Path string describing its place in the tree.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 平台类目; columns as in UpgradeDbSql.
/// </summary>
public class sys_sort
{
    public int Id { get; set; }

    public int SysId { get; set; }

    public string SortKey { get; set; }

    public string Name { get; set; }

    public string ParentKey { get; set; }

    public int Level { get; set; }

    public string Path { get; set; }

    public int IsNew { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }
}
