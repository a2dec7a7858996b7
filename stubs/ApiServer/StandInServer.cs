// Stand-in for the outside servers the program calls (account service, billing, goods service,
// category schema, category mapping, supplier service, public IP, update files): one small HTTP
// server on 127.0.0.1 that works on the data files in its Data folder and on what it is sent.
using System.Net;
using System.Net.Sockets;

namespace ApiServer;

/// <summary>
/// A file of routes. Every class in this assembly that implements it is created once and asked to
/// map its routes when the server is made, so a new route file needs no other change.
/// </summary>
public interface IRouteFile
{
    void Map(StandInServer server);
}

/// <summary>
/// The server. The exe starts it on the port from its command line; a test can host it in its own
/// process with <see cref="Start"/> and <see cref="Stop"/>.
/// </summary>
public sealed class StandInServer : IDisposable
{
    private readonly Dictionary<string, Action<Call>> _routes = new(StringComparer.OrdinalIgnoreCase);
    private readonly List<KeyValuePair<string, Action<Call>>> _prefixRoutes = new();
    private HttpListener _listener;

    /// <param name="dataDir">the data folder; the Data folder beside this assembly when null</param>
    /// <param name="stateFile">where accounts, coupons and orders are kept between runs; memory only when null</param>
    public StandInServer(string dataDir = null, string stateFile = null)
    {
        Store = new Store(dataDir ?? DefaultDataDir(), stateFile);
        foreach (var type in typeof(StandInServer).Assembly.GetTypes()
                     .Where(t => t.IsClass && !t.IsAbstract && typeof(IRouteFile).IsAssignableFrom(t)))
        {
            ((IRouteFile)Activator.CreateInstance(type)).Map(this);
        }
    }

    public Store Store { get; }
    public int Port { get; private set; }
    public string BaseUrl => "http://127.0.0.1:" + Port;

    public static string DefaultDataDir()
    {
        // CodeBase keeps the original folder when the assembly is shadow-copied (test runners).
        var location = new Uri(typeof(StandInServer).Assembly.CodeBase).LocalPath;
        return Path.Combine(Path.GetDirectoryName(location), "Data");
    }

    /// <summary>Answers method + path (the path compared without case).</summary>
    public void Map(string method, string path, Action<Call> handler) => _routes[method + " " + path] = handler;

    /// <summary>Answers method + path for signed-in callers (Token header); the others get "please sign in".</summary>
    public void Map(string method, string path, Action<Call, Account> handler) => Map(method, path, call =>
    {
        var account = call.SignedIn();
        if (account != null)
        {
            handler(call, account);
        }
    });

    /// <summary>Answers method + every path that starts with prefix.</summary>
    public void MapPrefix(string method, string prefix, Action<Call> handler) =>
        _prefixRoutes.Add(new KeyValuePair<string, Action<Call>>(method + " " + prefix, handler));

    /// <summary>Listens on http://127.0.0.1:port/; port 0 takes a free port (see <see cref="Port"/>).</summary>
    public void Start(int port = 0)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Port = port;
        _listener = new HttpListener();
        _listener.Prefixes.Add(BaseUrl + "/");
        _listener.Start();
        var listener = _listener;
        Task.Run(() => Loop(listener));
    }

    public void Stop()
    {
        var listener = _listener;
        _listener = null;
        if (listener != null && listener.IsListening)
        {
            listener.Close();
        }
    }

    public void Dispose() => Stop();

    /// <summary>
    /// Marks an account paid until endDate, for one sale product type or (null) for all of them.
    /// For a test's own process only: no route leads here, and the mark is never saved.
    /// </summary>
    public void MarkPaid(string phone, DateTime endDate, int? saleProductType = null)
    {
        lock (Store)
        {
            var account = Store.State.Accounts.FirstOrDefault(a => a.Phone == phone)
                          ?? throw new InvalidOperationException("no account " + phone);
            Store.PaidUntil[account.Id + ":" + (saleProductType?.ToString() ?? "*")] = endDate;
        }
    }

    /// <summary>
    /// Marks a stored order paid and/or gives it another creation time. For a test's own process only:
    /// no route leads here, and the account's paid period (see <see cref="MarkPaid"/>) stays as it is.
    /// </summary>
    public void SetOrder(int userOrderId, bool paid = false, DateTime? createTime = null)
    {
        lock (Store)
        {
            var order = Store.State.Orders.Single(o => o.UserOrderId == userOrderId);
            order.Status = paid ? 1 : order.Status;
            order.CreateTime = createTime ?? order.CreateTime;
        }
    }

    /// <summary>The image code drawn for key, for a test's own process (it cannot read the picture).</summary>
    public string ImageCode(string key)
    {
        lock (Store) return Store.Captchas.TryGetValue(key, out var code) ? code.Value : null;
    }

    /// <summary>The SMS code last sent to phone for purpose, for a test's own process (it cannot read the console).</summary>
    public string SmsCode(string phone, int purpose)
    {
        lock (Store) return Store.SmsCodes.TryGetValue(phone + ":" + purpose, out var code) ? code.Value : null;
    }

    private async Task Loop(HttpListener listener)
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                break;
            }
            _ = Task.Run(() => Handle(context));
        }
    }

    private void Handle(HttpListenerContext context)
    {
        var call = new Call(context, Store);
        try
        {
            var key = call.Method + " " + call.Path;
            if (!_routes.TryGetValue(key, out var handler))
            {
                handler = _prefixRoutes.FirstOrDefault(r => key.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase)).Value;
            }
            if (handler == null)
            {
                call.Text("not found: " + call.Path, status: 404);
                return;
            }
            lock (Store)
            {
                handler(call);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(call.Method + " " + call.Path + ": " + e);
            try { call.Text(e.Message, status: 500); } catch (Exception) { }
        }
        finally
        {
            try { context.Response.Close(); } catch (Exception) { }
        }
    }
}
