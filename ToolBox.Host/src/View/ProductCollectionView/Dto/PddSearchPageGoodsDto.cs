/*
 * Mirrors a search page's goods list, nested as items, then item_data, then goods_model.
 */
namespace ToolBox.Host.View.ProductCollectionView.Dto;

public class PddSearchPageGoodsDto
{
    public List<SearchPageItem> items { get; set; }
}

public class SearchPageItem
{
    public SearchPageItemData item_data { get; set; }
}

public class SearchPageItemData
{
    public SearchPageItemGoodModel goods_model { get; set; }
}

public class SearchPageItemGoodModel
{
    /// <summary>
    /// Unlike the other goods list, price and sales arrive here as numbers.
    /// </summary>
    public string goods_name { get; set; }
    public long goods_id { get; set; }
    public long price { get; set; }
    public int sales { get; set; }
}
