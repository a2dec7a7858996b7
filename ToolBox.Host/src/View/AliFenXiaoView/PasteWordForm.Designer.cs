namespace ToolBox.Host.View.AliFenXiaoView
{
    partial class PasteWordForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private AntdUI.Label tip_lable;
        private AntdUI.Input txtUrls;
        private AntdUI.Button startBtn;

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
            this.tip_lable = new AntdUI.Label();
            this.txtUrls = new AntdUI.Input();
            this.startBtn = new AntdUI.Button();
            this.SuspendLayout();
            // 
            // tip_lable
            // 
            this.tip_lable.BackColor = System.Drawing.Color.Transparent;
            this.tip_lable.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tip_lable.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.tip_lable.Location = new System.Drawing.Point(12, 12);
            this.tip_lable.Name = "tip_lable";
            this.tip_lable.Size = new System.Drawing.Size(400, 29);
            this.tip_lable.TabIndex = 3;
            this.tip_lable.Text = "提示：搜索关键词一行一个";
            // 
            // txtUrls
            // 
            this.txtUrls.AutoScroll = true;
            this.txtUrls.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtUrls.Location = new System.Drawing.Point(12, 47);
            this.txtUrls.Multiline = true;
            this.txtUrls.Name = "txtUrls";
            this.txtUrls.Size = new System.Drawing.Size(776, 343);
            this.txtUrls.TabIndex = 4;
            // 
            // startBtn
            // 
            this.startBtn.BorderWidth = 1F;
            this.startBtn.ForeColor = System.Drawing.Color.White;
            this.startBtn.Location = new System.Drawing.Point(347, 396);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(100, 42);
            this.startBtn.TabIndex = 32;
            this.startBtn.Text = "完成";
            this.startBtn.Type = AntdUI.TTypeMini.Primary;
            this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
            // 
            // PasteWordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.startBtn);
            this.Controls.Add(this.txtUrls);
            this.Controls.Add(this.tip_lable);
            this.Name = "PasteWordForm";
            this.Text = "手动输入关键词";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
