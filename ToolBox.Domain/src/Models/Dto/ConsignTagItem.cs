namespace ToolBox.Domain.Models.Dto;

/// <summary>
/// 代发数据的一项 (key such as orderCnt30d); value is a number, text or a JSON list of AliMdItem.
/// </summary>
public class ConsignTagItem
{
    public string key { get; set; }

    public object value { get; set; }
}

/// <summary>
/// 面单
/// </summary>
public class AliMdItem
{
    public string name { get; set; }
}
