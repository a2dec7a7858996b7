/*
 * Wraps two remote HTTP backends: a goods and schema side, whose raw string replies are
 * deserialized here with Newtonsoft.Json, and an account and payment side, whose typed Result
 * replies come from HttpClientHelper.PostAsync<T>. The constructor reads the base URLs once from
 * AppConfig, falling back to defaults, and each method joins a base URL with one of the fixed path
 * fields. Calls that need a login share one instance-level headers dictionary. Each calls
 * GetAuthToken, which removes any earlier Token entry, and then adds the token read from the
 * cache. IMemoryCache backs both the token lookup and the public IP lookup.
 */
using Newtonsoft.Json;
using ToolBox.Common;
using ToolBox.Domain;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Models.Payment;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json.Linq;

namespace ToolBox.Infrastructure.Services;

public class SoltefenAPIService : ISoltefenAPIService
{

    /// <summary>
    /// Every request in this class goes through this helper, both the string-returning
    /// GetAsync/PostAsync and the generic PostAsync&lt;T&gt;.
    /// </summary>
    private readonly HttpClientHelper _httpClientHelper;
    /// <summary>
    /// Read for the auth token key and read and written for the public IP key.
    /// </summary>
    private readonly IMemoryCache _cache;
    private readonly string _getTaoBaoGoodsRequestUrl = "/api/External/GetGoods";
    private readonly string _getSchemaData = "/api/Distribution/GetSchemaData";
    //远程请求API****************************************************

    private readonly string _LoginByAccountRequestUrl = "/api/Login/LoginByAccount";
    private readonly string _loginbyphoneRequestUrl = "/api/login/loginbyphone";
    private readonly string _registerRequestUrl = "/api/login/register";
    private readonly string _resetpasswordRequestUrl = "/api/login/resetpassword";
    private readonly string _getimageverifycodeRequestUrl = "/api/login/getimageverifycode";
    private readonly string _sendphoneverifycodeRequestUrl = "/api/login/sendphoneverifycode";
    private readonly string _getpayappinfoRequestUrl = "/api/payment/getpayappinfo";
    private readonly string _orderlistRequestUrl = "/api/payment/orderlist";
    private readonly string _cancelorderRequestUrl = "/api/payment/cancelorder";
    private readonly string _orderpayRequestUrl = "/api/payment/orderpay";
    private readonly string _getorderpayRequestUrl = "/api/payment/getorderpay";
    private readonly string _checkpaysuccessRequestUrl = "/api/payment/checkpaysuccess";
    private readonly string _getuserinfoRequestUrl = "/api/user/getuserinfo";
    private readonly string _getuserfworderRequestUrl = "/api/user/getuserfworder";
    private readonly string _ResetPhoneRequestUrl = "/api/user/ResetPhone";
    private readonly string _UpdateUserInfoRequestUrl = "/api/user/UpdateUserInfo";
    private readonly string _SaveOperationRecordRequestUrl = "/api/user/SaveOperationRecord";
    private readonly string _getusercouponRequestUrl = "/api/usercoupon/getusercoupon";
    private readonly string _ExchangeCouponCodeRequestUrl = "/api/usercoupon/ExchangeCouponCode";
    /// <summary>
    /// Base for the goods endpoint, set once in the constructor from AppConfig.GoodsApiUrl or its
    /// fallback.
    /// </summary>
    string _SoltefenApiUrl = "";
    /// <summary>
    /// Base for every account, payment, user and coupon endpoint, set once from
    /// AppConfig.AccountApiUrl or its fallback.
    /// </summary>
    string _RequsetApiUrl = "";
    /// <summary>
    /// Shared across all calls on this instance, so its contents carry over from one request to the
    /// next. Only the Token key is ever removed.
    /// </summary>
    private Dictionary<string,string> headers = new Dictionary<string, string>();
    public SoltefenAPIService(HttpClientHelper httpClientFactory, IMemoryCache cache)
    {
        _httpClientHelper = httpClientFactory;
        _SoltefenApiUrl = AppConfig.GoodsApiUrl ?? "https://goods-api.example";
        _RequsetApiUrl = AppConfig.AccountApiUrl ?? "https://account-api.example";
        _cache = cache;
        // Added once here and never removed, so it goes with every request that passes this
        // dictionary.
        headers.Add("Request-Terminal","7");
    }
    /// <summary>
    /// Returns null in three cases: an empty reply body, a body that deserializes to null, or any
    /// exception thrown by the request or the parse.
    /// </summary>
    public async Task<GetTaoBaoGoodsDto?> GetGoods(int sysId, string itemKey)
    {
        try
        {
            var url = _SoltefenApiUrl;
            // sysId and itemKey go straight into the query string, with a 30-second timeout.
            var response = await _httpClientHelper.GetAsync($"{url}{_getTaoBaoGoodsRequestUrl}?SysId={sysId}&ItemKey={itemKey}", timeoutSeconds: 30);
            if (string.IsNullOrEmpty(response))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<GetTaoBaoGoodsDto>(response);
        }
        catch (Exception e)
        {
        }
        // Reached only after an exception has been caught and discarded, so callers cannot tell a
        // failure apart from a missing item.
        return null;
    }
    /// <summary>
    /// Uses its own host rather than _SoltefenApiUrl. Nothing is caught here, so exceptions from
    /// the request or deserialization reach the caller; an empty body gives null.
    /// </summary>
    public async Task<GetTaoBaoSchemaDto?> GettaoBaoSchemaData(string cId)
    {
        var payload = new
        {
            cid = cId
        };
        var json = JsonConvert.SerializeObject(payload);
        var response =
            await _httpClientHelper.PostAsync((AppConfig.SchemaApiUrl ?? "https://schema-api.example") + _getSchemaData, json, "application/json", "application/json");
        if (string.IsNullOrEmpty(response))
        {
            return null;
        }
        return JsonConvert.DeserializeObject<GetTaoBaoSchemaDto>(response);
    }
    #region 远程请求
    /// <summary>
    /// This method and the login, register, reset-password and SMS-code methods below post without
    /// the shared headers dictionary, so neither Request-Terminal nor Token is passed to the
    /// helper.
    /// </summary>
    public async Task<Result<string?>> GetImageVerifyCode(ImageVerifyCodeRequest request){
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<string?>>(url+_getimageverifycodeRequestUrl,json, "application/json", "application/json");
    }

