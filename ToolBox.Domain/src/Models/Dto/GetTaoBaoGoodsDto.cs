namespace ToolBox.Domain.Models.Dto;

/// <summary>
/// 商品接口返回的商品；the filter fields are set by the 1688 filters.
/// </summary>
public class GetTaoBaoGoodsDto
{
    public string itemId { get; set; }

    public string title { get; set; }

    public string price { get; set; }

    public int num { get; set; }

    public int inventory { get; set; }

    public long saleCount { get; set; }

    public string categoryId { get; set; }

    public string categoryName { get; set; }

    public string provinceName { get; set; }

    public string cityName { get; set; }

    public List<string> images { get; set; }

    public string MainVedio { get; set; }

    public string desc { get; set; }

    public Dictionary<string, string> attributes { get; set; }

    public List<Specs> specs { get; set; }

    public List<TaoteSku> skus { get; set; }

    public string SellerLoginId { get; set; }

    /// <summary>
    /// JSON of the 1688 sale information (minOrderQuantity and others).
    /// </summary>
    public string aliSaleInfo { get; set; }

    /// <summary>
    /// 发货时效 (hours)
    /// </summary>
    public int deliveryTime { get; set; }

    public decimal PostageFee { get; set; }

    public bool freeShipping { get; set; }

    /// <summary>
    /// 一件代发
    /// </summary>
    public bool isOnePsale { get; set; }

    /// <summary>
    /// 七天无理由退换
    /// </summary>
    public bool qtwlybt { get; set; }

    /// <summary>
    /// 0 passed the filters, 1 filtered out for filterResaon.
    /// </summary>
    public int filterState { get; set; }

    public string filterResaon { get; set; }
}

public class Specs
{
    public string name { get; set; }

    public List<string> values { get; set; }
}

public class TaoteSku
{
    public string skuId { get; set; }

    public string price { get; set; }

    public int quantity { get; set; }

    public List<TaoteSpecs> specs { get; set; }
}

public class TaoteSpecs
{
    public string spec_key { get; set; }

    public string spec_value { get; set; }

    public string image { get; set; }
}
