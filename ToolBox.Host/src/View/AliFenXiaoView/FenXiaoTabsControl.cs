/*
 * Shows a line-style tab strip above a content panel and swaps the panel's single child whenever
 * the selected tab changes. Init clears the panel, resolves the view for the tab index from
 * Program.ServiceProvider and adds it. The constructor calls Init(0), so the keyword collection
 * view shows first. Tab indices follow the order in which the four pages are added in
 * InitializeComponent, and any other index leaves the panel empty.
 */
using AntdUI;
using Microsoft.Extensions.DependencyInjection;

namespace ToolBox.Host.View.AliFenXiaoView
{
    /// <summary>
    /// 切换其他1688相关标签内容用户控件
    /// </summary>
    public class FenXiaoTabsControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private AntdUI.Panel panel_content;
        private AntdUI.Panel panel2;
        private AntdUI.Tabs tabs1;
        private AntdUI.TabPage tab_colection;
        private AntdUI.TabPage tab_linkfilter;
        private AntdUI.TabPage tab_linkdf;
        private AntdUI.TabPage tab_shopfilter;

        public FenXiaoTabsControl()
        {
            InitializeComponent();
            this.AutoScroll = true;
            this.Dock = DockStyle.Fill;
            this.Init(0);
        }

        private void Collect_tabs_SelectedIndexChanged(object sender, IntEventArgs e)
        {
            // SelectedIndex is the page's position in tabs1.Pages, which is the case number Init
            // switches on.
            this.Init(this.tabs1.SelectedIndex);
        }

        private void Init(int selectIndex)
        {
            // Clear removes the previous view without disposing it; whether the next tab gets a
            // fresh control or a reused one depends on how each type is registered with the
            // service provider.
            this.panel_content.Controls.Clear();
            switch (selectIndex)
            {
                // 1688关键词采集
                case 0:
                    // GetRequiredService throws when the type is not registered, so a missing
                    // registration surfaces here as an exception.
                    var keyWordForm = Program.ServiceProvider.GetRequiredService<KeyWordCollectionForm>();
                    if (keyWordForm != null)
                        this.panel_content.Controls.Add(keyWordForm);
                    break;
                // 1688链接过滤分析
                case 1:
                    var aliLinkFilter = Program.ServiceProvider.GetRequiredService<AliLinksFilterControl>();
                    if (aliLinkFilter != null)
                        this.panel_content.Controls.Add(aliLinkFilter);
                    break;
                // 1688链接代发分析
                case 2:
                    var aliconsignFilter = Program.ServiceProvider.GetRequiredService<AliConsignFilterControl>();
                    if (aliconsignFilter != null)
                        this.panel_content.Controls.Add(aliconsignFilter);
                    break;
                case 3:// 1688店铺商品过滤
                    var shopLinkUser = Program.ServiceProvider.GetRequiredService<FilterShopLinkUserControl>();
                    if (shopLinkUser != null)
                        this.panel_content.Controls.Add(shopLinkUser);
                    break;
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
            AntdUI.Tabs.StyleLine styleLine1 = new AntdUI.Tabs.StyleLine();
            panel_content = new AntdUI.Panel();
            panel2 = new AntdUI.Panel();
            tabs1 = new AntdUI.Tabs();
            tab_colection = new AntdUI.TabPage();
            tab_linkfilter = new AntdUI.TabPage();
            tab_linkdf = new AntdUI.TabPage();
            tab_shopfilter = new AntdUI.TabPage();
            panel2.SuspendLayout();
            tabs1.SuspendLayout();
            SuspendLayout();
            // 
            // panel_content
            // 
            panel_content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel_content.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            panel_content.Location = new System.Drawing.Point(0, 49);
            panel_content.Name = "panel_content";
            panel_content.Size = new System.Drawing.Size(1284, 775);
            panel_content.TabIndex = 1;
            panel_content.Text = "panel1";
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel2.Controls.Add(tabs1);
            panel2.Location = new System.Drawing.Point(0, 3);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1284, 43);
            panel2.TabIndex = 2;
            panel2.Text = "panel2";
            // 
            // tabs1
            // 
            tabs1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tabs1.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            tabs1.Location = new System.Drawing.Point(3, 3);
            tabs1.Name = "tabs1";
            tabs1.Pages.Add(tab_colection);
            tabs1.Pages.Add(tab_linkfilter);
            tabs1.Pages.Add(tab_linkdf);
            tabs1.Pages.Add(tab_shopfilter);
            tabs1.Size = new System.Drawing.Size(1281, 40);
            tabs1.Style = styleLine1;
            tabs1.TabIndex = 0;
            tabs1.Text = "tabs1";
            tabs1.SelectedIndexChanged += Collect_tabs_SelectedIndexChanged;
            // 
            // tab_colection
            // 
            tab_colection.Location = new System.Drawing.Point(3, 31);
            tab_colection.Name = "tab_colection";
            tab_colection.Size = new System.Drawing.Size(1275, 6);
            tab_colection.TabIndex = 0;
            tab_colection.Text = "1688关键词采集";
            // 
            // tab_linkfilter
            // 
            tab_linkfilter.Location = new System.Drawing.Point(0, 0);
            tab_linkfilter.Name = "tab_linkfilter";
            tab_linkfilter.Size = new System.Drawing.Size(0, 0);
            tab_linkfilter.TabIndex = 1;
            tab_linkfilter.Text = "1688链接过滤分析";
            // 
            // tab_linkdf
            // 
            tab_linkdf.Location = new System.Drawing.Point(0, 0);
            tab_linkdf.Name = "tab_linkdf";
            tab_linkdf.Size = new System.Drawing.Size(0, 0);
            tab_linkdf.TabIndex = 2;
            tab_linkdf.Text = "1688链接代发分析";
            // 
            // tab_shopfilter
            // 
            tab_shopfilter.Location = new System.Drawing.Point(0, 0);
            tab_shopfilter.Name = "tab_shopfilter";
            tab_shopfilter.Size = new System.Drawing.Size(0, 0);
            tab_shopfilter.TabIndex = 3;
            tab_shopfilter.Text = "1688店铺商品过滤";
            // 
            // FenXiaoTabsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(panel2);
            Controls.Add(panel_content);
            Name = "FenXiaoTabsControl";
            Size = new System.Drawing.Size(1284, 827);
            panel2.ResumeLayout(false);
            tabs1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
