namespace ToolBox.Host.View.AliFenXiaoView
{
    using Microsoft.Extensions.Caching.Memory;
    using Microsoft.Web.WebView2.Core;
    using Microsoft.Web.WebView2.WinForms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 验证登录窗体
    /// </summary>
    public class CheckLoginForm : Form
    {
        /// <summary>
        /// 默认阿里登录地址
        /// </summary>
        private string aliManageURL = "https://work.1688.com/";

        /// <summary>
        /// 缓存接口
        /// </summary>
        private readonly IMemoryCache _cache;

        private IContainer components;

        private WebView2 webView;

        /// <summary>
        /// 导航事件
        /// </summary>
        private async void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // 导航成功之后
            if (e.IsSuccess)
            {
                // 获取当前地址的cookie内容
                var url = webView.CoreWebView2.Source.ToString();
                // Only pages on the work.1688.com host count as logged in, and the start address
                // is such a page, so if the first load lands there the form closes straight away.
                if (!string.IsNullOrWhiteSpace(url)
                    && url.StartsWith("https://work.1688.com")
                    && url.IndexOf("https://work.1688.com/") > -1)
                {
                    // 登录成功之后
                    // 通过接口获取Cookie
                    var cookies = await webView.CoreWebView2.CookieManager.GetCookiesAsync(url);
                    if (cookies != null)
                    {
                        // Joins name=value pairs with semicolons, e.g. cookies a=1 and b=2 give
                        // "a=1;b=2"; the entry expires 12 hours after being set and replaces any
                        // earlier value under the key.
                        string cookie_content = string.Join(";", cookies.Select(o => { return o.Name + "=" + o.Value; }));
                        _ = _cache.Set<string>("ToolBox:AliUserCookie", cookie_content, TimeSpan.FromHours(12));
                    }
                    // 验证之后关闭当前窗体
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// 新窗体请求事件
        /// </summary>
        private void CoreWebView2_NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            // Marking the request handled stops a separate popup window; the address loads in this
            // view instead, so it still passes EnsureHttps and the completion check.
            e.Handled = true;
            webView.CoreWebView2.Navigate(e.Uri);
        }

        public CheckLoginForm(IMemoryCache cache)
        {
            InitializeComponent();
            // 初始化窗口位置
            this.StartPosition = FormStartPosition.CenterParent;
            _cache = cache;
            webView.Dock = DockStyle.Fill;
            this.Resize += Form_Resize;
            Navigate();
            webView.NavigationStarting += EnsureHttps;
        }


        private async void Navigate()
        {
            try
            {
                await webView.EnsureCoreWebView2Async();
                webView.CoreWebView2.Navigate(aliManageURL);
                webView.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;
                webView.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
            }
            catch (Exception ex)
            {
                MessageBox.Show("转到指定地址页面时出现异常，" + ex.Message);
            }

        }

        private async void InitializeAsync()
        {
            await webView.EnsureCoreWebView2Async(null);
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            // Sizes the browser from its own offset to the client area's far corner, e.g. a
            // 942×512 client with the browser at (0,6) gives 942×506.
            webView.Size = this.ClientSize - new Size(webView.Location);
        }


        private void EnsureHttps(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            string uri = args.Uri;
            // The check is case-sensitive and rejects every other scheme, so http pages and about:
            // or data: addresses are cancelled too.
            if (!uri.StartsWith("https://"))
            {
                args.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            webView = new WebView2();
            ((ISupportInitialize)webView).BeginInit();
            SuspendLayout();
            // 
            // webView
            // 
            webView.AllowExternalDrop = true;
            webView.CreationProperties = null;
            webView.DefaultBackgroundColor = Color.White;
            webView.Location = new Point(0, 6);
            webView.Name = "webView";
            webView.Size = new Size(943, 504);
            webView.TabIndex = 0;
            webView.ZoomFactor = 1D;
            // 
            // CheckLoginForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(942, 512);
            Controls.Add(webView);
            Name = "CheckLoginForm";
            Text = "验证登录";
            ((ISupportInitialize)webView).EndInit();
            ResumeLayout(false);
        }
    }
}
