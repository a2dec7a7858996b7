using ToolBox.Common;

namespace ToolBox.Domain.Services;

/// <summary>
/// 商品采集服务
/// </summary>
public interface IProductCollectionService : IDomainService
{
    void Export(string path, List<Dictionary<string, object>> values);

    void SaveAsByTemplate(string path, string templatePath, object value);

    List<string> Import(string path);

    Task<bool> DownloadImageAsync(string imageUrl, string localFilePath, ExportFileConfig config = null);
}
