using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Models.Payment;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;

namespace ToolBox.Domain.Services;

/// <summary>
/// 商品、类目属性及账户接口
/// </summary>
public interface ISoltefenAPIService : IDomainService
{
    Task<GetTaoBaoGoodsDto?> GetGoods(int sysId, string itemKey);

    Task<GetTaoBaoSchemaDto?> GettaoBaoSchemaData(string cId);

    Task<Result<string?>> GetImageVerifyCode(ImageVerifyCodeRequest request);

    Task<Result<LoginByPhoneResponse?>> LoginByAccountAsync(LoginByPhoneRequest request);

    Task<Result<LoginByPhoneResponse?>> LoginByPhoneAsync(LoginByPhoneRequest request);

    Task<Result<LoginByPhoneResponse?>> RegisterAsync(LoginByPhoneRequest request);

    Task<Result<string?>> ResetPasswordAsync(LoginByPhoneRequest request);

    Task<Result<string?>> SendPhoneVerifyCodeAsync(SendPhoneVerifyCodeRequest request);

    Task<Result<List<AppOrderInfoResponse?>?>> GetPayAppInfo();

    Task<Result<List<UserOrderModel?>?>> Orderlist();

    Task<Result<bool?>> CancelOrder(int UserOrderId);

    Task<Result<string?>> OrderPay(GetPayRequest model);

    Task<Result<string?>> GetOrderPay(GetPayRequest model);

    Task<Result<bool?>?> CheckPaySuccess();

    Task<Result<GetUserInfoResponse>> GetUserInfoAsync();

    Task<Result<UserFwOrderResponse?>> GetUserFwOrderAsync(UserFwOrderRequest request);

    Task<Result<string?>> ResetPhoneAsync(LoginByPhoneRequest request);

    Task<Result<bool?>> UpdateUserInfo(UpdateUserInfoRequest? request);

    Task<Result<string?>> SaveOperationRecordAsync(UserOperationRecordRequest request);

    Task<Result<List<GetUserCouponResponse?>?>> GetUserCouponAsync(GetUserCouponRequest request);

    Task<Result<int>> ExchangeCouponCode(ExchangeCouponCodeRequest? request);

    Task<string?> GetPublicIPAddressAsync();

    Task<string?> GetAuthToken();
}
