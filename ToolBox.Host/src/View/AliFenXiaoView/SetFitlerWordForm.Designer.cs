namespace ToolBox.Host.View.AliFenXiaoView
{
    partial class SetFitlerWordForm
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
            tip_lable = new AntdUI.Label();
            txtUrls = new AntdUI.Input();
            startBtn = new AntdUI.Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(startBtn);
            panel1.Controls.Add(txtUrls);
            panel1.Controls.Add(tip_lable);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(798, 449);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // tip_lable
            // 
            tip_lable.BackColor = System.Drawing.Color.Transparent;
            tip_lable.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            tip_lable.ForeColor = System.Drawing.SystemColors.ControlDark;
            tip_lable.Location = new System.Drawing.Point(12, 12);
            tip_lable.Name = "tip_lable";
            tip_lable.Size = new System.Drawing.Size(400, 29);
            tip_lable.TabIndex = 3;
            tip_lable.Text = "提示：过滤词一行一个";
            // 
            // txtUrls
            // 
            txtUrls.AutoScroll = true;
            txtUrls.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtUrls.Location = new System.Drawing.Point(11, 49);
            txtUrls.Multiline = true;
            txtUrls.Name = "txtUrls";
            txtUrls.Size = new System.Drawing.Size(776, 343);
            txtUrls.TabIndex = 5;
            // 
            // startBtn
            // 
            startBtn.BorderWidth = 1F;
            startBtn.ForeColor = System.Drawing.Color.White;
            startBtn.Location = new System.Drawing.Point(335, 398);
            startBtn.Name = "startBtn";
            startBtn.Size = new System.Drawing.Size(100, 42);
            startBtn.TabIndex = 33;
            startBtn.Text = "保存";
            startBtn.Type = AntdUI.TTypeMini.Primary;
            startBtn.Click += startBtn_Click;
            // 
            // SetFitlerWordForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(panel1);
            Name = "SetFitlerWordForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "设置过滤词";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private AntdUI.Panel panel1;
        private AntdUI.Label tip_lable;
        private AntdUI.Input txtUrls;
        private AntdUI.Button startBtn;
    }
}
