/*
 * Row type for a link waiting to be collected. Price is kept as text while SaleNum is an int, so a
 * price is stored exactly as given.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 待采集链接; columns as in UpgradeDbSql.
/// </summary>
public class waitcollection_record
{
    public int Id { get; set; }

    public string Url { get; set; }

    public string Name { get; set; }

    public int PlatformId { get; set; }

    public string PlatformName { get; set; }

    public string Price { get; set; }

    public int SaleNum { get; set; }

    public string ShopName { get; set; }
}
