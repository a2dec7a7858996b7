/*
 * Holds one product's detail: main and description image lists, spec groups whose values may carry
 * an image, base attributes as lists of strings, SKU entries in short and full text, a video URL
 * and a title.
 */
namespace ToolBox.Host.View.ProductCollectionView.Dto;

public class GetProductDetailDto
{
    public List<string> MainPicArr { get; set; }
    public List<string> DescPicArr { get; set; }
    public List<DetailSpec> SpecArr { get; set; }
    public List<List<string>> BaseAttr { get; set; }
    public List<DetailSkuInfoItem> skuArr { get; set; }
    public string VideoUrl { get; set; }
    public string Title { get; set; }
}

public class DetailSpec
{
    public string Name { get; set; }
    public List<DetailValue> Value { get; set; }

}

public class DetailValue
{
    public string Img { get; set; }
    public string ValueName { get; set; }
}

public class DetailSkuInfoItem
{
    public string skuInfoShort { get; set; }
    public string skuInfo { get; set; }
}
