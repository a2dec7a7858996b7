namespace ToolBox.Domain.Entities;

/// <summary>
/// 采集子任务 (one link of a task); columns as in UpgradeDbSql.
/// </summary>
public class item_taskchild
{
    public int Id { get; set; }

    public string ItemKey { get; set; }

    public int TaskId { get; set; }

    public string Name { get; set; }

    public string ItemUrl { get; set; }

    public int SysId { get; set; }

    public int FromItemId { get; set; }

    public int ToItemId { get; set; }

    public int Status { get; set; }

    public string CreateTime { get; set; }

    public string ModifyTime { get; set; }

    public string FailReason { get; set; }

    public int Type { get; set; }
}
