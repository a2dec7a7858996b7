using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Host;
using ToolBox.Host.View.ProductCollectionView;
using Xunit;

namespace ToolBox.Tests;

public class HostTests
{
    /// <summary>
    /// A missing icon or upgrade file leaves the main form's start-up unfinished (no version shown and
    /// no product page); the product page switches between its three views.
    /// </summary>
    [Fact]
    public void The_main_form_shows_the_version_and_the_product_page_switches_its_views()
    {
        using var app = new HostApp();
        var provider = app.Provider;
        var main = provider.GetRequiredService<MainForm>();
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
    }
}
