/*
 * Row type for a collection task: Status and Type as int columns, FinishCount, FailCount and
 * TotalCount as stored counters, and Config as free text. Child rows refer to it by TaskId.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 采集任务; columns as in UpgradeDbSql.
/// </summary>
public class item_task
{
    public int Id { get; set; }

    public int SysId { get; set; }

    public int Status { get; set; }

    public int Type { get; set; }

    public int FinishCount { get; set; }

    public int TotalCount { get; set; }

    public int FailCount { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }

    public string Config { get; set; }
}
