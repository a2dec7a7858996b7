/*
 * Exports dictionary rows or a template-filled workbook to Excel with MiniExcel, collects https
 * links from a sheet, and downloads single images to disk. Import only reads URLs, while
 * DownloadImageAsync fetches one URL and writes its bytes. The download reports any failure by
 * returning false and logging, never by throwing.
 */
using Microsoft.Extensions.Logging;
using MiniExcelLibs;
using System.Net.Http;
using System.IO;
using ToolBox.Common;

namespace ToolBox.Domain.Services;

/// <summary>
/// 商品采集服务
/// </summary>
public class ProductCollectionService : IProductCollectionService, IDomainService
{

    private readonly ILogger<ProductCollectionService> _logger;


    public ProductCollectionService(ILogger<ProductCollectionService> logger)
    {
        _logger = logger;
    }

    #region 导出Excel

    /// <summary>
    /// 导出Excel
    /// </summary>
    /// <param name="path">导出路径</param>
    /// <param name="values">值</param>
    public void Export(string path, List<Dictionary<string, object>> values)
    {
        // Writes a header row into a sheet named Sheet1. ExcelType.UNKNOWN leaves MiniExcel to
        // choose the format from the path's extension.
        MiniExcel.SaveAs(path, values, true, "Sheet1", ExcelType.UNKNOWN);
    }

    /// <summary>
    /// 根据模板导出
    /// </summary>
    /// <param name="path">导出路径</param>
    /// <param name="templatePath">模板路径</param>
    /// <param name="value">值</param>
    public void SaveAsByTemplate(string path, string templatePath, object value)
    {
        // MiniExcel fills the template at templatePath with value and writes the result to path.
        MiniExcel.SaveAsByTemplate(path, templatePath, value);
    }

    #endregion 导出Excel

    #region Excel 图片链接

    /// <summary>
    /// 导入Excel 图片链接
    /// </summary>
    /// <param name="path">Excel路径</param>
    /// <returns></returns>
    public List<string> Import(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            // A null or empty path returns null rather than an empty list.
            return null;
        }
        var list = new List<string>();
        using (var fs = File.OpenRead(path))
        {
            // Reads from A1 without a header row, so each row is a dictionary keyed by column
            // letter.
            var rows = MiniExcel.Query(fs, startCell: "A1", excelType: ExcelType.UNKNOWN).ToList();
            if (rows != null && rows.Count() > 0)
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    var data = (IDictionary<string, object>)rows[i];
                    foreach (var dataItem in data.Values)
                    {
                        // Uses a substring test, so any cell whose text contains "https" anywhere
                        // is added in full. A single row can add several entries, and duplicates
                        // are kept.
                        if (dataItem != null && dataItem.ToString().Contains("https"))
                        {
                            list.Add(dataItem.ToString());
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 根据url下载图片到x指定文件夹
    /// </summary>
    /// <param name="imageUrl">图片的url链接</param>
    /// <param name="localFilePath">下载到本地的文件路径</param>
    /// <param name="config">下载配置[可以为空，为空时不按图片类型过滤]</param>
    public async Task<bool> DownloadImageAsync(string imageUrl, string localFilePath, ExportFileConfig config = null)
    {
        try
        {
            // Strips '+' and '*' from the target path before any other check. A null path throws
            // here and is logged by the last catch.
            localFilePath = localFilePath.Replace("+", "").Replace("*", "");
            if (string.IsNullOrEmpty(imageUrl))
            {
                return false;
            }
            // A null config downloads every type. Each check looks for the extension anywhere in
            // the URL, so ".jpg" URLs are not caught by the .jpeg check.
            if (config != null)
            {

                if (!config.downloadGif && imageUrl.Contains(".gif"))//gif相关
                {
                    return false;
                }
                if (!config.downloadPng && imageUrl.Contains(".png"))//png相关
                {
                    return false;
                }
                if (!config.downloadBmp && imageUrl.Contains(".bmp"))//bmp相关
                {
                    return false;
                }
                if (!config.downloadJpeg && imageUrl.Contains(".jpeg"))//jpeg相关
                {
                    return false;
                }
            }
            using HttpClient client = new();
            HttpResponseMessage response = await client.GetAsync(imageUrl);
            // A non-success status throws HttpRequestException, which the first catch turns into
            // false.
            response.EnsureSuccessStatusCode();

            byte[] imageBytes = await response.Content.ReadAsByteArrayAsync();
            using FileStream fileStream = new(localFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
            await fileStream.WriteAsync(imageBytes, 0, imageBytes.Length);
        }
        catch (HttpRequestException e)
        {
            _logger.LogError(e, "下载图片HTTP请求错误 >> DownloadImageAsync: " + imageUrl);
            return false;
        }
        catch (IOException e)
        {
            _logger.LogError(e, "下载图片IO错误 >> DownloadImageAsync: " + localFilePath);
            return false;
        }
        catch (Exception z)
        {
            _logger.LogError(z, "下载图片错误 >> DownloadImageAsync" + imageUrl);
            return false;
        }
        // Reached only after the bytes have been written to the file.
        return true;
    }


    #endregion

}
