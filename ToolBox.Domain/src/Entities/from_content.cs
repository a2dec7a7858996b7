namespace ToolBox.Domain.Entities;

/// <summary>
/// 采集的商品详情; columns as in UpgradeDbSql.
/// </summary>
public class from_content
{
    public int Id { get; set; }

    public int FromItemId { get; set; }

    public string PcDesc { get; set; }

    public string MobileDecs { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }
}