    public async Task<Result<LoginByPhoneResponse?>> LoginByAccountAsync(LoginByPhoneRequest request){
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<LoginByPhoneResponse?>>(url+_LoginByAccountRequestUrl,json, "application/json", "application/json");
    }
    public async Task<Result<LoginByPhoneResponse?>> LoginByPhoneAsync(LoginByPhoneRequest request)
    {
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<LoginByPhoneResponse?>>(url+_loginbyphoneRequestUrl,json, "application/json", "application/json");
    }

    public async Task<Result<LoginByPhoneResponse?>> RegisterAsync(LoginByPhoneRequest request)
    {
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<LoginByPhoneResponse?>>(url+_registerRequestUrl,json, "application/json", "application/json");
    }

    public async Task<Result<string?>> ResetPasswordAsync(LoginByPhoneRequest request)
    {
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<string?>>(url+_resetpasswordRequestUrl,json, "application/json", "application/json");
    }

    public async Task<Result<string?>> SendPhoneVerifyCodeAsync(SendPhoneVerifyCodeRequest request)
    {
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<string?>>(url+_sendphoneverifycodeRequestUrl,json, "application/json", "application/json");
    }
    /// <summary>
    /// Every method from here to the end of the region follows the same order: fetch the token, add
    /// it as a header, then post with the shared dictionary.
    /// </summary>
    public async Task<Result<List<AppOrderInfoResponse?>?>> GetPayAppInfo()
    {
        // This call must come first. Dictionary.Add throws ArgumentException on a duplicate key,
        // and GetAuthToken's Remove("Token") is what clears the entry left by the previous call.
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        // The endpoint takes no body fields; an empty string is posted as the JSON payload.
        string json = "";
        return await _httpClientHelper.PostAsync<Result<List<AppOrderInfoResponse?>?>>(url+_getpayappinfoRequestUrl,json, "application/json", "application/json",headers);
    }
    public async Task<Result<List<UserOrderModel?>?>> Orderlist()
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        string json = "";
        return await _httpClientHelper.PostAsync<Result<List<UserOrderModel?>?>>(url+_orderlistRequestUrl,json, "application/json", "application/json",headers);
    }
    public async Task<Result<bool?>> CancelOrder(int UserOrderId)
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        string json = "";
        // The order id travels in the query string, for example UserOrderId=42 gives
        // cancelorder?UserOrderId=42, while the body stays empty.
        return await _httpClientHelper.PostAsync<Result<bool?>>(url+_cancelorderRequestUrl+$"?UserOrderId={UserOrderId}",json, "application/json", "application/json",headers);
    }

    public async Task<Result<string?>> OrderPay(GetPayRequest model)
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        var json = model.ToJson();
        return await _httpClientHelper.PostAsync<Result<string?>>(url+_orderpayRequestUrl,json, "application/json", "application/json",headers);
    }

    public async Task<Result<string?>> GetOrderPay(GetPayRequest model)
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        var json = model.ToJson();
        return await _httpClientHelper.PostAsync<Result<string?>>(url+_getorderpayRequestUrl,json, "application/json", "application/json",headers);
    }
    public async Task<Result<bool?>?> CheckPaySuccess()
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        string json = "";
        // The declared result type allows null, so callers should handle a null reply as well as a
        // Result.
        return await _httpClientHelper.PostAsync<Result<bool?>>(url+_checkpaysuccessRequestUrl,json, "application/json", "application/json",headers);
    }
    public async Task<Result<GetUserInfoResponse>> GetUserInfoAsync()
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        string json = "";
        return await _httpClientHelper.PostAsync<Result<GetUserInfoResponse>>(url+_getuserinfoRequestUrl,json, "application/json", "application/json",headers);
    }

    public async Task<Result<UserFwOrderResponse?>> GetUserFwOrderAsync(UserFwOrderRequest request)
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<UserFwOrderResponse?>>(url+_getuserfworderRequestUrl,json, "application/json", "application/json",headers);
    }

    public async Task<Result<string?>> ResetPhoneAsync(LoginByPhoneRequest request)
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<string?>>(url+_ResetPhoneRequestUrl,json, "application/json", "application/json",headers);
    }
    public async Task<Result<bool?>> UpdateUserInfo(UpdateUserInfoRequest? request){
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        // request is typed as nullable but is serialized without a null check, so the result of
        // ToJson on null decides what is posted.
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<bool?>>(url+_UpdateUserInfoRequestUrl,json, "application/json", "application/json",headers);
    }
    public async Task<Result<string?>> SaveOperationRecordAsync(UserOperationRecordRequest request) {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<string?>>(url + _SaveOperationRecordRequestUrl, json, "application/json", "application/json", headers);
    }
    public async Task<Result<List<GetUserCouponResponse?>?>> GetUserCouponAsync(GetUserCouponRequest request)
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<List<GetUserCouponResponse?>?>>(url + _getusercouponRequestUrl, json, "application/json", "application/json", headers);
    }
    public async Task<Result<int>> ExchangeCouponCode(ExchangeCouponCodeRequest? request)
    {
        var authToken = await GetAuthToken();
        headers.Add("Token", authToken);
        var url = _RequsetApiUrl;
        var json = request.ToJson();
        return await _httpClientHelper.PostAsync<Result<int>> (url + _ExchangeCouponCodeRequestUrl, json, "application/json", "application/json", headers);
    }
    #endregion
    /// <summary>
    /// Looks up the public IP address, serving it from the cache for up to seven days so the
    /// external lookup runs at most once per cache lifetime.
    /// </summary>
    public async Task<string?> GetPublicIPAddressAsync()
    {
        var result = "";
        //优先从缓存读取
        var cacheKey = $"ToolBox:Address:Ip";
        // A missing key gives null, which falls through to the remote lookup just like an empty
        // cached string.
        result = _cache.Get<string>(cacheKey);
        if (!string.IsNullOrEmpty(result))
        {
            return result;
        }
        var url = AppConfig.IpApiUrl ?? "https://ifconfig.me/ip";
        // Short 3-second timeout, so a slow IP service yields an empty reply instead of holding up
        // the caller.
        result = await _httpClientHelper.GetAsync(url, timeoutSeconds: 3);
        if (string.IsNullOrEmpty(result))
        {
            // An empty reply is returned as "" and is not cached, so the next call tries the
            // remote lookup again.
            return "";
        }
        _cache.Set(cacheKey, result, TimeSpan.FromDays(7));
        return result;
    }

    /// <summary>
    /// Reads the token only from the cache and never writes it. It returns "" when no token is
    /// cached, and authenticated calls then send an empty Token header.
    /// </summary>
    public async Task<string?> GetAuthToken()
    {
        // Clears the previous Token entry before the caller adds a new one. Without this, the
        // second authenticated call on this instance would throw on headers.Add.
        headers.Remove("Token");
        var cacheKey = $"ToolBox:User:Token";
        var result = _cache.Get<string>(cacheKey);
        // A cached empty string is returned as is; only a missing entry maps to "".
        if (result != null)
        {
            return result;
        }
        return "";
    }
}
