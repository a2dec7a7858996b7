namespace ToolBox.Host.View.UserInfo
{
    partial class UserRegisterForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRegisterForm));
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel1 = new AntdUI.Panel();
            this.from_panel = new AntdUI.Panel();
            this.button1 = new AntdUI.Button();
            this.LoginLab = new AntdUI.Label();
            this.label2 = new AntdUI.Label();
            this.registerbutton = new AntdUI.Button();
            this.repwdinput = new AntdUI.Input();
            this.pwdinput = new AntdUI.Input();
            this.phonecodeinput = new AntdUI.Input();
            this.avatar1 = new AntdUI.Avatar();
            this.imgcodeinput = new AntdUI.Input();
            this.phoneinput = new AntdUI.Input();
            this.label1 = new AntdUI.Label();
            this.logo_panel = new AntdUI.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            this.from_panel.SuspendLayout();
            this.logo_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(581, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.from_panel);
            this.panel1.Controls.Add(this.logo_panel);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 456);
            this.panel1.TabIndex = 4;
            this.panel1.Text = "panel1";
            // 
            // from_panel
            // 
            this.from_panel.Controls.Add(this.button1);
            this.from_panel.Controls.Add(this.LoginLab);
            this.from_panel.Controls.Add(this.label2);
            this.from_panel.Controls.Add(this.registerbutton);
            this.from_panel.Controls.Add(this.repwdinput);
            this.from_panel.Controls.Add(this.pwdinput);
            this.from_panel.Controls.Add(this.phonecodeinput);
            this.from_panel.Controls.Add(this.avatar1);
            this.from_panel.Controls.Add(this.imgcodeinput);
            this.from_panel.Controls.Add(this.phoneinput);
            this.from_panel.Controls.Add(this.label1);
            this.from_panel.Location = new System.Drawing.Point(295, 27);
            this.from_panel.Name = "from_panel";
            this.from_panel.Size = new System.Drawing.Size(313, 430);
            this.from_panel.TabIndex = 1;
            this.from_panel.Text = "panel2";
            // 
            // button1
            // 
            this.button1.BorderWidth = 1F;
            this.button1.Location = new System.Drawing.Point(196, 148);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 42);
            this.button1.TabIndex = 16;
            this.button1.Text = "发送验证码";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // LoginLab
            // 
            this.LoginLab.Location = new System.Drawing.Point(68, 340);
            this.LoginLab.Name = "LoginLab";
            this.LoginLab.Size = new System.Drawing.Size(66, 23);
            this.LoginLab.TabIndex = 15;
            this.LoginLab.Text = "立即登录";
            this.LoginLab.Click += new System.EventHandler(this.label3_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 340);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 23);
            this.label2.TabIndex = 14;
            this.label2.Text = "已有账号？";
            // 
            // registerbutton
            // 
            this.registerbutton.Location = new System.Drawing.Point(4, 292);
            this.registerbutton.Name = "registerbutton";
            this.registerbutton.Size = new System.Drawing.Size(286, 42);
            this.registerbutton.TabIndex = 13;
            this.registerbutton.Text = "立即注册";
            this.registerbutton.Type = AntdUI.TTypeMini.Primary;
            this.registerbutton.Click += new System.EventHandler(this.registerbutton_Click);
            // 
            // repwdinput
            // 
            this.repwdinput.Location = new System.Drawing.Point(4, 244);
            this.repwdinput.MaxLength = 16;
            this.repwdinput.Name = "repwdinput";
            this.repwdinput.PlaceholderText = "确认密码";
            this.repwdinput.Size = new System.Drawing.Size(286, 42);
            this.repwdinput.TabIndex = 11;
            this.repwdinput.UseSystemPasswordChar = true;
            // 
            // pwdinput
            // 
            this.pwdinput.Location = new System.Drawing.Point(4, 196);
            this.pwdinput.MaxLength = 16;
            this.pwdinput.Name = "pwdinput";
            this.pwdinput.PlaceholderText = "请输入密码";
            this.pwdinput.Size = new System.Drawing.Size(286, 42);
            this.pwdinput.TabIndex = 10;
            this.pwdinput.UseSystemPasswordChar = true;
            // 
            // phonecodeinput
            // 
            this.phonecodeinput.Location = new System.Drawing.Point(2, 148);
            this.phonecodeinput.MaxLength = 6;
            this.phonecodeinput.Name = "phonecodeinput";
            this.phonecodeinput.PlaceholderText = "请输入手机验证码";
            this.phonecodeinput.Size = new System.Drawing.Size(182, 42);
            this.phonecodeinput.TabIndex = 9;
            // 
            // avatar1
            // 
            this.avatar1.BorderWidth = 2F;
            this.avatar1.Location = new System.Drawing.Point(196, 104);
            this.avatar1.Name = "avatar1";
            this.avatar1.Radius = 6;
            this.avatar1.Size = new System.Drawing.Size(92, 34);
            this.avatar1.TabIndex = 8;
            this.avatar1.Text = "";
            this.avatar1.Click += new System.EventHandler(this.avatar1_Click);
            // 
            // imgcodeinput
            // 
            this.imgcodeinput.Location = new System.Drawing.Point(3, 100);
            this.imgcodeinput.MaxLength = 6;
            this.imgcodeinput.Name = "imgcodeinput";
            this.imgcodeinput.PlaceholderText = "请输入图形验证码";
            this.imgcodeinput.Size = new System.Drawing.Size(181, 42);
            this.imgcodeinput.TabIndex = 2;
            // 
            // phoneinput
            // 
            this.phoneinput.Location = new System.Drawing.Point(2, 50);
            this.phoneinput.MaxLength = 11;
            this.phoneinput.Name = "phoneinput";
            this.phoneinput.PlaceholderText = "请输入手机号";
            this.phoneinput.Size = new System.Drawing.Size(286, 42);
            this.phoneinput.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "注册助发工具箱账号";
            // 
            // logo_panel
            // 
            this.logo_panel.Controls.Add(this.pictureBox1);
            this.logo_panel.Location = new System.Drawing.Point(0, 0);
            this.logo_panel.Name = "logo_panel";
            this.logo_panel.Size = new System.Drawing.Size(291, 456);
            this.logo_panel.TabIndex = 0;
            this.logo_panel.Text = "panel2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(290, 457);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // UserRegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 458);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UserRegisterForm";
            this.Text = "账号注册";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.from_panel.ResumeLayout(false);
            this.logo_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox2;
        private AntdUI.Panel panel1;
        private AntdUI.Panel from_panel;
        private AntdUI.Panel logo_panel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private AntdUI.Label label1;
        private AntdUI.Input imgcodeinput;
        private AntdUI.Input phoneinput;
        private AntdUI.Avatar avatar1;
        private AntdUI.Input phonecodeinput;
        private AntdUI.Input repwdinput;
        private AntdUI.Input pwdinput;
        private AntdUI.Button registerbutton;
        private AntdUI.Label label2;
        private AntdUI.Label LoginLab;
        private AntdUI.Button button1;
    }
}
