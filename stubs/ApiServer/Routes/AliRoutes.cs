// Stand-in for the 1688 web endpoints the program's SearchAliGoods calls (Data/offers.json): keyword
// search, dropship advice of an offer, a shop's offer list, and the safety check page. Requests are
// GET /h5/<api>/1.0/?data=<JSON> with the 1688 cookie; answers are {api, v, ret, data}, ret[0]
// starting with SUCCESS when the call went through. The dropship advice asks for the safety check
// (FAIL_SYS_USER_VALIDATE, data.url) unless the cookie carries a signed-in session (__cn_logon__=true)
// or an x5sec that the check page issued.
using Newtonsoft.Json.Linq;

namespace ApiServer.Routes;

public sealed class AliRoutes : IRouteFile
{
    private readonly HashSet<string> _passed = new();

    public void Map(StandInServer server)
    {
        server.Map("GET", "/h5/offer.search/1.0/", Search);
        server.Map("GET", "/h5/distribute.proxyAdvice/1.0/", Advice);
        server.Map("GET", "/h5/shop.offerList/1.0/", ShopOffers);
        server.Map("GET", "/captcha", Captcha);
    }

    private static JObject Data(Call call) =>
        JObject.Parse(string.IsNullOrEmpty(call.Query("data")) ? "{}" : call.Query("data"));

    private static void Answer(Call call, string api, object data, string ret = "SUCCESS::调用成功") =>
        call.Reply(new { api, v = "1.0", ret = new[] { ret }, data });

    private static decimal Num(JToken token) => decimal.TryParse((string)token, out var value) ? value : 0;

    /// <summary>
    /// data {appId, params}: params is the JSON of keywords (every word in the title), beginPage,
    /// pageSize, sortType (0 sales, 1 price up, 2 price down, 3 turnover), priceStart/priceEnd,
    /// saleStart/saleEnd, quantityEnd (start quantity at most), and the service flags.
    /// </summary>
    private static void Search(Call call)
    {
        var p = JObject.Parse((string)Data(call)["params"] ?? "{}");
        var words = ((string)p["keywords"] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        var offers = call.Store.Data("offers.json").OfType<JObject>().Where(o =>
            words.Length > 0 && words.All(((string)o["title"]).Contains)
            && Num(o["price"]) >= Num(p["priceStart"]) && (Num(p["priceEnd"]) <= 0 || Num(o["price"]) <= Num(p["priceEnd"]))
            && Num(o["saleCount"]) >= Num(p["saleStart"]) && (Num(p["saleEnd"]) <= 0 || Num(o["saleCount"]) <= Num(p["saleEnd"]))
            && (Num(p["quantityEnd"]) <= 0 || Num(o["quantityBegin"]) <= Num(p["quantityEnd"]))
            && new[] { "dfby", "yfx", "h48", "baohuan" }.All(s => (bool?)p[s] != true || o["services"].Values<string>().Contains(s)));
        switch ((int?)p["sortType"] ?? 0)
        {
            case 1: offers = offers.OrderBy(o => Num(o["price"])); break;
            case 2: offers = offers.OrderByDescending(o => Num(o["price"])); break;
            case 3: offers = offers.OrderByDescending(o => Num(o["price"]) * Num(o["saleCount"])); break;
            default: offers = offers.OrderByDescending(o => Num(o["saleCount"])); break;
        }
        var all = offers.ToList();
        var size = Math.Max(1, (int?)p["pageSize"] ?? 60);
        var page = Math.Max(1, (int?)p["beginPage"] ?? 1);
        var items = all.Skip((page - 1) * size).Take(size).Select(o => new
        {
            offerId = (string)o["id"], title = (string)o["title"], price = (string)o["price"], saleCount = (string)o["saleCount"],
            rate = (string)o["rate"], delivery = (string)o["delivery"], generation = (string)o["generation"],
            qualifications = (string)o["qualifications"], ctxYear = (string)o["ctxYear"], companyName = (string)o["companyName"]
        });
        Answer(call, "offer.search", new { totalCount = all.Count, hasMore = page * size < all.Count, offerList = items.ToList() });
    }

    /// <summary>data {offerId}: the offer's tags as [{key, value}], or the safety check page's address.</summary>
    private void Advice(Call call)
    {
        var cookie = (call.Header("Cookie") ?? "").Split(';').Select(c => c.Trim()).ToList();
        if (!cookie.Contains("__cn_logon__=true") && !cookie.Any(c => c.StartsWith("x5sec=") && _passed.Contains(c.Substring(6))))
        {
            Answer(call, "distribute.proxyAdvice", new { url = call.BaseUrl + "/captcha?offerId=" + (string)Data(call)["offerId"] }, "FAIL_SYS_USER_VALIDATE::请完成安全验证");
            return;
        }
        var offer = call.Store.Data("offers.json").FirstOrDefault(o => (string)o["id"] == (string)Data(call)["offerId"]);
        var tags = ((JObject)offer?["advice"])?.Properties().Select(t => new { key = t.Name, value = t.Value });
        Answer(call, "distribute.proxyAdvice", new { tagList = tags?.ToList() });
    }

    /// <summary>data {memberId, pageNum, pageSize}: {content {offerList, offerCount, totalCount, hasPage}}.</summary>
    private static void ShopOffers(Call call)
    {
        var data = Data(call);
        var all = call.Store.Data("offers.json").Where(o => (string)o["memberId"] == (string)data["memberId"]).ToList();
        var size = Math.Max(1, (int?)data["pageSize"] ?? 20);
        var page = Math.Max(1, (int?)data["pageNum"] ?? 1);
        var list = all.Skip((page - 1) * size).Take(size).Select(o => new
        {
            id = (string)o["id"], subject = (string)o["title"], price = Num(o["price"]), discountPrice = Num(o["price"]),
            bookedCount = (string)o["saleCount"], quantityBegin = (string)o["quantityBegin"], memberId = (string)o["memberId"]
        });
        Answer(call, "shop.offerList", new { content = new { offerList = list.ToList(), offerCount = all.Count.ToString(), totalCount = all.Count, hasPage = page * size < all.Count ? 1 : 0 } });
    }

    /// <summary>The safety check: opening the page passes it and sets the x5sec cookie the advice then accepts.</summary>
    private void Captcha(Call call)
    {
        var token = Guid.NewGuid().ToString("N");
        _passed.Add(token);
        call.Response.AppendHeader("Set-Cookie", "x5sec=" + token + "; Path=/");
        call.Text("<html><body><h3>安全验证已通过</h3><p>x5sec=" + token + "</p></body></html>", "text/html; charset=utf-8");
    }
}
