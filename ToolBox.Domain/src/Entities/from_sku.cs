/*
 * Row type for one SKU of a collected item, tied to it by FromItemId. It holds codes, the SKU text
 * in full and short forms, a decimal Price, the count in Num and the site's SkuId.
 */
namespace ToolBox.Domain.Entities;

/// <summary>
/// 采集的商品SKU; columns as in UpgradeDbSql.
/// </summary>
public class from_sku
{
    public int Id { get; set; }

    public int FromItemId { get; set; }

    public int SysId { get; set; }

    public string SkuCode { get; set; }

    public string BarCode { get; set; }

    public string SkuInfo { get; set; }

    public string SkuInfoShort { get; set; }

    public decimal Price { get; set; }

    public int Num { get; set; }

    public string SkuId { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }
}
