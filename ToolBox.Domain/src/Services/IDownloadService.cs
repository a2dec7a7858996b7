using System.Linq.Expressions;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;

namespace ToolBox.Domain.Services;

/// <summary>
/// 商品下载服务
/// </summary>
public interface IDownloadService : IDomainService
{
    Task<DownloadItemDto> DownloadItem(string itemKey, string itemUrl, int type, GetTaoBaoGoodsDto productData, int sysId);

    Task<List<from_pics>> GetMainPicList(Expression<Func<from_pics, bool>> predicate);

    Task<List<from_property>> GetPropertyList(Expression<Func<from_property, bool>> predicate);

    Task<from_content?> GetDescPic(Expression<Func<from_content, bool>> predicate);

    Task<from_item> GetFromItem(Expression<Func<from_item, bool>> predicate);
}
