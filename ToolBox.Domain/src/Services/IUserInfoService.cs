using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;

namespace ToolBox.Domain.Services;

/// <summary>
/// 用户信息及功能权限
/// </summary>
public interface IUserInfoService : IDomainService
{
    Task<GetUserInfoResponse> GetUserInfoAsync();

    Task<Result<int>> GetPermission(UserOperationRecordRequest userOperationRecordRequest);
}
