namespace ToolBox.Host.Dtos.AliFenXiao;

/// <summary>
/// 链接代发分析页面保存的筛选条件
/// </summary>
public class ConsignFilterSetting
{
    public int tasknum { get; set; }

    /// <summary>
    /// 每条链接之间的间隔（毫秒）
    /// </summary>
    public int time { get; set; }

    public List<string> orderTypes { get; set; }

    public string startTime { get; set; }

    public string endTime { get; set; }

    public string batchnum { get; set; }

    public string priceMin { get; set; }

    public string priceMax { get; set; }

    public string saleNumMin { get; set; }

    public string saleNumax { get; set; }

    public int minOrderNum { get; set; }

    public int maxOrderNum { get; set; }

    public int minRate { get; set; }

    public int maxRate { get; set; }

    public bool filtertitle { get; set; }

    public bool filterbrand { get; set; }

    public bool filtercargonumber { get; set; }

    public bool filterpostfee { get; set; }
}
