namespace ToolBox.Host.View.UserInfo
{
    partial class UserLoginForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserLoginForm));
            panel1 = new AntdUI.Panel();
            from_panel = new AntdUI.Panel();
            pictureBox2 = new PictureBox();
            this.tabs = new AntdUI.Tabs();
            accounttabPage = new AntdUI.TabPage();
            verificationtabPage = new AntdUI.TabPage();
            label1 = new AntdUI.Label();
            logo_panel = new AntdUI.Panel();
            pictureBox1 = new PictureBox();
            panel1.SuspendLayout();
            from_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            this.tabs.SuspendLayout();
            logo_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(from_panel);
            panel1.Controls.Add(logo_panel);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(611, 443);
            panel1.TabIndex = 1;
            panel1.Text = "panel1";
            // 
            // from_panel
            // 
            from_panel.Controls.Add(pictureBox2);
            from_panel.Controls.Add(this.tabs);
            from_panel.Controls.Add(label1);
            from_panel.Location = new Point(295, 3);
            from_panel.Name = "from_panel";
            from_panel.Size = new Size(313, 454);
            from_panel.TabIndex = 1;
            from_panel.Text = "panel2";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new Point(286, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(24, 24);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            pictureBox2.Click += this.pictureBox2_Click;
            // 
            // tabs
            // 
            this.tabs.Location = new Point(-5, 52);
            this.tabs.Name = "tabs";
            this.tabs.Pages.Add(accounttabPage);
            this.tabs.Pages.Add(verificationtabPage);
            this.tabs.Size = new Size(315, 390);
            this.tabs.Style = new AntdUI.Tabs.StyleLine();
            this.tabs.TabIndex = 1;
            this.tabs.Text = "tabs1";
            this.tabs.SelectedIndexChanged += this.tabs_SelectedIndexChanged;
            // 
            // accounttabPage
            // 
            accounttabPage.Location = new Point(3, 28);
            accounttabPage.Name = "accounttabPage";
            accounttabPage.Size = new Size(309, 359);
            accounttabPage.TabIndex = 0;
            accounttabPage.Text = "账号密码登录";
            // 
            // verificationtabPage
            // 
            verificationtabPage.Location = new Point(0, 0);
            verificationtabPage.Name = "verificationtabPage";
            verificationtabPage.Size = new Size(0, 0);
            verificationtabPage.TabIndex = 1;
            verificationtabPage.Text = "验证码登录";
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(3, 23);
            label1.Name = "label1";
            label1.Size = new Size(202, 23);
            label1.TabIndex = 0;
            label1.Text = "账号密码登录";
            // 
            // logo_panel
            // 
            logo_panel.Controls.Add(pictureBox1);
            logo_panel.Location = new Point(0, 0);
            logo_panel.Name = "logo_panel";
            logo_panel.Size = new Size(291, 445);
            logo_panel.TabIndex = 0;
            logo_panel.Text = "panel2";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(0, -3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(291, 460);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // UserLoginForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(610, 446);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "UserLoginForm";
            Text = "登录";
            Load += this.UserLoginForm_Load;
            panel1.ResumeLayout(false);
            from_panel.ResumeLayout(false);
            from_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            this.tabs.ResumeLayout(false);
            logo_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Panel panel1;
        private AntdUI.Panel logo_panel;
        private PictureBox pictureBox1;
        private AntdUI.Panel from_panel;
        private AntdUI.Label label1;
        private AntdUI.Tabs tabs;
        private AntdUI.TabPage accounttabPage;
        private AntdUI.TabPage verificationtabPage;
        private PictureBox pictureBox2;
    }
}
