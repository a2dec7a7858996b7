/*
 * Runs the main program's upgrade check (IUpgradeAppService) and the updater window (FrmDown)
 * against a StandInServer's update list, which offers version 1.00.02. xUnit builds a fresh
 * instance for each test. The constructor starts the server, saves the shipped updateConfig.xml
 * and points AppStartupInfo at a new temporary install folder. Each case rewrites the config with
 * WriteConfig, and Dispose restores the shipped text and deletes the install folder.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ApiServer;
using ToolBox.Common;
using ToolBox.Domain.Services.Initialization;
using UpdateApp;
using UpdateUtil;
using Xunit;

namespace ToolBox.Tests;

/// <summary>
/// The main program's upgrade check and the updater (UpdateApp) against the update service's
/// stand-in, hosted in this process, and its release folder. The updater's updateConfig.xml (the
/// one beside UpdateApp.exe, which the main program reads too) is written per case and restored.
/// A prompt the updater opens is confirmed by <see cref="Dialogs"/>.
/// </summary>
public sealed class UpdateTests : IDisposable
{
    private readonly StandInServer _server = new StandInServer();
    private readonly string _install = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    /// <summary>
    /// The same file that UpdateConfig and XmlConfigUtil read, in the folder
    /// UpdateConfig.StartPath.
    /// </summary>
    private readonly string _configFile = Path.Combine(UpdateConfig.StartPath, "updateConfig.xml");
    private readonly string _shippedConfig;
    private readonly Dialogs _dialogs = new Dialogs();

    public UpdateTests()
    {
        _server.Start();
        _shippedConfig = File.ReadAllText(_configFile);
        AppStartupInfo.AppBasePath = _install;
        // Starts empty, so that the Main case can show that a missing startup file leaves it
        // unset.
        AppStartupInfo.StartupFile = "";
    }

    public void Dispose()
    {
        _dialogs.Dispose();
        _server.Stop();
        File.WriteAllText(_configFile, _shippedConfig);
        Directory.Delete(_install, true);
    }

    private string ListUrl => _server.BaseUrl + "/update/updatefilelist.xml";

    /// <summary>
    /// lastVer is written empty, so any value it has after a run was recorded by the updater.
    /// </summary>
    private void WriteConfig(string curVer, string listUrl) => new XElement("updateConfig", new XElement("proCode", "ToolBox"),
        new XElement("curVer", curVer), new XElement("lastVer", ""), new XElement("downloadUpdatefileListUrl", listUrl)).Save(_configFile);

    /// <summary>The updater's window after its Next button was pressed.</summary>
    private static FrmDown ClickNext()
    {
        // Show and DoEvents let the form create and load itself before the click, as it would on
        // screen.
        var form = new FrmDown();
        form.Show();
        Application.DoEvents();
        form.btnNextStep.PerformClick();
        return form;
    }

    private static string FinishNote(Form form) => form.Controls.Find("lbllNote", true).Single().Text;

    [Fact]
    public void NeedUpgrade_is_true_only_while_the_installed_version_is_older_than_the_release()
    {
        // UpgradePath is pointed at the updater's folder, so the service reads the config that
        // WriteConfig writes.
        using var app = new HostApp(_server, new Dictionary<string, string> { ["AppConfig:UpgradePath"] = UpdateConfig.StartPath });
        var upgrade = app.Get<IUpgradeAppService>();

        WriteConfig("1.00.01", ListUrl);
        // 1.00.01 is older than the 1.00.02 release, so an upgrade is needed.
        Assert.True(HostApp.Wait(upgrade.NeedUpgrade("/opt/toolbox/ToolBox.Host.exe")).needUpgrade);
        WriteConfig("1.00.02", ListUrl);
        Assert.False(HostApp.Wait(upgrade.NeedUpgrade("/opt/toolbox/ToolBox.Host.exe")).needUpgrade);
        // The check only reads the config; curVer stays as written.
        Assert.Equal("1.00.02", new XmlConfigUtil(_configFile).GetXmlConfig("//curVer"));
    }

    [Fact]
    public void The_updater_installs_the_release_files_and_records_the_new_version()
    {
        WriteConfig("1.00.01", ListUrl);

        using var form = ClickNext();
        // The Next button reads 完成 once the whole download and install has ended.
        HostApp.Until(() => form.btnNextStep.Text == "完成");

        Assert.Equal("应用程序已成功升级到最新版本:1.00.02", FinishNote(form));
        var release = Path.Combine(_server.Store.DataDir, "release", "files");
        foreach (var name in new[] { "更新说明.txt", "Docs/readme.txt" })
        {
            // Docs/readme.txt checks that a file in a subfolder is installed at the same relative
            // path.
            Assert.Equal(File.ReadAllText(Path.Combine(release, name)), File.ReadAllText(Path.Combine(_install, name)));
        }
        // The installed version moves to lastVer and the release becomes curVer.
        Assert.Equal(("1.00.02", "1.00.01"), (UpdateConfig.GetConfigValue("curVer"), UpdateConfig.GetConfigValue("lastVer")));
        // The temp folder used for downloading is removed once the install is done.
        Assert.False(Directory.Exists(Path.Combine(UpdateConfig.StartPath, "temp")));
    }

    [Fact]
    public void The_updater_stops_on_a_missing_startup_file_an_empty_list_address_or_the_latest_version()
    {
        // Main logs the missing file and returns without opening its window.
        typeof(FrmDown).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "/c", Path.Combine(_install, "ToolBox.Host.exe") } });
        // StartupFile is still empty, so the missing file stopped Main before it was recorded.
        Assert.Equal("", AppStartupInfo.StartupFile);

        foreach (var (curVer, listUrl, note) in new[]
                 {
                     ("1.00.01", " ", "程序升级失败！尚未配置升级服务器所在地址！"),
                     ("1.00.02", ListUrl, "当前已经是最新版本[ 1.00.02 ]，不需要进行升级!")
                 })
        {
            WriteConfig(curVer, listUrl);
            using var form = ClickNext();
            // These stops finish inside the click itself, so no waiting is needed before checking.
            Assert.Equal(("完成", note), (form.btnNextStep.Text, FinishNote(form)));
            Assert.Equal(curVer, UpdateConfig.CurVersioin);
        }
        // Neither stop wrote anything into the install folder.
        Assert.Empty(Directory.GetFileSystemEntries(_install));
    }
}
