namespace ToolBox.Host.View.Recharge
{
    partial class RechargeControl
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
            recordbutton = new AntdUI.Button();
            desclabel = new AntdUI.Label();
            titlelabel = new AntdUI.Label();
            panel6 = new AntdUI.Panel();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            label2 = new AntdUI.Label();
            label1 = new AntdUI.Label();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            divider = new AntdUI.Divider();
            panel1.SuspendLayout();
            panel6.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.Controls.Add(recordbutton);
            panel1.Controls.Add(desclabel);
            panel1.Controls.Add(titlelabel);
            panel1.Location = new System.Drawing.Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1281, 43);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // recordbutton
            // 
            recordbutton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            recordbutton.BorderWidth = 1F;
            recordbutton.Location = new System.Drawing.Point(1203, 3);
            recordbutton.Name = "recordbutton";
            recordbutton.Radius = 3;
            recordbutton.Size = new System.Drawing.Size(75, 30);
            recordbutton.TabIndex = 2;
            recordbutton.Text = "订购记录";
            // 
            // desclabel
            // 
            desclabel.Location = new System.Drawing.Point(111, 10);
            desclabel.Name = "desclabel";
            desclabel.Size = new System.Drawing.Size(459, 23);
            desclabel.TabIndex = 1;
            desclabel.Text = "使用过程中若非软件出现质量问题，订购后不支持退款!";
            // 
            // titlelabel
            // 
            titlelabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            titlelabel.Location = new System.Drawing.Point(3, 3);
            titlelabel.Name = "titlelabel";
            titlelabel.Size = new System.Drawing.Size(111, 35);
            titlelabel.TabIndex = 0;
            titlelabel.Text = "产品服务订购";
            // 
            // panel6
            // 
            panel6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel6.Controls.Add(flowLayoutPanel1);
            panel6.Controls.Add(label2);
            panel6.Controls.Add(label1);
            panel6.Location = new System.Drawing.Point(3, 520);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(1278, 200);
            panel6.TabIndex = 2;
            panel6.Text = "panel6";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 41);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(1281, 156);
            flowLayoutPanel1.TabIndex = 3;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(111, 10);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(459, 23);
            label2.TabIndex = 2;
            label2.Text = "所有优惠活动及优惠券不可叠加使用";
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(1, 3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(111, 34);
            label1.TabIndex = 1;
            label1.Text = "可用优惠卷";
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            flowLayoutPanel2.Location = new System.Drawing.Point(3, 47);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new System.Drawing.Size(1278, 455);
            flowLayoutPanel2.TabIndex = 3;
            // 
            // divider
            // 
            divider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            divider.Location = new System.Drawing.Point(0, 504);
            divider.Name = "divider";
            divider.Size = new System.Drawing.Size(1287, 10);
            divider.TabIndex = 4;
            divider.Text = "";
            // 
            // RechargeControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(divider);
            Controls.Add(flowLayoutPanel2);
            Controls.Add(panel6);
            Controls.Add(panel1);
            Name = "RechargeControl";
            Size = new System.Drawing.Size(1287, 723);
            Load += RechargeControl_Load;
            panel1.ResumeLayout(false);
            panel6.ResumeLayout(false);
            ResumeLayout(false);
        }

        private AntdUI.Panel panel1;
        private AntdUI.Label titlelabel;
        private AntdUI.Label desclabel;
        private AntdUI.Button recordbutton;
        private AntdUI.Panel panel6;
        private AntdUI.Label label1;
        private AntdUI.Label label2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private AntdUI.Divider divider;
    }
}
