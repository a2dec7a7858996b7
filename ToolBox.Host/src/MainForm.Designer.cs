namespace ToolBox.Host
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            navPanel = new AntdUI.Panel();
            userpanel = new AntdUI.Panel();
            userlabel = new AntdUI.Label();
            userpictureBox = new PictureBox();
            tuikuangpanel = new AntdUI.Panel();
            tuiguanglabel = new AntdUI.Label();
            tuiguangpictureBox = new PictureBox();
            chongzhipanel = new AntdUI.Panel();
            xudinglabel = new AntdUI.Label();
            xudingpictureBox = new PictureBox();
            fenxiaopanel = new AntdUI.Panel();
            fenxiaolabel = new AntdUI.Label();
            fenxiaopictureBox = new PictureBox();
            collectionIconPanel = new AntdUI.Panel();
            collectionlabel = new AntdUI.Label();
            collectionpictureBox = new PictureBox();
            contentPanel = new AntdUI.Panel();
            topPanel = new AntdUI.Panel();
            panel1 = new AntdUI.Panel();
            dropdown = new AntdUI.Dropdown();
            lianxikefutag = new AntdUI.Tag();
            msgpictureBox = new PictureBox();
            nicklabel = new AntdUI.Label();
            avatar = new AntdUI.Avatar();
            logopanel = new AntdUI.Panel();
            visionlabel = new AntdUI.Label();
            logopictureBox = new PictureBox();
            navPanel.SuspendLayout();
            userpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)userpictureBox).BeginInit();
            tuikuangpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tuiguangpictureBox).BeginInit();
            chongzhipanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)xudingpictureBox).BeginInit();
            fenxiaopanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)fenxiaopictureBox).BeginInit();
            collectionIconPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)collectionpictureBox).BeginInit();
            topPanel.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)msgpictureBox).BeginInit();
            logopanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)logopictureBox).BeginInit();
            SuspendLayout();
            // 
            // navPanel
            // 
            navPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            navPanel.Controls.Add(userpanel);
            navPanel.Controls.Add(tuikuangpanel);
            navPanel.Controls.Add(chongzhipanel);
            navPanel.Controls.Add(fenxiaopanel);
            navPanel.Controls.Add(collectionIconPanel);
            navPanel.Location = new Point(3, 61);
            navPanel.Name = "navPanel";
            navPanel.Size = new Size(79, 735);
            navPanel.TabIndex = 0;
            navPanel.Text = "panel1";
            // 
            // userpanel
            // 
            userpanel.Controls.Add(userlabel);
            userpanel.Controls.Add(userpictureBox);
            userpanel.Location = new Point(4, 251);
            userpanel.Name = "userpanel";
            userpanel.Size = new Size(64, 62);
            userpanel.TabIndex = 4;
            userpanel.Text = "panel4";
            // 
            // userlabel
            // 
            userlabel.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            userlabel.Location = new Point(2, 45);
            userlabel.Name = "userlabel";
            userlabel.Size = new Size(66, 23);
            userlabel.TabIndex = 1;
            userlabel.Text = "个人中心";
            userlabel.Click += userlabel_Click;
            userlabel.MouseLeave += userlabel_Leave;
            userlabel.MouseEnter += userlabel_MouseEnter;
            // 
            // userpictureBox
            // 
            userpictureBox.Image = (Image)resources.GetObject("userpictureBox.Image");
            userpictureBox.Location = new Point(10, 3);
            userpictureBox.Name = "userpictureBox";
            userpictureBox.Size = new Size(44, 36);
            userpictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            userpictureBox.TabIndex = 0;
            userpictureBox.TabStop = false;
            userpictureBox.Click += userpictureBox_Click;
            userpictureBox.MouseEnter += userpictureBox_MouseEnter;
            userpictureBox.MouseLeave += userpictureBox_MouseLeave;
            // 
            // tuikuangpanel
            // 
            tuikuangpanel.Controls.Add(tuiguanglabel);
            tuikuangpanel.Controls.Add(tuiguangpictureBox);
            tuikuangpanel.Enabled = false;
            tuikuangpanel.Location = new Point(6, 337);
            tuikuangpanel.Name = "tuikuangpanel";
            tuikuangpanel.Size = new Size(64, 62);
            tuikuangpanel.TabIndex = 3;
            tuikuangpanel.Text = "panel3";
            tuikuangpanel.Visible = false;
            // 
            // tuiguanglabel
            // 
            tuiguanglabel.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tuiguanglabel.Location = new Point(2, 42);
            tuiguanglabel.Name = "tuiguanglabel";
            tuiguanglabel.Size = new Size(72, 23);
            tuiguanglabel.TabIndex = 1;
            tuiguanglabel.Text = "推广返佣";
            tuiguanglabel.Click += tuiguanglabel_Click;
            tuiguanglabel.MouseEnter += tuiguanglabel_MouseEnter;
            tuiguanglabel.MouseLeave += tuiguanglabel_MouseLeave;
            // 
            // tuiguangpictureBox
            // 
            tuiguangpictureBox.Image = (Image)resources.GetObject("tuiguangpictureBox.Image");
            tuiguangpictureBox.Location = new Point(9, 0);
            tuiguangpictureBox.Name = "tuiguangpictureBox";
            tuiguangpictureBox.Size = new Size(44, 36);
            tuiguangpictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            tuiguangpictureBox.TabIndex = 0;
            tuiguangpictureBox.TabStop = false;
            tuiguangpictureBox.Click += tuiguangpictureBox_Click;
            tuiguangpictureBox.MouseEnter += tuiguangpictureBox_MouseEnter;
            tuiguangpictureBox.MouseLeave += tuiguangpictureBox_MouseLeave;
            // 
            // chongzhipanel
            // 
            chongzhipanel.Controls.Add(xudinglabel);
            chongzhipanel.Controls.Add(xudingpictureBox);
            chongzhipanel.Location = new Point(3, 169);
            chongzhipanel.Name = "chongzhipanel";
            chongzhipanel.Size = new Size(64, 62);
            chongzhipanel.TabIndex = 2;
            chongzhipanel.Text = "panel2";
            // 
            // xudinglabel
            // 
            xudinglabel.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            xudinglabel.Location = new Point(0, 45);
            xudinglabel.Name = "xudinglabel";
            xudinglabel.Size = new Size(68, 20);
            xudinglabel.TabIndex = 1;
            xudinglabel.Text = "充值续订";
            xudinglabel.Click += xudinglabel_Click;
            xudinglabel.MouseEnter += xudinglabel_MouseEnter;
            xudinglabel.MouseLeave += xudinglabel_MouseLeave;
            // 
            // xudingpictureBox
            // 
            xudingpictureBox.Image = (Image)resources.GetObject("xudingpictureBox.Image");
            xudingpictureBox.Location = new Point(10, 3);
            xudingpictureBox.Name = "xudingpictureBox";
            xudingpictureBox.Size = new Size(44, 36);
            xudingpictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            xudingpictureBox.TabIndex = 0;
            xudingpictureBox.TabStop = false;
            xudingpictureBox.Click += xudingpictureBox_Click;
            xudingpictureBox.MouseEnter += xudingpictureBox_MouseEnter;
            xudingpictureBox.MouseLeave += xudingpictureBox_MouseLeave;
            // 
            // fenxiaopanel
            // 
            fenxiaopanel.Controls.Add(fenxiaolabel);
            fenxiaopanel.Controls.Add(fenxiaopictureBox);
            fenxiaopanel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            fenxiaopanel.Location = new Point(6, 84);
            fenxiaopanel.Name = "fenxiaopanel";
            fenxiaopanel.Size = new Size(64, 62);
            fenxiaopanel.TabIndex = 1;
            fenxiaopanel.Text = "panel1";
            // 
            // fenxiaolabel
            // 
            fenxiaolabel.Font = new Font("Microsoft YaHei UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 134);
            fenxiaolabel.Location = new Point(-2, 45);
            fenxiaolabel.Name = "fenxiaolabel";
            fenxiaolabel.Size = new Size(72, 23);
            fenxiaolabel.TabIndex = 1;
            fenxiaolabel.Text = "1688分销";
            fenxiaolabel.Click += fenxiaolabel_Click;
            fenxiaolabel.MouseEnter += fenxiaolabel_MouseEnter;
            fenxiaolabel.MouseLeave += fenxiaolabel_MouseLeave;
            // 
            // fenxiaopictureBox
            // 
            fenxiaopictureBox.Image = (Image)resources.GetObject("fenxiaopictureBox.Image");
            fenxiaopictureBox.Location = new Point(10, 3);
            fenxiaopictureBox.Name = "fenxiaopictureBox";
            fenxiaopictureBox.Size = new Size(44, 36);
            fenxiaopictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            fenxiaopictureBox.TabIndex = 0;
            fenxiaopictureBox.TabStop = false;
            fenxiaopictureBox.Click += fenxiaopictureBox_Click;
            fenxiaopictureBox.MouseEnter += fenxiaopictureBox_MouseEnter;
            fenxiaopictureBox.MouseLeave += fenxiaopictureBox_MouseLeave;
            // 
            // collectionIconPanel
            // 
            collectionIconPanel.Controls.Add(collectionlabel);
            collectionIconPanel.Controls.Add(collectionpictureBox);
            collectionIconPanel.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            collectionIconPanel.Location = new Point(6, 3);
            collectionIconPanel.Name = "collectionIconPanel";
            collectionIconPanel.Size = new Size(64, 62);
            collectionIconPanel.TabIndex = 0;
            collectionIconPanel.Text = "collectionIconPanel";
            // 
            // collectionlabel
            // 
            collectionlabel.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            collectionlabel.Location = new Point(0, 42);
            collectionlabel.Name = "collectionlabel";
            collectionlabel.Size = new Size(70, 23);
            collectionlabel.TabIndex = 1;
            collectionlabel.Text = "商品选品";
            collectionlabel.Click += collectionlabel_Click;
            collectionlabel.MouseEnter += collectionlabel_MouseEnter;
            collectionlabel.MouseLeave += collectionlabel_MouseLeave;
            // 
            // collectionpictureBox
            // 
            collectionpictureBox.Image = (Image)resources.GetObject("collectionpictureBox.Image");
            collectionpictureBox.Location = new Point(10, 3);
            collectionpictureBox.Name = "collectionpictureBox";
            collectionpictureBox.Size = new Size(44, 36);
            collectionpictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            collectionpictureBox.TabIndex = 0;
            collectionpictureBox.TabStop = false;
            collectionpictureBox.Click += collectionpictureBox_Click;
            collectionpictureBox.MouseEnter += pictureBox1_MouseEnter;
            collectionpictureBox.MouseLeave += pictureBox1_MouseLeave;
            // 
            // contentPanel
            // 
            contentPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            contentPanel.Location = new Point(85, 61);
            contentPanel.Name = "contentPanel";
            contentPanel.Size = new Size(1232, 735);
            contentPanel.TabIndex = 1;
            contentPanel.Text = "panel2";
            // 
            // topPanel
            // 
            topPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            topPanel.Controls.Add(panel1);
            topPanel.Location = new Point(3, 4);
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(1314, 56);
            topPanel.TabIndex = 2;
            topPanel.Text = "panel1";
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panel1.Controls.Add(dropdown);
            panel1.Controls.Add(lianxikefutag);
            panel1.Controls.Add(msgpictureBox);
            panel1.Controls.Add(nicklabel);
            panel1.Controls.Add(avatar);
            panel1.Location = new Point(862, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(445, 49);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // dropdown
            // 
            dropdown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dropdown.BackColor = SystemColors.ActiveBorder;
            dropdown.Icon = (Image)resources.GetObject("dropdown.Icon");
            dropdown.Location = new Point(400, 12);
            dropdown.Name = "dropdown";
            dropdown.OriginalBackColor = SystemColors.Control;
            dropdown.Radius = 3;
            dropdown.Size = new Size(28, 30);
            dropdown.TabIndex = 4;
            dropdown.SelectedValueChanged += dropdown_SelectedValueChanged;
            // 
            // lianxikefutag
            // 
            lianxikefutag.Cursor = Cursors.Hand;
            lianxikefutag.Enabled = false;
            lianxikefutag.Image = (Image)resources.GetObject("lianxikefutag.Image");
            lianxikefutag.Location = new Point(125, 15);
            lianxikefutag.Name = "lianxikefutag";
            lianxikefutag.Size = new Size(88, 30);
            lianxikefutag.TabIndex = 1;
            lianxikefutag.Text = "联系客服";
            lianxikefutag.TextAlign = ContentAlignment.MiddleRight;
            lianxikefutag.Visible = false;
            lianxikefutag.Click += lianxikefutag_Click;
            // 
            // msgpictureBox
            // 
            msgpictureBox.BackColor = Color.White;
            msgpictureBox.Cursor = Cursors.Hand;
            msgpictureBox.Enabled = false;
            msgpictureBox.Image = (Image)resources.GetObject("msgpictureBox.Image");
            msgpictureBox.Location = new Point(228, 15);
            msgpictureBox.Name = "msgpictureBox";
            msgpictureBox.Size = new Size(30, 30);
            msgpictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            msgpictureBox.TabIndex = 2;
            msgpictureBox.TabStop = false;
            msgpictureBox.Visible = false;
            // 
            // nicklabel
            // 
            nicklabel.AutoEllipsis = true;
            nicklabel.Cursor = Cursors.Hand;
            nicklabel.Font = new Font("Microsoft YaHei UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 134);
            nicklabel.Location = new Point(329, 18);
            nicklabel.Name = "nicklabel";
            nicklabel.Size = new Size(70, 24);
            nicklabel.TabIndex = 1;
            nicklabel.Text = "请登录";
            nicklabel.TextMultiLine = false;
            nicklabel.TextChanged += nicklabel_TextChanged;
            nicklabel.Click += nicklabel_Click;
            // 
            // avatar
            // 
            avatar.Cursor = Cursors.Hand;
            avatar.Image = (Image)resources.GetObject("avatar.Image");
            avatar.Location = new Point(287, 10);
            avatar.Name = "avatar";
            avatar.Radius = 6;
            avatar.Round = true;
            avatar.Size = new Size(36, 36);
            avatar.TabIndex = 0;
            avatar.Text = "a";
            avatar.Click += avatar_Click;
            // 
            // logopanel
            // 
            logopanel.Controls.Add(visionlabel);
            logopanel.Controls.Add(logopictureBox);
            logopanel.Location = new Point(14, 4);
            logopanel.Name = "logopanel";
            logopanel.Size = new Size(242, 53);
            logopanel.TabIndex = 2;
            logopanel.Text = "panel1";
            // 
            // visionlabel
            // 
            visionlabel.Font = new Font("Microsoft YaHei UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            visionlabel.Location = new Point(182, 12);
            visionlabel.Name = "visionlabel";
            visionlabel.Size = new Size(60, 30);
            visionlabel.TabIndex = 1;
            visionlabel.Text = "v1.0.1";
            // 
            // logopictureBox
            // 
            logopictureBox.Image = (Image)resources.GetObject("logopictureBox.Image");
            logopictureBox.Location = new Point(18, 11);
            logopictureBox.Name = "logopictureBox";
            logopictureBox.Size = new Size(158, 38);
            logopictureBox.TabIndex = 0;
            logopictureBox.TabStop = false;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1322, 804);
            Controls.Add(logopanel);
            Controls.Add(topPanel);
            Controls.Add(contentPanel);
            Controls.Add(navPanel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "MainForm";
            Text = "助发工具箱";
            WindowState = FormWindowState.Maximized;
            Load += MainForm_Load;
            navPanel.ResumeLayout(false);
            userpanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)userpictureBox).EndInit();
            tuikuangpanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tuiguangpictureBox).EndInit();
            chongzhipanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)xudingpictureBox).EndInit();
            fenxiaopanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)fenxiaopictureBox).EndInit();
            collectionIconPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)collectionpictureBox).EndInit();
            topPanel.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)msgpictureBox).EndInit();
            logopanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)logopictureBox).EndInit();
            ResumeLayout(false);
        }
        #endregion
        private AntdUI.Panel navPanel;
        private AntdUI.Panel contentPanel;
        private AntdUI.Panel topPanel;
        private AntdUI.Panel collectionIconPanel;
        private PictureBox collectionpictureBox;
        private AntdUI.Label collectionlabel;
        private AntdUI.Panel fenxiaopanel;
        private AntdUI.Label fenxiaolabel;
        private PictureBox fenxiaopictureBox;
        private AntdUI.Panel userpanel;
        private AntdUI.Label userlabel;
        private PictureBox userpictureBox;
        private AntdUI.Panel tuikuangpanel;
        private AntdUI.Label tuiguanglabel;
        private PictureBox tuiguangpictureBox;
        private AntdUI.Panel chongzhipanel;
        private AntdUI.Label xudinglabel;
        private PictureBox xudingpictureBox;
        private AntdUI.Panel logopanel;
        private AntdUI.Label visionlabel;
        private PictureBox logopictureBox;
        private AntdUI.Panel panel1;
        private AntdUI.Avatar avatar;
        private AntdUI.Label nicklabel;
        private PictureBox msgpictureBox;
        private AntdUI.Tag lianxikefutag;
        private AntdUI.Dropdown dropdown;
    }
}
