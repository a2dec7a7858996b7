namespace ToolBox.Domain.Entities;

/// <summary>
/// 类目属性 schema (XML); columns as in UpgradeDbSql.
/// </summary>
public class sort_schema
{
    public int Id { get; set; }

    public int SysId { get; set; }

    public string SortKey { get; set; }

    public string Value { get; set; }

    public string Remark { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }
}
