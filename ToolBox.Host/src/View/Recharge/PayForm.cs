/*
 * Shows a payment page given as HTML and polls CheckPaySuccess about every three seconds. When
 * payment is reported it closes with DialogResult.OK. PayInit must store the HTML before the form
 * is shown, because the browser loads it in Shown.
 */
using Microsoft.Web.WebView2.WinForms;
using ToolBox.Domain.Services;

namespace ToolBox.Host.View.Recharge
{
    /// <summary>
    /// 支付窗体：显示服务端返回的支付页面，并每隔几秒询问是否已支付，支付成功后关闭
    /// </summary>
    public class PayForm : Form
    {
        private readonly ISoltefenAPIService _soltefenAPIService;
        private WebView2 webView;
        private System.Windows.Forms.Timer checkTimer;
        private string _html;

        public PayForm(ISoltefenAPIService soltefenAPIService)
        {
            _soltefenAPIService = soltefenAPIService;
            webView = new WebView2 { Dock = DockStyle.Fill };
            // Measured from the end of one check to the next tick, since the timer is stopped
            // while a check runs.
            checkTimer = new System.Windows.Forms.Timer { Interval = 3000 };
            checkTimer.Tick += checkTimer_Tick;
            Controls.Add(webView);
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            Text = "支付";
            Shown += PayForm_Shown;
            FormClosed += (s, e) => checkTimer.Stop();
        }

        /// <summary>
        /// 设置要显示的支付页面（HTML），窗体显示时载入
        /// </summary>
        public void PayInit(string html)
        {
            _html = html;
        }

        private async void PayForm_Shown(object sender, EventArgs e)
        {
            await webView.EnsureCoreWebView2Async();
            webView.CoreWebView2.NavigateToString(_html);
            checkTimer.Start();
        }

        private async void checkTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a slow request from overlapping the next tick. A null, failed
            // or false result restarts polling only while the form is visible.
            checkTimer.Stop();
            var result = await _soltefenAPIService.CheckPaySuccess();
            if (result != null && result.Success && result.Data == true)
            {
                MessageBox.Show("支付成功", "提示");
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            if (Visible)
            {
                checkTimer.Start();
            }
        }
    }
}
