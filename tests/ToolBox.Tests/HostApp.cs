using System.Reflection;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Host;

namespace ToolBox.Tests;

/// <summary>
/// The services as Program.Main joins them, with the Configs and the working folder of the Host
/// output (the start command runs there), a temporary database and a WinForms synchronization
/// context. Settings given here replace the shipped ones (e.g. "AppConfig:AccountApiUrl").
/// </summary>
public sealed class HostApp : IDisposable
{
    public static readonly string HostDir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "003_ToolBoxHost", "bin", "Debug", "net48"));

    private readonly string _dbFile = Path.GetTempFileName();

    private readonly string _cwd = Environment.CurrentDirectory;

    private readonly SynchronizationContext _context = SynchronizationContext.Current;

    public HostApp(Dictionary<string, string> settings = null)
    {
        var program = typeof(MainForm).Assembly.GetType("ToolBox.Host.Program");
        var values = new Dictionary<string, string>(settings ?? new Dictionary<string, string>()) { ["ToolBoxConn"] = "Data Source=" + _dbFile };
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
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        Get<IUpgradeDbService>().UpgradeDb("", "");
    }

    public ServiceProvider Provider { get; }

    public T Get<T>()
    {
        return Provider.GetRequiredService<T>();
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

    public void Dispose()
    {
        Environment.CurrentDirectory = _cwd;
        SynchronizationContext.SetSynchronizationContext(_context);
        Provider.Dispose();
        File.Delete(_dbFile);
    }
}
