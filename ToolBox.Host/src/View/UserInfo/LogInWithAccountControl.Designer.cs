namespace ToolBox.Host.View.UserInfo
{
    partial class LogInWithAccountControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new AntdUI.Panel();
            lnkRegisterNewCount = new AntdUI.Label();
            chkSaveUser = new AntdUI.Checkbox();
            AutoLoginBtn = new AntdUI.Checkbox();
            lnkFindPwd = new AntdUI.Label();
            label1 = new AntdUI.Label();
            loginbutton = new AntdUI.Button();
            txtUserPwd = new AntdUI.Input();
            txtUserName = new AntdUI.Input();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.Controls.Add(lnkRegisterNewCount);
            panel1.Controls.Add(chkSaveUser);
            panel1.Controls.Add(AutoLoginBtn);
            panel1.Controls.Add(lnkFindPwd);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(loginbutton);
            panel1.Controls.Add(txtUserPwd);
            panel1.Controls.Add(txtUserName);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(295, 385);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // lnkRegisterNewCount
            // 
            lnkRegisterNewCount.Location = new System.Drawing.Point(66, 190);
            lnkRegisterNewCount.Name = "lnkRegisterNewCount";
            lnkRegisterNewCount.Size = new System.Drawing.Size(66, 23);
            lnkRegisterNewCount.TabIndex = 17;
            lnkRegisterNewCount.Text = "去注册";
            lnkRegisterNewCount.Click += new System.EventHandler(lnkRegisterNewCount_Click);
            // 
            // chkSaveUser
            // 
            chkSaveUser.AutoCheck = true;
            chkSaveUser.Location = new System.Drawing.Point(105, 110);
            chkSaveUser.Name = "chkSaveUser";
            chkSaveUser.Size = new System.Drawing.Size(89, 23);
            chkSaveUser.TabIndex = 7;
            chkSaveUser.Text = "记住密码";
            chkSaveUser.CheckedChanged += new AntdUI.BoolEventHandler(chkSaveUser_CheckedChanged);
            // 
            // AutoLoginBtn
            // 
            AutoLoginBtn.AutoCheck = true;
            AutoLoginBtn.Location = new System.Drawing.Point(10, 110);
            AutoLoginBtn.Name = "AutoLoginBtn";
            AutoLoginBtn.Size = new System.Drawing.Size(89, 23);
            AutoLoginBtn.TabIndex = 6;
            AutoLoginBtn.Text = "自动登录";
            AutoLoginBtn.CheckedChanged += new AntdUI.BoolEventHandler(AutoLoginBtn_CheckedChanged);
            // 
            // lnkFindPwd
            // 
            lnkFindPwd.Location = new System.Drawing.Point(223, 190);
            lnkFindPwd.Name = "lnkFindPwd";
            lnkFindPwd.Size = new System.Drawing.Size(66, 23);
            lnkFindPwd.TabIndex = 5;
            lnkFindPwd.Text = "忘记密码？";
            lnkFindPwd.Click += new System.EventHandler(lnkFindPwd_Click);
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(6, 190);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(66, 23);
            label1.TabIndex = 3;
            label1.Text = "没有账号？";
            // 
            // loginbutton
            // 
            loginbutton.Location = new System.Drawing.Point(3, 142);
            loginbutton.Name = "loginbutton";
            loginbutton.Size = new System.Drawing.Size(286, 42);
            loginbutton.TabIndex = 2;
            loginbutton.Text = "立即登录";
            loginbutton.Type = AntdUI.TTypeMini.Primary;
            loginbutton.Click += new System.EventHandler(loginbutton_Click);
            // 
            // txtUserPwd
            // 
            txtUserPwd.Location = new System.Drawing.Point(6, 62);
            txtUserPwd.MaxLength = 16;
            txtUserPwd.Name = "txtUserPwd";
            txtUserPwd.PlaceholderText = "请输入密码";
            txtUserPwd.Size = new System.Drawing.Size(286, 42);
            txtUserPwd.TabIndex = 1;
            txtUserPwd.UseSystemPasswordChar = true;
            // 
            // txtUserName
            // 
            txtUserName.Location = new System.Drawing.Point(6, 17);
            txtUserName.MaxLength = 11;
            txtUserName.Name = "txtUserName";
            txtUserName.PlaceholderText = "请输入手机号";
            txtUserName.Size = new System.Drawing.Size(286, 42);
            txtUserName.TabIndex = 0;
            // 
            // LogInWithAccountControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "LogInWithAccountControl";
            Size = new System.Drawing.Size(295, 388);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private AntdUI.Panel panel1;
        private AntdUI.Input txtUserName;
        private AntdUI.Input txtUserPwd;
        private AntdUI.Button loginbutton;
        private AntdUI.Label label1;
        private AntdUI.Label lnkFindPwd;
        private AntdUI.Checkbox AutoLoginBtn;
        private AntdUI.Checkbox chkSaveUser;
        private AntdUI.Label lnkRegisterNewCount;
    }
}
