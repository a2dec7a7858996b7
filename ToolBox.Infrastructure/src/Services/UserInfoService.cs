/*
 * Supplies the current user's profile and checks whether the user may perform a paid operation,
 * both through ISoltefenAPIService. GetUserInfoAsync keeps the profile in the shared IMemoryCache
 * under a fixed key. GetPermission combines three things: a login token check, the user's service
 * order for the requested product type, and an operation record sent with the public IP.
 */
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ToolBox.Domain;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;

namespace ToolBox.Infrastructure.Services
{
    public class UserInfoService : IUserInfoService
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IMemoryCache _cache;
        public UserInfoService(ISoltefenAPIService soltefenAPIService, IMemoryCache memoryCache) 
        {
            _soltefenAPIService = soltefenAPIService;
            _cache = memoryCache;
        }

        public async Task<GetUserInfoResponse> GetUserInfoAsync()
        {
            var cacheKey = string.Format("ToolBox:User:Info");
            // Only a successful response is cached, and no expiry is set here; after a failure the
            // method returns null, and the next call asks the service again.
            var userResponse = _cache.Get<GetUserInfoResponse>(cacheKey);
            if (userResponse == null)
            {
                var resp = await _soltefenAPIService.GetUserInfoAsync();
                if (resp != null && resp.Success)
                {
                    _cache.Set(cacheKey, resp.Data);
                    userResponse = resp.Data;
                }
            }
            return userResponse;
        }

        public async Task<Result<int>> GetPermission(UserOperationRecordRequest userOperationRecordRequest)
        {
            // The result starts as the permission error, so any path that does not replace it
            // reports that the user must renew.
            var result = new Result<int>();
            result.Success = false;
            result.ErrorMessage = "没有操作权限，请充值续订";
            result.ErrorCode = ErrorCode.UserPermissionErr.GetHashCode();
            // Without an auth token, the user is told to log in and no operation record is saved.
            if (string.IsNullOrEmpty(await _soltefenAPIService.GetAuthToken()))
            {
                result.Success = false;
                result.ErrorMessage = "请登录";
                result.ErrorCode = ErrorCode.UserNotLoginErr.GetHashCode();
                return result;
            }
            var respPermission = await _soltefenAPIService.GetUserFwOrderAsync(new UserFwOrderRequest() { SaleProductType = userOperationRecordRequest.SaleProductType });
            if (respPermission != null && respPermission.Success)
            {
                // Permission needs a successful response whose order ends after the local current
                // time; a missing order or a past EndDate falls through to the permission error.
                if (respPermission.Data != null && respPermission.Data.EndDate > DateTime.Now)
                {
                    result.Success = true;
                    result.ErrorMessage = "";
                    result.ErrorCode = ErrorCode.Success.GetHashCode();
                    userOperationRecordRequest.Ip = await _soltefenAPIService.GetPublicIPAddressAsync();
                    var res1 = await _soltefenAPIService.SaveOperationRecordAsync(userOperationRecordRequest);
                    return result;
                }
            }
            else if(respPermission != null && !respPermission.Success && respPermission.ErrorCode== ErrorCode.UserNotLoginOtherErr.GetHashCode())
            {
                // When the account is logged in elsewhere, the cached token under
                // ToolBox:User:Token is removed and no operation record is saved.
                var cacheKey = string.Format("ToolBox:User:Token");
                _cache.Remove(cacheKey);
                result.Success = false;
                result.ErrorMessage = "账号在另外地方登录，请重新登录";
                result.ErrorCode = ErrorCode.UserNotLoginOtherErr.GetHashCode();
                return result;
            }
            // A denied or failed check is still recorded with the public IP before the permission
            // error is returned; the result of the save is not inspected.
            userOperationRecordRequest.Ip = await _soltefenAPIService.GetPublicIPAddressAsync();
            var res = await _soltefenAPIService.SaveOperationRecordAsync(userOperationRecordRequest);
            return result;
        }
    }
}
