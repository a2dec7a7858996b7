/*
 * Row type for one collected product: key and link, category, seller location, price, stock, title
 * and video link, with creation and modification times. Pictures, properties, SKUs and
 * descriptions refer to it by their FromItemId, and DownloadItemDto groups them together with it.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 采集的商品; columns as in UpgradeDbSql.
/// </summary>
public class from_item
{
    public int Id { get; set; }

    public int SysId { get; set; }

    public string ItemKey { get; set; }

    public string ItemUrl { get; set; }

    public string ItemPicUrl { get; set; }

    public string SortKey { get; set; }

    public string SortName { get; set; }

    public string OuterCode { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }

    public string Province { get; set; }

    public string ProvinceName { get; set; }

    public string City { get; set; }

    public string CityName { get; set; }

    public decimal FromItemPrice { get; set; }

    public int Type { get; set; }

    public string videoUrl { get; set; }

    public string Title { get; set; }

    public int Num { get; set; }
}
