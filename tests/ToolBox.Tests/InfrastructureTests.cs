/*
 * Runs the program's data and HTTP services through HostApp, each test with its own temporary
 * database, and points the HTTP clients at LocalServer instances whose handler picks the status
 * and body for each request path. LocalServer asks the OS for a free loopback port, then answers
 * requests one at a time on a background task until it is disposed.
 */
using System.Net;
using System.Net.Sockets;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Domain.Services.Initialization;
using Xunit;
using static ToolBox.Tests.HostApp;

namespace ToolBox.Tests;

public class InfrastructureTests
{
    /// <summary>
    /// Each start runs the 1.00.01 block again (lastVer stays empty until an upgrade): the rows stay and
    /// the shipped 1688 categories are not added a second time.
    /// </summary>
    [Fact]
    public void UpgradeDb_run_again_keeps_the_rows_and_adds_the_categories_once()
    {
        using var app = new HostApp();
        var tasks = app.Get<ITaskService>();
        // The row is created before the second upgrade run, since HostApp's constructor has
        // already run UpgradeDb once.
        var task = tasks.CreateItemTask(new item_task { Type = 1, CreateTime = DateTime.Now });

        Assert.True(app.Get<IUpgradeDbService>().UpgradeDb("", ""));
        Assert.NotNull(Wait(tasks.TaskFirstOrDefaultAsync(x => x.Id == task.Id)));
        // Exactly these five keys in this order: a repeated insert of the shipped categories would
        // add more entries to the list.
        Assert.Equal(new[] { "10166", "127380009", "127380011", "1038378", "127384001" }, app.Get<ISysSortService>().GetSortList(7).Select(s => s.SortKey));
    }

    [Fact]
    public void Wait_records_are_deleted_by_id_and_all_at_once()
    {
        using var app = new HostApp();
        var tasks = app.Get<ITaskService>();
        Wait(tasks.BatchInsertWaitRecord(new[] { "a", "b", "c" }.Select(name => new waitcollection_record { Name = name }).ToList()));
        // The ids are read back from the table, so the test does not depend on how ids are
        // assigned.
        var ids = Wait(tasks.GetWaitRecordList()).Select(x => x.Id).ToList();

        // ids[0] is passed twice, but only two distinct rows exist among the three ids, so the
        // count is 2 and "b" stays.
        Assert.Equal(2, Wait(tasks.DeleteByIds(new List<int> { ids[0], ids[0], ids[2] })));
        Assert.Equal(new[] { "b" }, Wait(tasks.GetWaitRecordList()).Select(x => x.Name));
        // Only "b" is left, so deleting everything removes one row.
        Assert.Equal(1, Wait(tasks.DeleteAllBySql()));
        Assert.Empty(Wait(tasks.GetWaitRecordList()));
    }

    [Fact]
    public void A_failed_request_reaches_the_callers_as_no_data_and_no_permission()
    {
        // Every request, whatever its path, gets status 500 with an empty body.
        using var server = new LocalServer(request => (500, ""));
        // Only these four addresses are overridden; every other setting keeps its value from
        // appsettings.json.
        using var app = new HostApp(settings: new[] { "GoodsApiUrl", "AccountApiUrl", "SchemaApiUrl", "IpApiUrl" }.ToDictionary(name => "AppConfig:" + name, name => server.Url));
        var api = app.Get<ISoltefenAPIService>();

        Assert.Null(Wait(api.GetGoods(7, "1")));
        Assert.Null(Wait(api.GettaoBaoSchemaData("1")));
        Assert.Null(Wait(api.GetUserFwOrderAsync(new UserFwOrderRequest { SaleProductType = 1 })));
        // The IP lookup reports failure as an empty string rather than null.
        Assert.Equal("", Wait(api.GetPublicIPAddressAsync()));
        // The permission check builds on the failing requests and returns Success false instead of
        // throwing.
        var permission = Wait(app.Get<IUserInfoService>().GetPermission(new UserOperationRecordRequest { SaleProductType = 1 }));
        Assert.False(permission.Success);
    }

    /// <summary>Without an id from the supplier service, the shop's page gives it, its hyphen written either way.</summary>
    [Fact]
    public void The_member_id_read_from_the_shop_page_is_the_same_with_a_plain_or_encoded_hyphen()
    {
        // The two servers differ only in how the hyphen is written; every other path, including
        // the supplier service's, gets a 500.
        using var plain = new LocalServer(request => request.Url.AbsolutePath == "/app/dutyFree.htm" ? (200, "<a href=\"?x=1&atp_isdpp=b2b-2209876543f5e6\">") : (500, ""));
        using var encoded = new LocalServer(request => request.Url.AbsolutePath == "/app/dutyFree.htm" ? (200, "<a href=\"?x=1&atp_isdpp=b2b%2D2209876543f5e6\">") : (500, ""));
        // The supplier service's address is a server that fails it, so the lookup has to fall back
        // to the shop page.
        using var app = new HostApp(settings: new Dictionary<string, string> { ["AppConfig:SupplierApiUrl"] = plain.Url });
        var suppliers = app.Get<IAliSupplierService>();

        var id = Wait(suppliers.GetMemberIdByShopUrl(encoded.Url));
        // The encoded %2D comes back as a plain hyphen.
        Assert.EndsWith("-2209876543f5e6", id);
        Assert.Equal(id, Wait(suppliers.GetMemberIdByShopUrl(plain.Url)));
    }
}

/// <summary>
/// An HTTP server on a free local port that answers every request with the handler's status and
/// body; it keeps each request body it was sent.
/// </summary>
public sealed class LocalServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();

    /// <summary>
    /// The handler gets the request after its body has been read here, so it should go by the URL
    /// and headers only.
    /// </summary>
    public LocalServer(Func<HttpListenerRequest, (int, string)> handler)
    {
        // Port 0 makes the OS choose a free port; the probe is stopped so that HttpListener can
        // bind to that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // HttpListener prefixes must end with a slash.
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                // Requests are awaited one after another, so a slow handler holds back the next
                // request.
                var context = await _listener.GetContextAsync();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    // The recorded entry is the path, a space, then the raw body, so a GET shows
                    // up as the path with a trailing space.
                    Requests.Add(context.Request.Url.AbsolutePath + " " + reader.ReadToEnd());
                }
                var (status, body) = handler(context.Request);
                // The status is set before any body bytes are written, because the headers go out
                // with the first write.
                context.Response.StatusCode = status;
                var bytes = System.Text.Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
    }

    public string Url { get; }

    /// <summary>
    /// A concurrent bag, because the background loop adds to it while the test thread reads it; it
    /// keeps no order.
    /// </summary>
    public System.Collections.Concurrent.ConcurrentBag<string> Requests { get; } = new System.Collections.Concurrent.ConcurrentBag<string>();

    public void Dispose()
    {
        // Closing stops IsListening, which ends the request loop.
        _listener.Close();
    }
}
