/*
 * Builds an empty window and, while it is still being constructed, resolves a PayForm from the
 * service provider, hands it a fixed HTML payment form and shows it as a modal dialog. The HTML
 * posts its inputs to a payment gateway and includes a script that submits the form automatically.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ToolBox.Host.View.Recharge;

namespace ToolBox.Host
{
    public class Form1 : Form
    {
        private readonly ILogger<Form1> _logger;
        private readonly IServiceProvider _serviceProvider;
        private IContainer components;

        /// <summary>
        /// _serviceProvider must be assigned before InitializeAsync runs, because InitializeAsync
        /// reads it straight away and would otherwise dereference null.
        /// </summary>
        public Form1(ILogger<Form1> logger, IServiceProvider serviceProvider)
        {
            InitializeComponent();
            _serviceProvider = serviceProvider;
            _logger = logger;
            _logger.LogInformation("跳转过来了");
            InitializeAsync();
        }


        /// <summary>
        /// There is no await, so the whole body runs synchronously. ShowDialog blocks inside the
        /// constructor until the pay dialog closes.
        /// </summary>
        private async void InitializeAsync()
        {
           // GetRequiredService throws if PayForm is not registered, which makes the Form1
           // constructor fail.
           PayForm payForm = _serviceProvider.GetRequiredService<PayForm>();
            payForm.PayInit(GetAlipayFormHtml());
            payForm.ShowDialog();
        }


        /// <summary>
        /// Any renderer that runs scripts navigates to the form's action as soon as this markup
        /// loads.
        /// </summary>
        private  string GetAlipayFormHtml()
        {
            return @"
                <form id='alipaysubmit' name='alipaysubmit' action='https://openapi.alipay.com/gateway.do?charset=utf-8' method='POST'>
                    <input  name='app_id' value='<ALIPAY_APP_ID>'/>
                    <input  name='biz_content' value='{""body"":""1000000001_10006_4_示例专卖店"",""out_trade_no"":""20241226113545220_1000000001"",""product_code"":""FAST_INSTANT_TRADE_PAY"",""qrcode_width"":0,""subject"":""店群商家后台客服管理"",""timeout_express"":""2h"",""total_amount"":""82.0""}'/>
                    <input  name='charset' value='utf-8'/>
                    <input  name='format' value='json'/>
                    <input  name='method' value='alipay.trade.page.pay'/>
                    <input  name='notify_url' value='https://payapi.example/PayResultPush/SoltefenAli/1000000001'/>
                    <input  name='sign_type' value='RSA2'/>
                    <input  name='timestamp' value='2024-12-26 11:35:45'/>
                    <input  name='version' value='2.0'/>
                    <input  name='sign' value='<ALIPAY_SIGNATURE>'/>
                    <input type='submit' value='POST' style='display:none;'/>
                </form>
                <script>document.forms['alipaysubmit'].submit();</script>";
        }

        protected override void Dispose(bool disposing)
        {
            // components is never created here, so in practice only the base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout with ResumeLayout(false) applies the size settings as one batch without
        /// forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1425, 822);
            Name = "Form1";
            Text = "Form1";
            ResumeLayout(false);
        }
    }
}
