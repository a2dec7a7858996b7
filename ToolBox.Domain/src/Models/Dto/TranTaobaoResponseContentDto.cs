namespace ToolBox.Domain.Models.Dto;

/// <summary>
/// 淘宝商品详情返回 (the parts DownloadService reads)
/// </summary>
public class TranTaobaoResponseContentDto
{
    public TaobaoDetailData data { get; set; }
}

public class TaobaoDetailData
{
    public TaobaoDetailItem item { get; set; }

    public TaobaoPcTrade pcTrade { get; set; }

    public TaobaoComponentsVO componentsVO { get; set; }

    public TaobaoSkuCore skuCore { get; set; }

    public TaobaoSkuBase skuBase { get; set; }
}

public class TaobaoDetailItem
{
    public string itemId { get; set; }

    public string title { get; set; }

    public List<string> images { get; set; }

    public List<TaobaoVideo> videos { get; set; }

    public string TDesc { get; set; }
}

public class TaobaoVideo
{
    public string url { get; set; }
}

public class TaobaoPcTrade
{
    public TaobaoPcBuyParams pcBuyParams { get; set; }
}

public class TaobaoPcBuyParams
{
    public string region { get; set; }
}

public class TaobaoComponentsVO
{
    public TaobaoPriceVO priceVO { get; set; }

    public TaobaoExtensionInfoVO extensionInfoVO { get; set; }
}

public class TaobaoPriceVO
{
    public TaobaoPrice price { get; set; }
}

public class TaobaoPrice
{
    public string priceText { get; set; }
}

public class TaobaoExtensionInfoVO
{
    public List<TaobaoExtensionInfo> infos { get; set; }
}

public class TaobaoExtensionInfo
{
    public string title { get; set; }

    public List<TaobaoExtensionInfoItem> items { get; set; }
}

public class TaobaoExtensionInfoItem
{
    public List<string> text { get; set; }
}

public class TaobaoSkuCore
{
    public Dictionary<string, TaobaoSku2Info> sku2info { get; set; }
}

public class TaobaoSku2Info
{
    public long quantity { get; set; }

    public string price { get; set; }
}

public class TaobaoSkuBase
{
    public List<TaobaoSkuProp> props { get; set; }

    public List<TaobaoSkuItem> skus { get; set; }
}

public class TaobaoSkuProp
{
    public string pid { get; set; }

    public string name { get; set; }

    public List<TaobaoSkuPropValue> values { get; set; }
}

public class TaobaoSkuPropValue
{
    public string vid { get; set; }

    public string name { get; set; }

    public string image { get; set; }
}

public class TaobaoSkuItem
{
    public string skuId { get; set; }

    public string propPath { get; set; }
}
