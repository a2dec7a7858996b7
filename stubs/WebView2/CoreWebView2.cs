// Stand-in for the WebView2 browser core: navigation only records the address, and the cookies are the
// ones the person pasted into the WebView2 stand-in.
namespace Microsoft.Web.WebView2.Core;

using Microsoft.Web.WebView2.WinForms;

public class CoreWebView2
{
    private readonly WebView2 view;

    internal CoreWebView2(WebView2 view)
    {
        this.view = view;
    }

    public string Source { get; private set; } = "about:blank";

    public CoreWebView2CookieManager CookieManager { get; } = new CoreWebView2CookieManager();

    /// <summary>Never raised: no page runs to ask for a window.</summary>
    public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested { add { } remove { } }

    public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

    /// <summary>Raises the control's NavigationStarting; unless cancelled, the control shows the address.</summary>
    public void Navigate(string uri)
    {
        if (view.OnNavigationStarting(uri))
        {
            Source = uri;
        }
    }

    /// <summary>Shows the text of the page (no page runs here); the source becomes about:blank.</summary>
    public void NavigateToString(string htmlContent)
    {
        Source = "about:blank";
        view.ShowPage(htmlContent);
    }

    /// <summary>Takes "name=value" pairs split by ";" or new lines (a leading "Cookie:" is dropped) and
    /// completes the navigation.</summary>
    internal void Confirm(string pasted)
    {
        var text = pasted.Trim();
        if (text.StartsWith("Cookie:", StringComparison.OrdinalIgnoreCase))
        {
            text = text.Substring("Cookie:".Length);
        }
        CookieManager.Cookies = text.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(pair => pair.Trim())
            .Where(pair => pair.IndexOf('=') > 0)
            .Select(pair => new CoreWebView2Cookie(pair.Substring(0, pair.IndexOf('=')).Trim(), pair.Substring(pair.IndexOf('=') + 1).Trim()))
            .ToList();
        NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(true));
    }
}

public class CoreWebView2CookieManager
{
    internal List<CoreWebView2Cookie> Cookies { get; set; } = new List<CoreWebView2Cookie>();

    /// <summary>The cookies pasted for the session; the stand-in keeps one session, whatever the address.</summary>
    public Task<List<CoreWebView2Cookie>> GetCookiesAsync(string uri) => Task.FromResult(new List<CoreWebView2Cookie>(Cookies));
}

public class CoreWebView2Cookie
{
    internal CoreWebView2Cookie(string name, string value)
    {
        Name = name;
        Value = value;
    }

    public string Name { get; }

    public string Value { get; }
}

public class CoreWebView2Environment
{
}

public class CoreWebView2CreationProperties
{
}

public class CoreWebView2NavigationStartingEventArgs : EventArgs
{
    internal CoreWebView2NavigationStartingEventArgs(string uri)
    {
        Uri = uri;
    }

    public string Uri { get; }

    public bool Cancel { get; set; }
}

public class CoreWebView2NavigationCompletedEventArgs : EventArgs
{
    internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess)
    {
        IsSuccess = isSuccess;
    }

    public bool IsSuccess { get; }
}

public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
{
    public string Uri { get; }

    public bool Handled { get; set; }
}
