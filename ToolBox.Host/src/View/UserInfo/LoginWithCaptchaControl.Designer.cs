namespace ToolBox.Host.View.UserInfo
{
    partial class LoginWithCaptchaControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new AntdUI.Panel();
            this.button1 = new AntdUI.Button();
            this.label3 = new AntdUI.Label();
            this.avatar1 = new AntdUI.Avatar();
            this.label1 = new AntdUI.Label();
            this.loginbutton = new AntdUI.Button();
            this.phonecodeinput = new AntdUI.Input();
            this.phoneinput = new AntdUI.Input();
            this.imgcodeinput = new AntdUI.Input();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.avatar1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.loginbutton);
            this.panel1.Controls.Add(this.phonecodeinput);
            this.panel1.Controls.Add(this.phoneinput);
            this.panel1.Controls.Add(this.imgcodeinput);
            this.panel1.Location = new System.Drawing.Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(318, 419);
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panel1";
            // 
            // button1
            // 
            this.button1.BorderWidth = 1F;
            this.button1.Location = new System.Drawing.Point(203, 127);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 42);
            this.button1.TabIndex = 17;
            this.button1.Text = "发送验证码";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(90, 223);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 23);
            this.label3.TabIndex = 16;
            this.label3.Text = "去注册";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // avatar1
            // 
            this.avatar1.BorderWidth = 2F;
            this.avatar1.Location = new System.Drawing.Point(205, 82);
            this.avatar1.Name = "avatar1";
            this.avatar1.Radius = 6;
            this.avatar1.Size = new System.Drawing.Size(92, 34);
            this.avatar1.TabIndex = 7;
            this.avatar1.Text = "";
            this.avatar1.Click += new System.EventHandler(this.avatar1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 223);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "没有账号？";
            // 
            // loginbutton
            // 
            this.loginbutton.Location = new System.Drawing.Point(16, 175);
            this.loginbutton.Name = "loginbutton";
            this.loginbutton.Size = new System.Drawing.Size(286, 42);
            this.loginbutton.TabIndex = 4;
            this.loginbutton.Text = "立即登录";
            this.loginbutton.Type = AntdUI.TTypeMini.Primary;
            this.loginbutton.Click += new System.EventHandler(this.loginbutton_Click);
            // 
            // phonecodeinput
            // 
            this.phonecodeinput.Location = new System.Drawing.Point(16, 127);
            this.phonecodeinput.MaxLength = 6;
            this.phonecodeinput.Name = "phonecodeinput";
            this.phonecodeinput.PlaceholderText = "请输入手机验证码";
            this.phonecodeinput.Size = new System.Drawing.Size(183, 42);
            this.phonecodeinput.TabIndex = 3;
            // 
            // phoneinput
            // 
            this.phoneinput.Location = new System.Drawing.Point(16, 31);
            this.phoneinput.MaxLength = 11;
            this.phoneinput.Name = "phoneinput";
            this.phoneinput.PlaceholderText = "请输入手机号";
            this.phoneinput.Size = new System.Drawing.Size(286, 42);
            this.phoneinput.TabIndex = 1;
            // 
            // imgcodeinput
            // 
            this.imgcodeinput.Location = new System.Drawing.Point(16, 79);
            this.imgcodeinput.MaxLength = 6;
            this.imgcodeinput.Name = "imgcodeinput";
            this.imgcodeinput.PlaceholderText = "请输入图形验证码";
            this.imgcodeinput.Size = new System.Drawing.Size(183, 42);
            this.imgcodeinput.TabIndex = 1;
            // 
            // LoginWithCaptchaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "LoginWithCaptchaControl";
            this.Size = new System.Drawing.Size(322, 422);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AntdUI.Panel panel1;
        private AntdUI.Input phoneinput;
        private AntdUI.Input imgcodeinput;
        private AntdUI.Button loginbutton;
        private AntdUI.Label label1;
        private AntdUI.Input phonecodeinput;
        private AntdUI.Avatar avatar1;
        private AntdUI.Label label3;
        private AntdUI.Button button1;
    }
}
