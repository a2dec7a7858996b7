/*
 * Row type for one main picture of a collected item: both the remote Url and a LocalPath, with
 * PicIndex giving its position.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 采集的商品主图; columns as in UpgradeDbSql.
/// </summary>
public class from_pics
{
    public int Id { get; set; }

    public int FromItemId { get; set; }

    public string LocalPath { get; set; }

    public string Url { get; set; }

    public string Keys { get; set; }

    public int PicIndex { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }
}
