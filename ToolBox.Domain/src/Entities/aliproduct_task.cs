/*
 * Plain row type for the 1688 distribution task table with no behaviour. TaskType and Status are
 * int columns, so enum values are stored as their numbers and Data is free text.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 1688分销任务; columns as in UpgradeDbSql.
/// </summary>
public class aliproduct_task
{
    public int Id { get; set; }

    public int TaskType { get; set; }

    public int UserId { get; set; }

    public string Data { get; set; }

    public DateTime Createtime { get; set; }

    public DateTime Modifytime { get; set; }

    public int Status { get; set; }
}
