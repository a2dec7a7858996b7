/*
 * Calls a supplier API over HTTP to get a shop's URLs from a wangwang name and a member id from a
 * shop URL. Both API calls serialize the request to JSON and Base64-encode it. They then sign it
 * with GetSign, using the app key and secret plus a timestamp, and post it wrapped in an
 * OpenRequestDto. The reply's Data field is Base64-decoded and then deserialized into the result
 * type. GetMemberIdByShopUrl falls back to scraping a GBK-encoded dutyFree.htm page when the API
 * gives no id, and it swallows any exception.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Text;
using System.Text.RegularExpressions;
using ToolBox.Common;
using ToolBox.Domain.Models;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;

namespace ToolBox.Infrastructure.Services;

public class AliSupplierService : IAliSupplierService, IDomainService
{
    private readonly HttpClientHelper _httpClientHelper;
    private ILogger<AliSupplierService> _logger;



    public AliSupplierService(HttpClientHelper httpClientHelper, ILogger<AliSupplierService> logger)
    {
        _httpClientHelper = httpClientHelper;
        _logger = logger;
    }
    /// <summary>
    /// Uses the base URL from AppConfig, or this fixed fallback when the setting is null.
    /// </summary>
    private readonly string _apiUrl= AppConfig.SupplierApiUrl ?? "http://supplierapi.example";

    private readonly string _alishopUrlRequestUrl = "/api/AliApi/GetAliShopUrls";
    private readonly string _getmemberIdRequestUrl = "/api/AliApi/GetMemberIdByShopUrl";

    private string _appKey = "YOUR_APP_KEY";
    private string _appSecret = "YOUR_APP_SECRET";

    public async Task<AliShopUrlGetResponse?> GetSupplierList(string wangwang)
    {
        var requestStr = Newtonsoft.Json.JsonConvert.SerializeObject(new AliShopUrlGetRequest()
        {
            wangwang = wangwang
        });
        requestStr = requestStr.ToBase64();
        // Local time as fourteen digits, year through second. The same string is both signed and
        // sent as Time.
        var time = DateTime.Now.ToString("yyyyMMddHHmmss");
        var sign = GetSign(requestStr, time);
        var openRequestDto = new OpenRequestDto<string, string, string, string>(_appKey, time, requestStr, sign);
        var param = Newtonsoft.Json.JsonConvert.SerializeObject(openRequestDto);
        var response = await _httpClientHelper.PostAsync(_apiUrl + _alishopUrlRequestUrl, param, "application/json", "application/json");
        // Only a null or empty body returns null here. Any other body goes straight into
        // OpenResultDto deserialization.
        if (string.IsNullOrEmpty(response))
        {
            return null;
        }
        var responseResult = Newtonsoft.Json.JsonConvert.DeserializeObject<OpenResultDto>(response);
        return Newtonsoft.Json.JsonConvert.DeserializeObject<AliShopUrlGetResponse?>(responseResult.Data.FromBase64(Encoding.UTF8));
    }


    public async Task<GetMemberIdResponse?> GetMemberIdByShopUrlData(string shopUrl)
    {
        var requestStr = Newtonsoft.Json.JsonConvert.SerializeObject(new GetMemberIdRequest()
        {
            supplierDomain = shopUrl
        });
        requestStr = requestStr.ToBase64();
        var time = DateTime.Now.ToString("yyyyMMddHHmmss");
        var sign = GetSign(requestStr, time);
        var openRequestDto = new OpenRequestDto<string, string, string, string>(_appKey, time, requestStr, sign);
        var param = Newtonsoft.Json.JsonConvert.SerializeObject(openRequestDto);
        var response = await _httpClientHelper.PostAsync(_apiUrl + this._getmemberIdRequestUrl, param, "application/json", "application/json");
        if (string.IsNullOrEmpty(response))
        {
            return null;
        }
        var responseResult = Newtonsoft.Json.JsonConvert.DeserializeObject<OpenResultDto>(response);
        var data = responseResult.Data.FromBase64(Encoding.UTF8);
        // A null decoded Data also yields null, unlike GetSupplierList, which skips this check.
        if (data == null)
        {
            return null;
        }
        return Newtonsoft.Json.JsonConvert.DeserializeObject<GetMemberIdResponse?>(data);
    }

    public async Task<string> GetMemberIdByShopUrl(string shopUrl)
    {
        // Starts empty, so every failure path returns an empty string rather than null.
        var memberId = string.Empty;
        try
        {
            var memberIdResult = await GetMemberIdByShopUrlData(shopUrl);
            if (memberIdResult != null)
            {
                memberId = memberIdResult.memberId;
            }
            // Reached when the API returned nothing or a blank memberId.
            if (string.IsNullOrWhiteSpace(memberId))
            {
                //来源于/dutyFree.htm页面
                Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                var item_url = shopUrl + "/app/dutyFree.htm";
                // The code-page provider registered just above is what lets GetEncoding("gbk")
                // resolve, so the page is decoded as GBK.
                string html = _httpClientHelper.GetHtml(item_url, Encoding.GetEncoding("gbk"));
                if (!string.IsNullOrWhiteSpace(html))
                {
                    //形如 &atp_isdpp=b2b%2D... 或 &atp_isdpp=b2b-...
                    Regex r = new Regex(@"&atp_isdpp=(?<itemCode>[\w%-]*)", RegexOptions.IgnoreCase);
                    Match m = r.Match(html);
                    if (m.Success && m.Groups["itemCode"].Success)
                    {
                        memberId = m.Groups["itemCode"].Value;//获得会员id
                        //替换掉%2d
                        memberId = System.Net.WebUtility.UrlDecode(memberId).Substring(2);
                    }
                }
            }
        }
        catch (Exception)
        {

        }
        // After an exception, this returns whatever memberId held at that point, which may be
        // empty.
        return memberId;
    }

    /// <summary>
    /// Concatenates each pair as key then value with no separators and returns MD5Crypt.Encrypt of
    /// the result. A pair with an empty key or value adds nothing, so an empty data string leaves
    /// Data out of the signature.
    /// </summary>
    private string GetSign(string data, string time)
    {
        var signsDic = new Dictionary<string, string>
        {
           { "AppKey",_appKey },
           { "AppSecret", _appSecret },
           { "Data", data },
           { "Time", time }
        };
        var runValue = new StringBuilder();
        foreach (var s in signsDic)
        {
            var key = s.Key;
            var value = s.Value;
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                runValue.Append(key).Append(value);
            }
        }
        return MD5Crypt.Encrypt(runValue.ToString());
    }
}
