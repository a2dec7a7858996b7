// Stand-in for the category-schema service (Data/schema/<cid>.xml) and the category-mapping
// service (Data/categories.json).
using Newtonsoft.Json.Linq;

namespace ApiServer.Routes;

public sealed class CategoryRoutes : IRouteFile
{
    public void Map(StandInServer server)
    {
        server.Map("POST", "/api/Distribution/GetSchemaData", Schema);
        server.Map("POST", "/category/getMappingGj", Mapping);
    }

    /// <summary>{Data: the category's schema XML, Msg}; Data null when the category has none.</summary>
    private static void Schema(Call call)
    {
        var cid = call.Str("cid") ?? "";
        var file = Path.Combine(call.Store.DataDir, "schema", cid + ".xml");
        if (cid.Length == 0 || !cid.All(char.IsDigit) || !File.Exists(file))
        {
            call.Reply(new { Data = (string)null, Msg = "类目" + cid + "没有属性模板" });
            return;
        }
        call.Reply(new { Data = File.ReadAllText(file), Msg = "" });
    }

    /// <summary>
    /// The shop category for a source category (fromSysId + sortId), else for the first word of a
    /// category found in the item's name: {code, msg, data{toLeaf, toSortId, toPath}}.
    /// </summary>
    private static void Mapping(Call call)
    {
        var fromSysId = call.Int("fromSysId");
        var sortId = call.Str("sortId");
        var name = (call.Str("itemName") ?? "") + " " + call.Str("leafName");
        var leaves = call.Store.Data("categories.json").OfType<JObject>().ToList();
        var leaf = string.IsNullOrEmpty(sortId) ? null : leaves.FirstOrDefault(l =>
            l["from"].Any(f => (int)f["sysId"] == fromSysId && (string)f["sortId"] == sortId));
        leaf ??= leaves.FirstOrDefault(l => l["words"].Values<string>().Any(name.Contains));
        if (leaf == null)
        {
            call.Reply(new { code = 1, msg = "未匹配到类目", data = (object)null });
            return;
        }
        call.Reply(new { code = 0, msg = "", data = new { toLeaf = (string)leaf["toLeaf"], toSortId = (string)leaf["toSortId"], toPath = (string)leaf["toPath"] } });
    }
}
