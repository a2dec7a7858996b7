// Stand-in for the goods service (Data/goods.json), the public-IP service and the file server
// (files under Data/files: the goods' pictures and video).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer.Routes;

public sealed class GoodsRoutes : IRouteFile
{
    public void Map(StandInServer server)
    {
        server.Map("GET", "/api/External/GetGoods", Goods);
        server.Map("GET", "/ip", call => call.Text(call.Request.RemoteEndPoint.Address.ToString()));
        server.MapPrefix("GET", "/files/", Files);
    }

    /// <summary>
    /// The item stored under SysId + ItemKey (an item lists every SysId it answers to), its links
    /// pointing back at this server; an empty answer when there is none.
    /// </summary>
    private static void Goods(Call call)
    {
        int.TryParse(call.Query("SysId"), out var sysId);
        var item = call.Store.Data("goods.json").OfType<JObject>().FirstOrDefault(i =>
            (string)i["itemId"] == call.Query("ItemKey") && i["SysIds"].Values<int>().Contains(sysId));
        if (item == null)
        {
            call.Text("", "application/json; charset=utf-8");
            return;
        }
        var reply = (JObject)item.DeepClone();
        reply.Remove("SysIds");
        call.Text(reply.ToString(Formatting.None).Replace("{base}", call.BaseUrl), "application/json; charset=utf-8");
    }

    private static void Files(Call call)
    {
        var root = Path.GetFullPath(Path.Combine(call.Store.DataDir, "files"));
        var path = Path.GetFullPath(Path.Combine(root, call.Path.Substring("/files/".Length)));
        if (!path.StartsWith(root + Path.DirectorySeparatorChar))
        {
            call.Text("not found", status: 404);
            return;
        }
        call.SendFile(path);
    }
}
