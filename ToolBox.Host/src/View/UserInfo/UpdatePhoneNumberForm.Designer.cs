namespace ToolBox.Host.View.UserInfo
{
    partial class UpdatePhoneNumberForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatePhoneNumberForm));
            panel1 = new AntdUI.Panel();
            button3 = new AntdUI.Button();
            phonecodeinput = new AntdUI.Input();
            avatar1 = new AntdUI.Avatar();
            imgcodeinput = new AntdUI.Input();
            phoneinput = new AntdUI.Input();
            button2 = new AntdUI.Button();
            button1 = new AntdUI.Button();
            oldphoneinput = new AntdUI.Input();
            label1 = new AntdUI.Label();
            pictureBox1 = new PictureBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(button3);
            panel1.Controls.Add(phonecodeinput);
            panel1.Controls.Add(avatar1);
            panel1.Controls.Add(imgcodeinput);
            panel1.Controls.Add(phoneinput);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(oldphoneinput);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(pictureBox1);
            panel1.Location = new Point(1, 2);
            panel1.Name = "panel1";
            panel1.Size = new Size(409, 304);
            panel1.TabIndex = 2;
            panel1.Text = "panel1";
            // 
            // button3
            // 
            button3.BorderWidth = 1F;
            button3.Location = new Point(285, 198);
            button3.Name = "button3";
            button3.Size = new Size(94, 42);
            button3.TabIndex = 18;
            button3.Text = "发送验证码";
            button3.Click += button3_Click;
            // 
            // phonecodeinput
            // 
            phonecodeinput.Location = new Point(21, 198);
            phonecodeinput.MaxLength = 6;
            phonecodeinput.Name = "phonecodeinput";
            phonecodeinput.PlaceholderText = "请输入手机验证码";
            phonecodeinput.Size = new Size(260, 42);
            phonecodeinput.TabIndex = 9;
            // 
            // avatar1
            // 
            avatar1.BorderWidth = 2F;
            avatar1.Location = new Point(287, 156);
            avatar1.Name = "avatar1";
            avatar1.Radius = 6;
            avatar1.Size = new Size(92, 34);
            avatar1.TabIndex = 8;
            avatar1.Text = "";
            avatar1.Click += avatar1_Click;
            // 
            // imgcodeinput
            // 
            imgcodeinput.Location = new Point(19, 150);
            imgcodeinput.MaxLength = 6;
            imgcodeinput.Name = "imgcodeinput";
            imgcodeinput.PlaceholderText = "请输入图形验证码";
            imgcodeinput.Size = new Size(262, 42);
            imgcodeinput.TabIndex = 6;
            // 
            // phoneinput
            // 
            phoneinput.Location = new Point(19, 99);
            phoneinput.Name = "phoneinput";
            phoneinput.PlaceholderText = "请输入新手机号";
            phoneinput.Size = new Size(360, 45);
            phoneinput.TabIndex = 5;
            phoneinput.UseSystemPasswordChar = true;
            // 
            // button2
            // 
            button2.BorderWidth = 1F;
            button2.Location = new Point(287, 246);
            button2.Name = "button2";
            button2.Size = new Size(94, 40);
            button2.TabIndex = 4;
            button2.Text = "确定修改";
            button2.Type = AntdUI.TTypeMini.Primary;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.BorderWidth = 1F;
            button1.Location = new Point(195, 246);
            button1.Name = "button1";
            button1.Size = new Size(75, 40);
            button1.TabIndex = 3;
            button1.Text = "取消";
            button1.Click += button1_Click;
            // 
            // oldphoneinput
            // 
            oldphoneinput.Location = new Point(19, 48);
            oldphoneinput.Name = "oldphoneinput";
            oldphoneinput.PlaceholderText = "请输入旧手机号";
            oldphoneinput.Size = new Size(360, 45);
            oldphoneinput.TabIndex = 2;
            oldphoneinput.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(19, 10);
            label1.Name = "label1";
            label1.Size = new Size(141, 23);
            label1.TabIndex = 1;
            label1.Text = "设置绑定手机号";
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
            // UpdatePhoneNumberForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(409, 307);
            Controls.Add(panel1);
            Name = "UpdatePhoneNumberForm";
            Text = "修改绑定手机号";
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Panel panel1;
        private AntdUI.Input phoneinput;
        private AntdUI.Button button2;
        private AntdUI.Button button1;
        private AntdUI.Input oldphoneinput;
        private AntdUI.Label label1;
        private PictureBox pictureBox1;
        private AntdUI.Input imgcodeinput;
        private AntdUI.Avatar avatar1;
        private AntdUI.Input phonecodeinput;
        private AntdUI.Button button3;
    }
}
