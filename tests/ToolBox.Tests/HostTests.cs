using System.Reflection;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Host;
using ToolBox.Host.View.AliFenXiaoView;
using ToolBox.Host.View.ProductCollectionView;
using ToolBox.Host.View.Recharge;
using ToolBox.Host.View.UserInfo;
using Xunit;

namespace ToolBox.Tests;

public class HostTests
{
    /// <summary>
    /// The services as Program.Main joins them, with the Configs and the working folder of the Host
    /// output (the start command runs there) and a temporary database: a missing registration or
    /// resource fails a resolve; a missing icon or upgrade file leaves the main form's start-up
    /// unfinished (no version shown).
    /// </summary>
    [Fact]
    public void The_main_form_and_every_page_of_the_navigation_open()
    {
        var hostDir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "003_ToolBoxHost", "bin", "Debug", "net48"));
        var dbFile = Path.GetTempFileName();
        var program = typeof(MainForm).Assembly.GetType("ToolBox.Host.Program");
        program.GetProperty("Configuration").SetValue(null, new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(hostDir, "Configs", "appsettings.json"))
            .AddInMemoryCollection(new Dictionary<string, string> { ["ToolBoxConn"] = "Data Source=" + dbFile })
            .Build());
        var services = new ServiceCollection();
        program.GetMethod("ConfigureServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { services });
        var provider = services.BuildServiceProvider();
        program.GetProperty("ServiceProvider").SetValue(null, provider);
        var cwd = Environment.CurrentDirectory;
        var context = SynchronizationContext.Current;
        Environment.CurrentDirectory = hostDir;
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        try
        {
            provider.GetRequiredService<IUpgradeDbService>().UpgradeDb("", "");
            var main = provider.GetRequiredService<MainForm>();
            var pages = new[] { typeof(FenXiaoTabsControl), typeof(KeyWordCollectionForm), typeof(AliLinksFilterControl), typeof(AliConsignFilterControl),
                typeof(FilterShopLinkUserControl), typeof(RechargeControl), typeof(UserLoginForm), typeof(UserCenterControl) }
                .Select(type => (Control)provider.GetRequiredService(type)).ToList();
            var productView = provider.GetRequiredService<ProductMainViewControl>();
            foreach (var (view, type) in new[] { (2, typeof(TaskViewControl)), (3, typeof(TaskDetailViewControl)), (1, typeof(ProductCollectionControl)) })
            {
                productView.SwitchView(view, 0);
                Assert.IsType(type, productView.Controls.Cast<Control>().Single());
            }
            for (var i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.Equal("1.00.01", main.Controls.Find("visionlabel", true).Single().Text);
            Assert.Contains(productView, main.Controls.Find("contentPanel", true).Single().Controls.Cast<Control>());
            main.Dispose();
            pages.ForEach(page => page.Dispose());
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
            SynchronizationContext.SetSynchronizationContext(context);
            provider.Dispose();
            File.Delete(dbFile);
        }
    }
}
