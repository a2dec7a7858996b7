using ToolBox.Domain.Models.Response;

namespace ToolBox.Domain.Services;

/// <summary>
/// 1688供应商服务
/// </summary>
public interface IAliSupplierService : IDomainService
{
    Task<AliShopUrlGetResponse?> GetSupplierList(string wangwang);

    Task<string> GetMemberIdByShopUrl(string shopUrl);
}
