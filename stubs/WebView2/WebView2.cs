// Stand-in for the WebView2 browser control. No browser runs here: the control shows the address it was
// sent to and a box where the person pastes the cookies of a session opened at that address in a real
// browser. Confirming raises NavigationCompleted, and the cookie manager then returns the pasted cookies.
// A page handed over as HTML (NavigateToString) is shown as its text.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms;

public class WebView2 : Control, ISupportInitialize
{
    private readonly TextBox address = new TextBox { ReadOnly = true, Dock = DockStyle.Top };
    private readonly TextBox cookies = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
    private readonly Label hint;

    public WebView2()
    {
        hint = new Label
        {
            Dock = DockStyle.Top,
            Height = 60,
            Text = "此处不能显示网页。请在浏览器中打开上面的地址并完成登录，再把该页面的 Cookie（name=value; name2=value2）粘贴到下面，然后点击“确定”。",
        };
        var confirm = new Button { Text = "确定", Dock = DockStyle.Bottom, Height = 32 };
        confirm.Click += (s, e) => CoreWebView2?.Confirm(cookies.Text);
        // Held in a panel: Mono lays a multi-line text box out to its full height only inside one.
        var page = new Panel { Dock = DockStyle.Fill };
        page.Controls.Add(cookies);
        page.Controls.Add(confirm);
        page.Controls.Add(hint);
        page.Controls.Add(address);
        Controls.Add(page);
    }

    public bool AllowExternalDrop { get; set; }

    public CoreWebView2CreationProperties CreationProperties { get; set; }

    public Color DefaultBackgroundColor { get; set; } = Color.White;

    public double ZoomFactor { get; set; } = 1D;

    /// <summary>Null until EnsureCoreWebView2Async has completed.</summary>
    public CoreWebView2 CoreWebView2 { get; private set; }

    public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;

    /// <summary>Completes later on the caller's thread, as a real browser start-up would.</summary>
    public async Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
    {
        await Task.Yield();
        CoreWebView2 ??= new CoreWebView2(this);
    }

    void ISupportInitialize.BeginInit()
    {
    }

    void ISupportInitialize.EndInit()
    {
    }

    /// <summary>Shows the text of a page handed over as HTML, in place of the hint.</summary>
    internal void ShowPage(string html)
    {
        address.Text = "about:blank";
        hint.Height = 200;
        var text = System.Text.RegularExpressions.Regex.Replace(html ?? "", @"<(br|/p|/h\d|/div|/tr|/title)[^>]*>", "\n");
        hint.Text = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", "")).Trim();
    }

    internal bool OnNavigationStarting(string uri)
    {
        var args = new CoreWebView2NavigationStartingEventArgs(uri);
        NavigationStarting?.Invoke(this, args);
        if (!args.Cancel)
        {
            address.Text = uri;
        }
        return !args.Cancel;
    }
}
