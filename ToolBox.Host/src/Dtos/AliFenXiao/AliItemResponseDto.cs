namespace ToolBox.Host.Dtos.AliFenXiao;

/// <summary>
/// 1688关键词搜索结果中的一个商品：关键词采集表格的一行，也整行存为 aliproduct_taskchild.ProductData。
/// </summary>
public class AliItemResponseDto
{
    public int id { get; set; }

    public string keyWord { get; set; }

    public string title { get; set; }

    public string url { get; set; }

    public string price { get; set; }

    public string onlineKey { get; set; }

    public string saleCount { get; set; }

    /// <summary>
    /// 复购率
    /// </summary>
    public string rate { get; set; }

    /// <summary>
    /// 发货地
    /// </summary>
    public string delivery { get; set; }

    /// <summary>
    /// 生产方式
    /// </summary>
    public string generation { get; set; }

    /// <summary>
    /// 资质
    /// </summary>
    public string qualifications { get; set; }

    /// <summary>
    /// 诚信通年限
    /// </summary>
    public string ctxYear { get; set; }

    /// <summary>
    /// 供应商
    /// </summary>
    public string companyName { get; set; }

    public string result { get; set; }
}

/// <summary>
/// 关键词搜索一页的结果
/// </summary>
public class AliItemSearchResponse
{
    public int totalCount { get; set; }

    public bool hasMore { get; set; }

    public List<AliItemResponseDto> data { get; set; }
}
