namespace ToolBox.Host.Dtos.AliFenXiao;

/// <summary>
/// 链接过滤分析和店铺商品过滤页面保存的筛选条件（输入框的原文）
/// </summary>
public class FilterSetting
{
    public int tasknum { get; set; }

    public string sendtime { get; set; }

    public string postfee { get; set; }

    public string batchnum { get; set; }

    public string priceMin { get; set; }

    public string priceMax { get; set; }

    public string saleNumMin { get; set; }

    public string saleNumax { get; set; }

    public string minNum { get; set; }

    public string maxNum { get; set; }

    public bool filtertitle { get; set; }

    public bool filterbrand { get; set; }

    public bool filtercargonumber { get; set; }

    public bool filtercategory { get; set; }

    public bool filterisonepase { get; set; }

    public bool filtersevenday { get; set; }
}
