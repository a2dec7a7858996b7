// Stand-in for the supplier service (Data/shops.json): wangwang ids to 1688 shop addresses and a
// shop address to its member id. Requests are {AppKey, Time, Data, Sign} with Data Base64 of UTF-8
// JSON; answers are {Success, Data} with Data Base64 of UTF-8 JSON.
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer.Routes;

public sealed class SupplierRoutes : IRouteFile
{
    public void Map(StandInServer server)
    {
        server.Map("POST", "/api/AliApi/GetAliShopUrls", ShopUrls);
        server.Map("POST", "/api/AliApi/GetMemberIdByShopUrl", MemberId);
    }

    private static JObject Request(Call call) =>
        JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(call.Str("Data") ?? "")));

    private static void Answer(Call call, object data) => call.Reply(new
    {
        Success = true,
        Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data)))
    });

    /// <summary>wangwang is a list like 'a','b'; the answer lists the shops found.</summary>
    private static void ShopUrls(Call call)
    {
        var names = (Call.Field(Request(call), "wangwang") ?? "").Split(',')
            .Select(n => n.Trim().Trim('\'', '"').Trim()).Where(n => n.Length > 0).ToList();
        var list = call.Store.Data("shops.json").Where(s => names.Contains((string)s["loginId"]))
            .Select(s => new { loginId = (string)s["loginId"], wangpuUrl = (string)s["wangpuUrl"] });
        Answer(call, new { list = list.ToList() });
    }

    /// <summary>supplierDomain is a shop address; shops are compared by host name.</summary>
    private static void MemberId(Call call)
    {
        var host = Host(Call.Field(Request(call), "supplierDomain"));
        var shop = call.Store.Data("shops.json").FirstOrDefault(s => host != null && Host((string)s["wangpuUrl"]) == host);
        Answer(call, new { memberId = (string)shop?["memberId"] ?? "" });
    }

    private static string Host(string url) =>
        Uri.TryCreate(url != null && url.Contains("://") ? url : "https://" + url, UriKind.Absolute, out var uri) ? uri.Host.ToLowerInvariant() : null;
}
