using AntdUI;
using Panel = AntdUI.Panel;
using Button = AntdUI.Button;
using Label = AntdUI.Label;

namespace ToolBox.Host.View.UserInfo
{
    partial class PersonalDataControl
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
            panel1 = new Panel();
            updatephonebutton = new Button();
            phonelabel = new Label();
            label5 = new Label();
            updatepwdbutton = new Button();
            pwdlabel = new Label();
            label3 = new Label();
            updateusernamebutton = new Button();
            usernamelabel = new Label();
            label1 = new Label();
            titlelabel = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(updatephonebutton);
            panel1.Controls.Add(phonelabel);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(updatepwdbutton);
            panel1.Controls.Add(pwdlabel);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(updateusernamebutton);
            panel1.Controls.Add(usernamelabel);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(titlelabel);
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(1227, 674);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // updatephonebutton
            // 
            updatephonebutton.BorderWidth = 1F;
            updatephonebutton.Location = new Point(15, 259);
            updatephonebutton.Name = "updatephonebutton";
            updatephonebutton.Size = new Size(58, 37);
            updatephonebutton.TabIndex = 10;
            updatephonebutton.Text = "修改";
            updatephonebutton.Click += updatephonebutton_Click;
            // 
            // phonelabel
            // 
            phonelabel.BackColor = Color.White;
            phonelabel.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            phonelabel.Location = new Point(117, 230);
            phonelabel.Name = "phonelabel";
            phonelabel.Size = new Size(180, 23);
            phonelabel.TabIndex = 9;
            phonelabel.Text = "未设置";
            // 
            // label5
            // 
            label5.BackColor = Color.White;
            label5.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label5.Location = new Point(20, 230);
            label5.Name = "label5";
            label5.Size = new Size(108, 23);
            label5.TabIndex = 8;
            label5.Text = "绑定手机号：";
            // 
            // updatepwdbutton
            // 
            updatepwdbutton.BorderWidth = 1F;
            updatepwdbutton.Location = new Point(15, 178);
            updatepwdbutton.Name = "updatepwdbutton";
            updatepwdbutton.Size = new Size(58, 37);
            updatepwdbutton.TabIndex = 7;
            updatepwdbutton.Text = "设置";
            updatepwdbutton.Click += updatepwdbutton_Click;
            // 
            // pwdlabel
            // 
            pwdlabel.BackColor = Color.White;
            pwdlabel.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            pwdlabel.Location = new Point(100, 149);
            pwdlabel.Name = "pwdlabel";
            pwdlabel.Size = new Size(197, 23);
            pwdlabel.TabIndex = 6;
            pwdlabel.Text = "未设置";
            // 
            // label3
            // 
            label3.BackColor = Color.White;
            label3.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label3.Location = new Point(20, 149);
            label3.Name = "label3";
            label3.Size = new Size(88, 23);
            label3.TabIndex = 5;
            label3.Text = "登录密码：";
            // 
            // updateusernamebutton
            // 
            updateusernamebutton.BorderWidth = 1F;
            updateusernamebutton.Location = new Point(15, 93);
            updateusernamebutton.Name = "updateusernamebutton";
            updateusernamebutton.Size = new Size(58, 37);
            updateusernamebutton.TabIndex = 4;
            updateusernamebutton.Text = "设置";
            updateusernamebutton.Click += updateusernamebutton_Click;
            // 
            // usernamelabel
            // 
            usernamelabel.BackColor = Color.White;
            usernamelabel.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            usernamelabel.Location = new Point(79, 64);
            usernamelabel.Name = "usernamelabel";
            usernamelabel.Size = new Size(133, 23);
            usernamelabel.TabIndex = 3;
            usernamelabel.Text = "未设置";
            // 
            // label1
            // 
            label1.BackColor = Color.White;
            label1.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label1.Location = new Point(15, 64);
            label1.Name = "label1";
            label1.Size = new Size(81, 23);
            label1.TabIndex = 2;
            label1.Text = "用户名：";
            // 
            // titlelabel
            // 
            titlelabel.BackColor = Color.White;
            titlelabel.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            titlelabel.Location = new Point(10, 3);
            titlelabel.Name = "titlelabel";
            titlelabel.Size = new Size(98, 35);
            titlelabel.TabIndex = 1;
            titlelabel.Text = "个人资料";
            // 
            // PersonalDataControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "PersonalDataControl";
            Size = new Size(1230, 680);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private Label titlelabel;
        private Label label1;
        private Label usernamelabel;
        private Button updateusernamebutton;
        private Label pwdlabel;
        private Label label3;
        private Button updatepwdbutton;
        private Label label5;
        private Label phonelabel;
        private Button updatephonebutton;
    }
}
