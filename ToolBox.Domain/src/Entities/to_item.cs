/*
 * Row type for a converted product. It mirrors from_item's key, link, category, location, price,
 * count, type and title columns, without pictures or video, and points back to its source through
 * FromItemId. Converted properties and SKUs refer to it by ToItemId.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 转换后的商品; columns as in UpgradeDbSql.
/// </summary>
public class to_item
{
    public int Id { get; set; }

    public int SysId { get; set; }

    public string ItemKey { get; set; }

    public string ItemUrl { get; set; }

    public int FromItemId { get; set; }

    public decimal ItemPrice { get; set; }

    public string SortKey { get; set; }

    public string SortName { get; set; }

    public string Province { get; set; }

    public string ProvinceName { get; set; }

    public string City { get; set; }

    public string CityName { get; set; }

    public int Num { get; set; }

    public int Type { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }

    public string Title { get; set; }
}
