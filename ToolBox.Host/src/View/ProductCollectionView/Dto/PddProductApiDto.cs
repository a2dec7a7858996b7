/*
 * Mirrors a paged product list response: a has_more flag and a data object whose goods_list
 * entries each wrap a name, id, sales and prices.
 */
namespace ToolBox.Host.View.ProductCollectionView.Dto;

public class PddProductApiDto
{
    public bool has_more { get; set; }
    public PddProductData data { get; set; }
}

public class PddProductData
{
    public List<PddGoodItem> goods_list { get; set; }
}

public class PddGoodItem
{
    public GoodItemData data { get; set; }
}

public class GoodItemData
{
    /// <summary>
    /// sales and price_info stay as text, while market_price is a decimal.
    /// </summary>
    public string sales { get; set; }
    public string price_info { get; set; }
    public string goods_name { get; set; }
    public long goods_id { get; set; }
    public decimal market_price { get; set; }
}
