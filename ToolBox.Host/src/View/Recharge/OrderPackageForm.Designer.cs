namespace ToolBox.Host.View.Recharge
{
    partial class OrderPackageForm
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
            windowBar = new AntdUI.WindowBar();
            selectlabel = new AntdUI.Label();
            ProductNamelabel = new AntdUI.Label();
            OrderDuration = new AntdUI.Label();
            label2 = new AntdUI.Label();
            couponselect = new AntdUI.Select();
            label3 = new AntdUI.Label();
            CouponCodeInput = new AntdUI.Input();
            ExchangeCouponbtn = new AntdUI.Button();
            label4 = new AntdUI.Label();
            zfbpanel = new AntdUI.Panel();
            zfblabel = new AntdUI.Label();
            panel3 = new AntdUI.Panel();
            zf_btn = new AntdUI.Button();
            CouponNamelabel = new AntdUI.Label();
            label7 = new AntdUI.Label();
            amountlabel = new AntdUI.Label();
            rmblabel = new AntdUI.Label();
            label6 = new AntdUI.Label();
            label5 = new AntdUI.Label();
            panel2 = new AntdUI.Panel();
            type1label = new AntdUI.Label();
            panel1 = new AntdUI.Panel();
            panel5 = new AntdUI.Panel();
            type12label = new AntdUI.Label();
            panel4 = new AntdUI.Panel();
            type6label = new AntdUI.Label();
            zfbpanel.SuspendLayout();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            panel5.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // windowBar
            // 
            windowBar.BackColor = Color.White;
            windowBar.Location = new Point(3, 1);
            windowBar.Name = "windowBar";
            windowBar.ShowIcon = false;
            windowBar.Size = new Size(608, 28);
            windowBar.TabIndex = 0;
            windowBar.Text = "订购套餐";
            // 
            // selectlabel
            // 
            selectlabel.BackColor = Color.White;
            selectlabel.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            selectlabel.Location = new Point(34, 28);
            selectlabel.Name = "selectlabel";
            selectlabel.Size = new Size(73, 23);
            selectlabel.TabIndex = 0;
            selectlabel.Text = "选中产品：";
            // 
            // ProductNamelabel
            // 
            ProductNamelabel.BackColor = Color.White;
            ProductNamelabel.Location = new Point(113, 28);
            ProductNamelabel.Name = "ProductNamelabel";
            ProductNamelabel.Size = new Size(94, 23);
            ProductNamelabel.TabIndex = 1;
            ProductNamelabel.Text = "全站商品采集";
            // 
            // OrderDuration
            // 
            OrderDuration.BackColor = Color.White;
            OrderDuration.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            OrderDuration.Location = new Point(34, 70);
            OrderDuration.Name = "OrderDuration";
            OrderDuration.Size = new Size(73, 23);
            OrderDuration.TabIndex = 2;
            OrderDuration.Text = "订购时长：";
            // 
            // label2
            // 
            label2.BackColor = Color.White;
            label2.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label2.Location = new Point(20, 136);
            label2.Name = "label2";
            label2.Size = new Size(87, 23);
            label2.TabIndex = 6;
            label2.Text = "可用优惠券：";
            // 
            // couponselect
            // 
            couponselect.Location = new Point(113, 127);
            couponselect.Name = "couponselect";
            couponselect.Radius = 2;
            couponselect.Size = new Size(384, 34);
            couponselect.TabIndex = 7;
            couponselect.SelectedValueChanged += couponselect_SelectedValueChanged;
            // 
            // label3
            // 
            label3.BackColor = Color.White;
            label3.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label3.Location = new Point(34, 184);
            label3.Name = "label3";
            label3.Size = new Size(73, 23);
            label3.TabIndex = 8;
            label3.Text = "优惠券码：";
            // 
            // CouponCodeInput
            // 
            CouponCodeInput.Location = new Point(113, 177);
            CouponCodeInput.Name = "CouponCodeInput";
            CouponCodeInput.Radius = 2;
            CouponCodeInput.Size = new Size(328, 34);
            CouponCodeInput.TabIndex = 9;
            // 
            // ExchangeCouponbtn
            // 
            ExchangeCouponbtn.BorderWidth = 1F;
            ExchangeCouponbtn.Location = new Point(447, 177);
            ExchangeCouponbtn.Name = "ExchangeCouponbtn";
            ExchangeCouponbtn.Radius = 2;
            ExchangeCouponbtn.Size = new Size(50, 34);
            ExchangeCouponbtn.TabIndex = 10;
            ExchangeCouponbtn.Text = "兑换";
            ExchangeCouponbtn.Click += ExchangeCouponbtn_Click;
            // 
            // label4
            // 
            label4.BackColor = Color.White;
            label4.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label4.Location = new Point(34, 246);
            label4.Name = "label4";
            label4.Size = new Size(73, 23);
            label4.TabIndex = 11;
            label4.Text = "支付方式：";
            // 
            // zfbpanel
            // 
            zfbpanel.BorderWidth = 1F;
            zfbpanel.Controls.Add(zfblabel);
            zfbpanel.Location = new Point(113, 238);
            zfbpanel.Name = "zfbpanel";
            zfbpanel.Size = new Size(74, 31);
            zfbpanel.TabIndex = 12;
            zfbpanel.Text = "panel2";
            // 
            // zfblabel
            // 
            zfblabel.BackColor = Color.White;
            zfblabel.Location = new Point(17, 5);
            zfblabel.Name = "zfblabel";
            zfblabel.Size = new Size(43, 23);
            zfblabel.TabIndex = 0;
            zfblabel.Text = "支付宝";
            zfblabel.Click += zfblabel_Click;
            // 
            // panel3
            // 
            panel3.BackColor = Color.White;
            panel3.Controls.Add(zf_btn);
            panel3.Controls.Add(CouponNamelabel);
            panel3.Controls.Add(label7);
            panel3.Controls.Add(amountlabel);
            panel3.Controls.Add(rmblabel);
            panel3.Controls.Add(label6);
            panel3.Location = new Point(13, 275);
            panel3.Name = "panel3";
            panel3.Radius = 2;
            panel3.Size = new Size(575, 64);
            panel3.TabIndex = 13;
            panel3.Text = "panel3";
            // 
            // zf_btn
            // 
            zf_btn.Location = new Point(497, 16);
            zf_btn.Name = "zf_btn";
            zf_btn.Radius = 2;
            zf_btn.Size = new Size(75, 36);
            zf_btn.TabIndex = 5;
            zf_btn.Text = "立即开通";
            zf_btn.Type = AntdUI.TTypeMini.Primary;
            zf_btn.Click += zf_btn_Click;
            // 
            // CouponNamelabel
            // 
            CouponNamelabel.BackColor = Color.FromArgb(244, 246, 250);
            CouponNamelabel.Location = new Point(166, 22);
            CouponNamelabel.Name = "CouponNamelabel";
            CouponNamelabel.Size = new Size(117, 23);
            CouponNamelabel.TabIndex = 4;
            CouponNamelabel.Text = "优惠金额：￥100元";
            // 
            // label7
            // 
            label7.BackColor = Color.FromArgb(244, 246, 250);
            label7.Location = new Point(143, 22);
            label7.Name = "label7";
            label7.Size = new Size(17, 23);
            label7.TabIndex = 3;
            label7.Text = "元";
            // 
            // amountlabel
            // 
            amountlabel.BackColor = Color.FromArgb(244, 246, 250);
            amountlabel.Font = new Font("Microsoft YaHei UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            amountlabel.Location = new Point(104, 16);
            amountlabel.Margin = new Padding(0);
            amountlabel.Name = "amountlabel";
            amountlabel.Size = new Size(42, 29);
            amountlabel.TabIndex = 2;
            amountlabel.Text = "100";
            // 
            // rmblabel
            // 
            rmblabel.BackColor = Color.FromArgb(244, 246, 250);
            rmblabel.Location = new Point(85, 22);
            rmblabel.Name = "rmblabel";
            rmblabel.Size = new Size(19, 23);
            rmblabel.TabIndex = 1;
            rmblabel.Text = "￥";
            // 
            // label6
            // 
            label6.BackColor = Color.FromArgb(244, 246, 250);
            label6.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label6.Location = new Point(19, 22);
            label6.Name = "label6";
            label6.Size = new Size(75, 23);
            label6.TabIndex = 0;
            label6.Text = "应付金额：";
            // 
            // label5
            // 
            label5.Location = new Point(113, 214);
            label5.Name = "label5";
            label5.Size = new Size(350, 18);
            label5.TabIndex = 14;
            label5.Text = "所有优惠活动及优惠券不可叠加使用";
            // 
            // panel2
            // 
            panel2.BorderWidth = 1F;
            panel2.Controls.Add(type1label);
            panel2.Location = new Point(113, 57);
            panel2.Name = "panel2";
            panel2.Size = new Size(109, 44);
            panel2.TabIndex = 15;
            panel2.Text = "panel2";
            // 
            // type1label
            // 
            type1label.BackColor = Color.White;
            type1label.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            type1label.Location = new Point(4, 5);
            type1label.Name = "type1label";
            type1label.Size = new Size(101, 35);
            type1label.TabIndex = 0;
            type1label.Text = "￥ 30元/月";
            type1label.TextAlign = ContentAlignment.MiddleCenter;
            type1label.Click += type1label_Click;
            type1label.MouseEnter += label1_MouseEnter;
            type1label.MouseLeave += label1_MouseLeave;
            // 
            // panel1
            // 
            panel1.Controls.Add(panel5);
            panel1.Controls.Add(panel4);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(panel3);
            panel1.Controls.Add(zfbpanel);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(ExchangeCouponbtn);
            panel1.Controls.Add(CouponCodeInput);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(couponselect);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(OrderDuration);
            panel1.Controls.Add(ProductNamelabel);
            panel1.Controls.Add(selectlabel);
            panel1.Location = new Point(3, 35);
            panel1.Name = "panel1";
            panel1.Size = new Size(597, 347);
            panel1.TabIndex = 1;
            panel1.Text = "panel1";
            // 
            // panel5
            // 
            panel5.BorderWidth = 1F;
            panel5.Controls.Add(type12label);
            panel5.Location = new Point(371, 57);
            panel5.Name = "panel5";
            panel5.Size = new Size(124, 44);
            panel5.TabIndex = 17;
            panel5.Text = "panel5";
            // 
            // type12label
            // 
            type12label.BackColor = Color.White;
            type12label.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            type12label.Location = new Point(4, 5);
            type12label.Name = "type12label";
            type12label.Size = new Size(116, 35);
            type12label.TabIndex = 0;
            type12label.Text = "￥198元/一年";
            type12label.TextAlign = ContentAlignment.MiddleCenter;
            type12label.Click += type12label_Click;
            type12label.MouseEnter += label9_MouseEnter;
            type12label.MouseLeave += label9_MouseLeave;
            // 
            // panel4
            // 
            panel4.BorderWidth = 1F;
            panel4.Controls.Add(type6label);
            panel4.Location = new Point(237, 57);
            panel4.Name = "panel4";
            panel4.Size = new Size(122, 44);
            panel4.TabIndex = 16;
            panel4.Text = "panel4";
            // 
            // type6label
            // 
            type6label.BackColor = Color.White;
            type6label.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            type6label.Location = new Point(4, 5);
            type6label.Name = "type6label";
            type6label.Size = new Size(114, 35);
            type6label.TabIndex = 0;
            type6label.Text = "￥135元/半年";
            type6label.TextAlign = ContentAlignment.MiddleCenter;
            type6label.Click += type6label_Click;
            type6label.MouseEnter += label8_MouseEnter;
            type6label.MouseLeave += label8_MouseLeave;
            // 
            // OrderPackageForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(603, 386);
            Controls.Add(panel1);
            Controls.Add(windowBar);
            Name = "OrderPackageForm";
            ShowIcon = false;
            Text = "OrderPackageForm";
            zfbpanel.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }

        private AntdUI.WindowBar windowBar;
        private AntdUI.Label selectlabel;
        private AntdUI.Label ProductNamelabel;
        private AntdUI.Label OrderDuration;
        private AntdUI.Label label2;
        private AntdUI.Select couponselect;
        private AntdUI.Label label3;
        private AntdUI.Input CouponCodeInput;
        private AntdUI.Button ExchangeCouponbtn;
        private AntdUI.Label label4;
        private AntdUI.Panel zfbpanel;
        private AntdUI.Label zfblabel;
        private AntdUI.Panel panel3;
        private AntdUI.Button zf_btn;
        private AntdUI.Label CouponNamelabel;
        private AntdUI.Label label7;
        private AntdUI.Label amountlabel;
        private AntdUI.Label rmblabel;
        private AntdUI.Label label6;
        private AntdUI.Label label5;
        private AntdUI.Panel panel2;
        private AntdUI.Label type1label;
        private AntdUI.Panel panel1;
        private AntdUI.Panel panel5;
        private AntdUI.Label type12label;
        private AntdUI.Panel panel4;
        private AntdUI.Label type6label;
    }
}
