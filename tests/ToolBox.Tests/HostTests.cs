using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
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
    /// A missing registration or resource fails a resolve; a missing icon or upgrade file leaves the
    /// main form's start-up unfinished (no version shown).
    /// </summary>
    [Fact]
    public void The_main_form_and_every_page_of_the_navigation_open()
    {
        using var app = new HostApp();
        var provider = app.Provider;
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
        HostApp.Pump();
        Assert.Equal("1.00.01", main.Controls.Find("visionlabel", true).Single().Text);
        Assert.Contains(productView, main.Controls.Find("contentPanel", true).Single().Controls.Cast<Control>());
        main.Dispose();
        pages.ForEach(page => page.Dispose());
    }
}
