namespace ToolBox.Domain.Models.Response;

/// <summary>
/// 旺旺号对应的店铺
/// </summary>
public class AliShopUrlGetResponse
{
    public List<AliShopUrlItem> list { get; set; }
}

public class AliShopUrlItem
{
    public string loginId { get; set; }

    public string wangpuUrl { get; set; }
}
