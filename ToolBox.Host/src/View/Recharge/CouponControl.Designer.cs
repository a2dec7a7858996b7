namespace ToolBox.Host.View.Recharge
{
    partial class CouponControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private AntdUI.Label label1;
        private AntdUI.Label manjianlabel;
        private AntdUI.Label amountlabel;
        private AntdUI.Label shiyongcanpinlabel;
        private AntdUI.Label qixianlabel;
        private AntdUI.Label shiyongcanpinvaluelabel;
        private AntdUI.Label qixianvaluelabel;
        private AntdUI.Panel panel1;
        private AntdUI.Label label8;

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
            label1 = new AntdUI.Label();
            manjianlabel = new AntdUI.Label();
            amountlabel = new AntdUI.Label();
            shiyongcanpinlabel = new AntdUI.Label();
            qixianlabel = new AntdUI.Label();
            shiyongcanpinvaluelabel = new AntdUI.Label();
            qixianvaluelabel = new AntdUI.Label();
            panel1 = new AntdUI.Panel();
            label8 = new AntdUI.Label();
            panel1.SuspendLayout();
            SuspendLayout();

            // label1
            label1.Location = new System.Drawing.Point(14, 10);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(17, 23);
            label1.TabIndex = 0;
            label1.Text = "￥";

            // manjianlabel
            manjianlabel.Location = new System.Drawing.Point(109, 11);
            manjianlabel.Name = "manjianlabel";
            manjianlabel.Size = new System.Drawing.Size(73, 23);
            manjianlabel.TabIndex = 1;
            manjianlabel.Text = "满30可用";

            // amountlabel
            amountlabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            amountlabel.Location = new System.Drawing.Point(29, 10);
            amountlabel.Name = "amountlabel";
            amountlabel.Size = new System.Drawing.Size(74, 23);
            amountlabel.TabIndex = 2;
            amountlabel.Text = "600.00";

            // shiyongcanpinlabel
            shiyongcanpinlabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            shiyongcanpinlabel.Location = new System.Drawing.Point(14, 30);
            shiyongcanpinlabel.Name = "shiyongcanpinlabel";
            shiyongcanpinlabel.Size = new System.Drawing.Size(54, 20);
            shiyongcanpinlabel.TabIndex = 3;
            shiyongcanpinlabel.Text = "适用产品:";

            // qixianlabel
            qixianlabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            qixianlabel.Location = new System.Drawing.Point(14, 52);
            qixianlabel.Name = "qixianlabel";
            qixianlabel.Size = new System.Drawing.Size(54, 15);
            qixianlabel.TabIndex = 4;
            qixianlabel.Text = "适用期限:";

            // shiyongcanpinvaluelabel
            shiyongcanpinvaluelabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            shiyongcanpinvaluelabel.Location = new System.Drawing.Point(63, 30);
            shiyongcanpinvaluelabel.Name = "shiyongcanpinvaluelabel";
            shiyongcanpinvaluelabel.Size = new System.Drawing.Size(75, 20);
            shiyongcanpinvaluelabel.TabIndex = 5;
            shiyongcanpinvaluelabel.Text = "所有产品";

            // qixianvaluelabel
            qixianvaluelabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            qixianvaluelabel.Location = new System.Drawing.Point(63, 49);
            qixianvaluelabel.Name = "qixianvaluelabel";
            qixianvaluelabel.Size = new System.Drawing.Size(127, 20);
            qixianvaluelabel.TabIndex = 6;
            qixianvaluelabel.Text = "2024/12/02-2025/01/20";

            // panel1
            panel1.Controls.Add(label8);
            panel1.Location = new System.Drawing.Point(189, 0);
            panel1.Name = "panel1";
            panel1.Radius = 0;
            panel1.Size = new System.Drawing.Size(32, 76);
            panel1.TabIndex = 7;
            panel1.Text = "panel1";

            // label8
            label8.Location = new System.Drawing.Point(7, 5);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(19, 61);
            label8.TabIndex = 0;
            label8.Text = "代金券";

            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel1);
            Controls.Add(qixianvaluelabel);
            Controls.Add(shiyongcanpinvaluelabel);
            Controls.Add(qixianlabel);
            Controls.Add(shiyongcanpinlabel);
            Controls.Add(amountlabel);
            Controls.Add(manjianlabel);
            Controls.Add(label1);
            Name = "CouponControl";
            Size = new System.Drawing.Size(221, 76);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
