namespace ToolBox.Domain.Models.Dto;

/// <summary>
/// 1688链接过滤的一行 (link, shop and dropship filters); stored as JSON in aliproduct_taskchild.
/// </summary>
public class AliFilterDto
{
    /// <summary>
    /// 序号
    /// </summary>
    public int id { get; set; }

    public string url { get; set; }

    public string shopUrl { get; set; }

    /// <summary>
    /// 旺旺号
    /// </summary>
    public string sellerLoginId { get; set; }

    public string title { get; set; }

    public double price { get; set; }

    public long saleCount { get; set; }

    /// <summary>
    /// 库存
    /// </summary>
    public int num { get; set; }

    /// <summary>
    /// 运费
    /// </summary>
    public string postageFee { get; set; }

    public string isFeeShipping { get; set; }

    public string brand { get; set; }

    /// <summary>
    /// 货号
    /// </summary>
    public string cargonumber { get; set; }

    /// <summary>
    /// 一件代发 (是/否)
    /// </summary>
    public string isOnePsale { get; set; }

    public string deliveryTime { get; set; }

    /// <summary>
    /// 七天无理由退换 (是/否)
    /// </summary>
    public string qtwlybt { get; set; }

    public string categoryName { get; set; }

    /// <summary>
    /// 起批量
    /// </summary>
    public int minOrderQuantity { get; set; }

    // 代发数据 (ConsignTagItem values)
    public string h48_rate { get; set; }

    public string orderCnt30d { get; set; }

    public string outDistributeCnt { get; set; }

    public string offerPublishDate { get; set; }

    public string canDistributeItemCnt { get; set; }

    public string newItemCnt30d { get; set; }

    public string distributorCnt { get; set; }

    public string returnCnt { get; set; }

    /// <summary>
    /// 支持的面单, comma separated
    /// </summary>
    public string cipherTextChannelList { get; set; }

    /// <summary>
    /// 0 passed, 1 filtered out
    /// </summary>
    public int status { get; set; }

    /// <summary>
    /// 执行结果
    /// </summary>
    public string statusName { get; set; }
}
