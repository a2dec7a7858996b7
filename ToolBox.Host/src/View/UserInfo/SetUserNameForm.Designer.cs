namespace ToolBox.Host.View.UserInfo
{
    partial class SetUserNameForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUserNameForm));
            panel1 = new AntdUI.Panel();
            Savebutton = new AntdUI.Button();
            button1 = new AntdUI.Button();
            nickinput = new AntdUI.Input();
            label1 = new AntdUI.Label();
            pictureBox1 = new PictureBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(Savebutton);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(nickinput);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(pictureBox1);
            panel1.Location = new Point(2, 2);
            panel1.Name = "panel1";
            panel1.Size = new Size(403, 160);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // Savebutton
            // 
            Savebutton.BorderWidth = 1F;
            Savebutton.Location = new Point(276, 99);
            Savebutton.Name = "Savebutton";
            Savebutton.Size = new Size(103, 40);
            Savebutton.TabIndex = 4;
            Savebutton.Text = "确定修改";
            Savebutton.Type = AntdUI.TTypeMini.Primary;
            Savebutton.Click += Savebutton_Click;
            // 
            // button1
            // 
            button1.BorderWidth = 1F;
            button1.Location = new Point(188, 99);
            button1.Name = "button1";
            button1.Size = new Size(75, 40);
            button1.TabIndex = 3;
            button1.Text = "取消";
            button1.Click += button1_Click;
            // 
            // nickinput
            // 
            nickinput.Location = new Point(19, 48);
            nickinput.MaxLength = 16;
            nickinput.Name = "nickinput";
            nickinput.Size = new Size(360, 45);
            nickinput.TabIndex = 2;
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(19, 10);
            label1.Name = "label1";
            label1.Size = new Size(93, 23);
            label1.TabIndex = 1;
            label1.Text = "设置用户名";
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
            // SetUserNameForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(405, 163);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SetUserNameForm";
            Text = "设置用户名";
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Panel panel1;
        private PictureBox pictureBox1;
        private AntdUI.Label label1;
        private AntdUI.Input nickinput;
        private AntdUI.Button button1;
        private AntdUI.Button Savebutton;
    }
}
