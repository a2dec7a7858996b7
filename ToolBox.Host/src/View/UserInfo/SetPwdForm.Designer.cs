using AntdUI;
using Panel = AntdUI.Panel;
using Button = AntdUI.Button;
using Label = AntdUI.Label;

namespace ToolBox.Host.View.UserInfo
{
    partial class SetPwdForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPwdForm));
            panel1 = new Panel();
            repwdinput = new AntdUI.Input();
            button2 = new Button();
            button1 = new Button();
            pwdinput = new AntdUI.Input();
            label1 = new Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(repwdinput);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(pwdinput);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(pictureBox1);
            panel1.Location = new Point(-1, 1);
            panel1.Name = "panel1";
            panel1.Size = new Size(407, 221);
            panel1.TabIndex = 1;
            panel1.Text = "panel1";
            // 
            // repwdinput
            // 
            repwdinput.Location = new Point(19, 112);
            repwdinput.MaxLength = 16;
            repwdinput.Name = "repwdinput";
            repwdinput.PlaceholderText = "确认密码";
            repwdinput.Size = new Size(360, 45);
            repwdinput.TabIndex = 5;
            repwdinput.UseSystemPasswordChar = true;
            // 
            // button2
            // 
            button2.BorderWidth = 1F;
            button2.Location = new Point(276, 163);
            button2.Name = "button2";
            button2.Size = new Size(103, 40);
            button2.TabIndex = 4;
            button2.Text = "确定修改";
            button2.Type = TTypeMini.Primary;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.BorderWidth = 1F;
            button1.Location = new Point(173, 163);
            button1.Name = "button1";
            button1.Size = new Size(75, 40);
            button1.TabIndex = 3;
            button1.Text = "取消";
            button1.Click += button1_Click;
            // 
            // pwdinput
            // 
            pwdinput.Location = new Point(19, 48);
            pwdinput.MaxLength = 16;
            pwdinput.Name = "pwdinput";
            pwdinput.PlaceholderText = "输入新密码";
            pwdinput.Size = new Size(360, 45);
            pwdinput.TabIndex = 2;
            pwdinput.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(19, 10);
            label1.Name = "label1";
            label1.Size = new Size(93, 23);
            label1.TabIndex = 1;
            label1.Text = "设置密码";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(356, 10);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(23, 24);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            // 
            // SetPwdForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(407, 225);
            Controls.Add(panel1);
            Name = "SetPwdForm";
            Text = "设置密码";
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private Panel panel1;
        private Input repwdinput;
        private Button button2;
        private Button button1;
        private Input pwdinput;
        private Label label1;
        private PictureBox pictureBox1;
    }
}
