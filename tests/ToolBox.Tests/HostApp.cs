using System.Reflection;
using System.Windows.Forms;
using ApiServer;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Host;
using Xunit;

namespace ToolBox.Tests;

/// <summary>
/// The services as Program.Main joins them, with the Configs and the working folder of the Host
/// output (the start command runs there), a temporary database, a WinForms synchronization context
/// on the test's thread and a <see cref="Dialogs"/> answerer. With a stand-in server, every server
/// address setting points at it; settings, given as configuration keys, override the rest. The windows
/// a test leaves open are disposed at the end.
/// </summary>
public sealed class HostApp : IDisposable
{
    public static readonly string HostDir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "ToolBox.Host", "bin", "Debug", "net48"));

    private static readonly FieldInfo InvokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);

    private readonly string _dbFile = Path.GetTempFileName();

    private readonly string _cwd = Environment.CurrentDirectory;

    private readonly SynchronizationContext _context = SynchronizationContext.Current;

    private readonly StandInServer _server;

    public HostApp(StandInServer server = null, Dictionary<string, string> settings = null)
    {
        _server = server;
        var values = new Dictionary<string, string> { ["ToolBoxConn"] = "Data Source=" + _dbFile };
        if (server != null)
        {
            foreach (var name in new[] { "GoodsApiUrl", "AccountApiUrl", "SchemaApiUrl", "CategoryApiUrl", "SupplierApiUrl", "AliWebUrl", "upgradeDomain" })
            {
                values["AppConfig:" + name] = server.BaseUrl;
            }
            values["AppConfig:IpApiUrl"] = server.BaseUrl + "/ip";
        }
        foreach (var setting in settings ?? new Dictionary<string, string>())
        {
            values[setting.Key] = setting.Value;
        }
        var program = typeof(MainForm).Assembly.GetType("ToolBox.Host.Program");
        program.GetProperty("Configuration").SetValue(null, new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(HostDir, "Configs", "appsettings.json"))
            .AddInMemoryCollection(values)
            .Build());
        var services = new ServiceCollection();
        program.GetMethod("ConfigureServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { services });
        Provider = services.BuildServiceProvider();
        program.GetProperty("ServiceProvider").SetValue(null, Provider);
        Environment.CurrentDirectory = HostDir;
        // Mono's file dialogs start in the desktop folder, which Windows always has and a new Linux user may not.
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        // Mono's WindowsFormsSynchronizationContext posts every continuation through one static control, made
        // on the thread that first built a control; the runner starts a test on whichever thread ended the one
        // before, where those continuations would never run. The control is made anew on this thread.
        var control = new Control();
        control.CreateControl();
        InvokeControl?.SetValue(null, control);
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        Dialogs = new Dialogs();
        Get<IUpgradeDbService>().UpgradeDb("", "");
    }

    public ServiceProvider Provider { get; }

    public Dialogs Dialogs { get; }

    public T Get<T>()
    {
        return Provider.GetRequiredService<T>();
    }

    /// <summary>
    /// Registers the phone with the stand-in through the program's service and keeps its token as a
    /// login does; a paid account gets a 30-day subscription.
    /// </summary>
    public void SignUp(string phone, bool paid = false)
    {
        var api = Get<ISoltefenAPIService>();
        Wait(api.GetImageVerifyCode(new ImageVerifyCodeRequest { ImageVerifyCode = phone }));
        Wait(api.SendPhoneVerifyCodeAsync(new SendPhoneVerifyCodeRequest { Phone = phone, ImgVerifyKey = phone, ImgVerifyCode = _server.ImageCode(phone), VerificationCodeType = 1 }));
        var reply = Wait(api.RegisterAsync(new LoginByPhoneRequest { Phone = phone, Password = "YWJjMTIz", VerifyCode = _server.SmsCode(phone, 1) }));
        Get<IMemoryCache>().Set("ToolBox:User:Token", reply.Data.Token);
        if (paid)
        {
            _server.MarkPaid(phone, DateTime.Now.AddDays(30));
        }
    }

    /// <summary>
    /// Lets the window messages (and the continuations posted to the UI thread) run for a while.
    /// </summary>
    public static void Pump(int milliseconds = 1000)
    {
        for (var end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end;)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>Runs the window messages until done holds; past the time limit the test fails, with what state tells.</summary>
    public static void Until(Func<bool> done, Func<object> state = null, int seconds = 30)
    {
        for (var end = DateTime.Now.AddSeconds(seconds); !done(); Pump(50))
        {
            Assert.True(DateTime.Now < end, "timed out" + (state == null ? "" : ": " + state()));
        }
    }

    public static T Wait<T>(Task<T> task)
    {
        Until(() => task.IsCompleted);
        return task.Result;
    }

    public static void Wait(Task task)
    {
        Until(() => task.IsCompleted);
        task.Wait();
    }

    /// <summary>A private field of a form or control (its designer's controls).</summary>
    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

    /// <summary>Calls a private event handler of a form or control.</summary>
    public static void Call(object owner, string handler, object sender = null, EventArgs args = null) =>
        owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new[] { sender, args ?? EventArgs.Empty });

    /// <summary>The control of this name in root, at any depth, or the field of root of this name.</summary>
    public static Control Find(Control root, string name) => root.Controls.Find(name, true).FirstOrDefault() ?? Field<Control>(root, name);

    /// <summary>Raises Click of the named control (a button, label or picture) as the mouse does.</summary>
    public static void Click(Control root, string name) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(root, name), new object[] { EventArgs.Empty });

    public static void Fill(Control root, params (string Name, string Text)[] fields)
    {
        foreach (var (name, text) in fields)
        {
            Find(root, name).Text = text;
        }
    }

    /// <summary>The texts of a control and of all controls in it.</summary>
    public static string Texts(Control control) => control.Text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(Texts));

    public void Dispose()
    {
        Dialogs.Dispose();
        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        Environment.CurrentDirectory = _cwd;
        SynchronizationContext.SetSynchronizationContext(_context);
        Provider.Dispose();
        File.Delete(_dbFile);
    }
}
