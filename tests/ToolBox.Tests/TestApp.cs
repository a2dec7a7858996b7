using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Common;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Infrastructure;

namespace ToolBox.Tests;

/// <summary>
/// The services as the program joins them (AddInfrastructure) on a temporary SQLite file. Every
/// server URL setting points at a closed local port unless a test sets its own.
/// </summary>
public sealed class TestApp : IDisposable
{
    public const string ClosedUrl = "http://127.0.0.1:1";

    private readonly string _dbFile = Path.GetTempFileName();

    private readonly ServiceProvider _provider;

    public TestApp(bool upgrade = true, Dictionary<string, string> appConfig = null)
    {
        var settings = new Dictionary<string, string> { ["ToolBoxConn"] = "Data Source=" + _dbFile };
        foreach (var name in new[] { "GoodsApiUrl", "AccountApiUrl", "SchemaApiUrl", "CategoryApiUrl", "SupplierApiUrl", "IpApiUrl", "AliWebUrl", "upgradeDomain", "UpgradePath" })
        {
            settings["AppConfig:" + name] = appConfig != null && appConfig.ContainsKey(name) ? appConfig[name] : ClosedUrl;
        }
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
        AppConfig.Initialize(configuration.GetSection("AppConfig"));
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddSingleton<IConfiguration>(configuration);
        services.AddInfrastructure(configuration);
        _provider = services.BuildServiceProvider();
        if (upgrade)
        {
            Get<IUpgradeDbService>().UpgradeDb("", "");
        }
    }

    public T Get<T>()
    {
        return _provider.GetRequiredService<T>();
    }

    public object Get(Type type)
    {
        return _provider.GetRequiredService(type);
    }

    public void Dispose()
    {
        _provider.Dispose();
        File.Delete(_dbFile);
    }
}

/// <summary>
/// An HTTP server on a free local port that answers every request with the handler's status and
/// body; it keeps each request body it was sent.
/// </summary>
public sealed class LocalServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();

    public LocalServer(Func<HttpListenerRequest, (int, string)> handler)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    Requests.Add(context.Request.Url.AbsolutePath + " " + reader.ReadToEnd());
                }
                var (status, body) = handler(context.Request);
                context.Response.StatusCode = status;
                var bytes = System.Text.Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
    }

    public string Url { get; }

    public System.Collections.Concurrent.ConcurrentBag<string> Requests { get; } = new System.Collections.Concurrent.ConcurrentBag<string>();

    public void Dispose()
    {
        _listener.Close();
    }
}
