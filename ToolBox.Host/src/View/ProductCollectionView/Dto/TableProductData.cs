/*
 * One row of the collected-product table: platform, item key, name, price, URL, shop and sales
 * count, plus a check flag.
 */
using AntdUI;
using System.Drawing;

namespace ToolBox.Host.View.ProductCollectionView.Dto;

public class TableProductData
{
    public int Id { get; set; }
    public int PlatformId { get; set; }
    public string PlatformName { get; set; }
    public int SaleNum { get; set; }
    public string ItemKey { get; set; }
    public string Price { get; set; }
    public string Url { get; set; }
    public string Name { get; set; }
    public bool IsCheck { get; set; }
    public bool TotalCount { get; set; }
    public string ShopName { get; set; }
    public int PageType { get; set; }
    /// <summary>
    /// Rows start with Sort set to 1.
    /// </summary>
    public int Sort { get; set; } = 1;
    /// <summary>
    /// Each new row gets its own red 移除 action cell.
    /// </summary>
    public CellText Operate { get; set; } = new CellText("移除") { Fore = Color.Red };
}
