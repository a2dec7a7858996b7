/*
 * Plain row type for one product of a 1688 distribution task, tied to its task by TaskId.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 1688分销任务商品; columns as in UpgradeDbSql.
/// </summary>
public class aliproduct_taskchild
{
    public int Id { get; set; }

    public string OnlineKey { get; set; }

    public string ProductData { get; set; }

    /// <summary>
    /// Holds a DataType value, e.g. 1 for aliFilter.
    /// </summary>
    public int DataType { get; set; }

    public DateTime Createtime { get; set; }

    public int TaskId { get; set; }
}
