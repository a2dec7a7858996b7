namespace ToolBox.Domain.Models.Request;

/// <summary>
/// 旺旺号查店铺请求
/// </summary>
public class AliShopUrlGetRequest
{
    public string wangwang { get; set; }
}
