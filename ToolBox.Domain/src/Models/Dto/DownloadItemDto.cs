using ToolBox.Domain.Entities;

namespace ToolBox.Domain.Models.Dto;

/// <summary>
/// 下载结果：the stored item and the rows built for it.
/// </summary>
public class DownloadItemDto
{
    public from_item FromItem { get; set; }

    public List<from_property> FromPropertys { get; set; }

    public List<from_pics> FromPics { get; set; }

    public List<from_sku> FromSkus { get; set; }

    public string Decs { get; set; }
}
