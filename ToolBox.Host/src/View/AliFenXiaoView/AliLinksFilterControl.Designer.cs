namespace ToolBox.Host.View.AliFenXiaoView
{
    partial class AliLinksFilterControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            settingpanel = new AntdUI.Panel();
            txt_tasknum = new AntdUI.Input();
            label13 = new AntdUI.Label();
            label11 = new AntdUI.Label();
            tip_lable = new AntdUI.Label();
            chk_filtersevenday = new AntdUI.Checkbox();
            chk_filterisonepase = new AntdUI.Checkbox();
            button1 = new AntdUI.Button();
            chk_filtercategory = new AntdUI.Checkbox();
            btn_cargonum = new AntdUI.Button();
            chk_filtercargonumber = new AntdUI.Checkbox();
            btn_brand = new AntdUI.Button();
            chk_filterbrand = new AntdUI.Checkbox();
            btn_title = new AntdUI.Button();
            chk_filtertitle = new AntdUI.Checkbox();
            maxnum_input = new AntdUI.Input();
            minnum_input = new AntdUI.Input();
            label7 = new AntdUI.Label();
            label8 = new AntdUI.Label();
            label6 = new AntdUI.Label();
            txt_minBatchNum = new AntdUI.Input();
            label5 = new AntdUI.Label();
            txt_postFee = new AntdUI.Input();
            label4 = new AntdUI.Label();
            txt_deliveryTime = new AntdUI.Input();
            label3 = new AntdUI.Label();
            maxsale_input = new AntdUI.Input();
            minsale_input = new AntdUI.Input();
            maxprice_input = new AntdUI.Input();
            minprice_input = new AntdUI.Input();
            stopBtn = new AntdUI.Button();
            startBtn = new AntdUI.Button();
            label2 = new AntdUI.Label();
            salecount_label = new AntdUI.Label();
            label1 = new AntdUI.Label();
            price_label = new AntdUI.Label();
            InputBtn = new AntdUI.Button();
            parseBtn = new AntdUI.Button();
            tablepanel = new AntdUI.Panel();
            progressBar = new AntdUI.Progress();
            lbl_filtercount = new AntdUI.Label();
            label14 = new AntdUI.Label();
            lbl_loadedcount = new AntdUI.Label();
            label12 = new AntdUI.Label();
            lbl_totalcount = new AntdUI.Label();
            label10 = new AntdUI.Label();
            lbl_state = new AntdUI.Label();
            label9 = new AntdUI.Label();
            datatable = new AntdUI.Table();
            openBtn = new AntdUI.Button();
            exportBtn = new AntdUI.Button();
            settingpanel.SuspendLayout();
            tablepanel.SuspendLayout();
            SuspendLayout();
            // 
            // settingpanel
            // 
            settingpanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            settingpanel.Controls.Add(txt_tasknum);
            settingpanel.Controls.Add(label13);
            settingpanel.Controls.Add(label11);
            settingpanel.Controls.Add(tip_lable);
            settingpanel.Controls.Add(chk_filtersevenday);
            settingpanel.Controls.Add(chk_filterisonepase);
            settingpanel.Controls.Add(button1);
            settingpanel.Controls.Add(chk_filtercategory);
            settingpanel.Controls.Add(btn_cargonum);
            settingpanel.Controls.Add(chk_filtercargonumber);
            settingpanel.Controls.Add(btn_brand);
            settingpanel.Controls.Add(chk_filterbrand);
            settingpanel.Controls.Add(btn_title);
            settingpanel.Controls.Add(chk_filtertitle);
            settingpanel.Controls.Add(maxnum_input);
            settingpanel.Controls.Add(minnum_input);
            settingpanel.Controls.Add(label7);
            settingpanel.Controls.Add(label8);
            settingpanel.Controls.Add(label6);
            settingpanel.Controls.Add(txt_minBatchNum);
            settingpanel.Controls.Add(label5);
            settingpanel.Controls.Add(txt_postFee);
            settingpanel.Controls.Add(label4);
            settingpanel.Controls.Add(txt_deliveryTime);
            settingpanel.Controls.Add(label3);
            settingpanel.Controls.Add(maxsale_input);
            settingpanel.Controls.Add(minsale_input);
            settingpanel.Controls.Add(maxprice_input);
            settingpanel.Controls.Add(minprice_input);
            settingpanel.Controls.Add(stopBtn);
            settingpanel.Controls.Add(startBtn);
            settingpanel.Controls.Add(label2);
            settingpanel.Controls.Add(salecount_label);
            settingpanel.Controls.Add(label1);
            settingpanel.Controls.Add(price_label);
            settingpanel.Controls.Add(InputBtn);
            settingpanel.Controls.Add(parseBtn);
            settingpanel.Location = new Point(3, 3);
            settingpanel.Name = "settingpanel";
            settingpanel.Size = new Size(487, 790);
            settingpanel.TabIndex = 1;
            settingpanel.Text = "粘贴关键词";
            settingpanel.Click += new EventHandler(settingpanel_Click);
            // 
            // txt_tasknum
            // 
            txt_tasknum.Location = new Point(93, 107);
            txt_tasknum.Name = "txt_tasknum";
            txt_tasknum.Size = new Size(90, 32);
            txt_tasknum.SuffixText = "";
            txt_tasknum.TabIndex = 62;
            txt_tasknum.Text = "5";
            txt_tasknum.TextChanged += new EventHandler(input1_TextChanged);
            // 
            // label13
            // 
            label13.BackColor = Color.Transparent;
            label13.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label13.Location = new Point(16, 117);
            label13.Name = "label13";
            label13.Size = new Size(89, 22);
            label13.TabIndex = 61;
            label13.Text = "工作进程:";
            // 
            // label11
            // 
            label11.BackColor = Color.Transparent;
            label11.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label11.ForeColor = SystemColors.ControlDark;
            label11.Location = new Point(12, 82);
            label11.Name = "label11";
            label11.Size = new Size(441, 23);
            label11.TabIndex = 60;
            label11.Text = " 商品链接格式：https://detail.1688.com/offer/63735781004.html";
            // 
            // tip_lable
            // 
            tip_lable.BackColor = Color.Transparent;
            tip_lable.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tip_lable.ForeColor = SystemColors.ControlDark;
            tip_lable.Location = new Point(16, 57);
            tip_lable.Name = "tip_lable";
            tip_lable.Size = new Size(413, 28);
            tip_lable.TabIndex = 59;
            tip_lable.Text = "复制链接点击粘贴按钮（链接一行一个）";
            // 
            // chk_filtersevenday
            // 
            chk_filtersevenday.AutoCheck = true;
            chk_filtersevenday.BackColor = Color.Transparent;
            chk_filtersevenday.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            chk_filtersevenday.Location = new Point(236, 450);
            chk_filtersevenday.Name = "chk_filtersevenday";
            chk_filtersevenday.Size = new Size(224, 23);
            chk_filtersevenday.TabIndex = 58;
            chk_filtersevenday.Text = "过滤不支持七天无理由退货";
            // 
            // chk_filterisonepase
            // 
            chk_filterisonepase.AutoCheck = true;
            chk_filterisonepase.BackColor = Color.Transparent;
            chk_filterisonepase.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            chk_filterisonepase.Location = new Point(19, 450);
            chk_filterisonepase.Name = "chk_filterisonepase";
            chk_filterisonepase.Size = new Size(178, 23);
            chk_filterisonepase.TabIndex = 57;
            chk_filterisonepase.Text = "过滤不支持一件代发";
            // 
            // button1
            // 
            button1.BorderWidth = 1F;
            button1.DefaultBorderColor = SystemColors.ActiveBorder;
            button1.ForeColor = Color.Black;
            button1.Location = new Point(377, 410);
            button1.Name = "button1";
            button1.Size = new Size(51, 32);
            button1.TabIndex = 56;
            button1.Text = "设置";
            button1.Click += new EventHandler(button1_Click_1);
            // 
            // chk_filtercategory
            // 
            chk_filtercategory.AutoCheck = true;
            chk_filtercategory.BackColor = Color.Transparent;
            chk_filtercategory.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            chk_filtercategory.Location = new Point(236, 417);
            chk_filtercategory.Name = "chk_filtercategory";
            chk_filtercategory.Size = new Size(137, 23);
            chk_filtercategory.TabIndex = 55;
            chk_filtercategory.Text = "过滤类目黑名单";
            // 
            // btn_cargonum
            // 
            btn_cargonum.BorderWidth = 1F;
            btn_cargonum.DefaultBorderColor = SystemColors.ActiveBorder;
            btn_cargonum.ForeColor = Color.Black;
            btn_cargonum.Location = new Point(159, 410);
            btn_cargonum.Name = "btn_cargonum";
            btn_cargonum.Size = new Size(51, 32);
            btn_cargonum.TabIndex = 54;
            btn_cargonum.Text = "设置";
            btn_cargonum.Click += new EventHandler(btn_cargonum_Click);
            // 
            // chk_filtercargonumber
            // 
            chk_filtercargonumber.AutoCheck = true;
            chk_filtercargonumber.BackColor = Color.Transparent;
            chk_filtercargonumber.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            chk_filtercargonumber.Location = new Point(18, 417);
            chk_filtercargonumber.Name = "chk_filtercargonumber";
            chk_filtercargonumber.Size = new Size(137, 23);
            chk_filtercargonumber.TabIndex = 53;
            chk_filtercargonumber.Text = "过滤货号黑名单";
            // 
            // btn_brand
            // 
            btn_brand.BorderWidth = 1F;
            btn_brand.DefaultBorderColor = SystemColors.ActiveBorder;
            btn_brand.ForeColor = Color.Black;
            btn_brand.Location = new Point(377, 372);
            btn_brand.Name = "btn_brand";
            btn_brand.Size = new Size(51, 32);
            btn_brand.TabIndex = 52;
            btn_brand.Text = "设置";
            btn_brand.Click += new EventHandler(btn_brand_Click);
            // 
            // chk_filterbrand
            // 
            chk_filterbrand.AutoCheck = true;
            chk_filterbrand.BackColor = Color.Transparent;
            chk_filterbrand.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            chk_filterbrand.Location = new Point(236, 379);
            chk_filterbrand.Name = "chk_filterbrand";
            chk_filterbrand.Size = new Size(137, 23);
            chk_filterbrand.TabIndex = 51;
            chk_filterbrand.Text = "过滤品牌黑名单";
            // 
            // btn_title
            // 
            btn_title.BorderWidth = 1F;
            btn_title.DefaultBorderColor = SystemColors.ActiveBorder;
            btn_title.ForeColor = Color.Black;
            btn_title.Location = new Point(159, 372);
            btn_title.Name = "btn_title";
            btn_title.Size = new Size(51, 32);
            btn_title.TabIndex = 50;
            btn_title.Text = "设置";
            btn_title.Click += new EventHandler(button1_Click);
            // 
            // chk_filtertitle
            // 
            chk_filtertitle.AutoCheck = true;
            chk_filtertitle.BackColor = Color.Transparent;
            chk_filtertitle.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            chk_filtertitle.Location = new Point(18, 379);
            chk_filtertitle.Name = "chk_filtertitle";
            chk_filtertitle.Size = new Size(137, 23);
            chk_filtertitle.TabIndex = 49;
            chk_filtertitle.Text = "过滤标题黑名单";
            // 
            // maxnum_input
            // 
            maxnum_input.Location = new Point(206, 331);
            maxnum_input.Name = "maxnum_input";
            maxnum_input.Size = new Size(90, 32);
            maxnum_input.TabIndex = 48;
            maxnum_input.Text = "9999999";
            // 
            // minnum_input
            // 
            minnum_input.Location = new Point(92, 332);
            minnum_input.Name = "minnum_input";
            minnum_input.Size = new Size(90, 32);
            minnum_input.TabIndex = 47;
            minnum_input.Text = "0";
            // 
            // label7
            // 
            label7.BackColor = Color.Transparent;
            label7.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label7.Location = new Point(188, 339);
            label7.Name = "label7";
            label7.Size = new Size(10, 22);
            label7.TabIndex = 46;
            label7.Text = "-";
            // 
            // label8
            // 
            label8.BackColor = Color.Transparent;
            label8.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label8.Location = new Point(19, 339);
            label8.Name = "label8";
            label8.Size = new Size(87, 22);
            label8.TabIndex = 45;
            label8.Text = "保留库存：";
            // 
            // label6
            // 
            label6.BackColor = Color.Transparent;
            label6.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label6.ForeColor = SystemColors.ControlDark;
            label6.Location = new Point(184, 226);
            label6.Name = "label6";
            label6.Size = new Size(248, 23);
            label6.TabIndex = 44;
            label6.Text = "最小设置数字为1";
            // 
            // txt_minBatchNum
            // 
            txt_minBatchNum.Location = new Point(94, 218);
            txt_minBatchNum.Name = "txt_minBatchNum";
            txt_minBatchNum.Size = new Size(90, 32);
            txt_minBatchNum.TabIndex = 43;
            txt_minBatchNum.Text = "1";
            txt_minBatchNum.TextChanged += new EventHandler(txt_minBatchNum_TextChanged);
            txt_minBatchNum.MouseLeave += new EventHandler(txt_minBatchNum_MouseLeave);
            txt_minBatchNum.Move += new EventHandler(txt_minBatchNum_Move);
            // 
            // label5
            // 
            label5.BackColor = Color.Transparent;
            label5.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label5.Location = new Point(18, 227);
            label5.Name = "label5";
            label5.Size = new Size(85, 22);
            label5.TabIndex = 42;
            label5.Text = "起批量 ≤:";
            // 
            // txt_postFee
            // 
            txt_postFee.Location = new Point(102, 177);
            txt_postFee.Name = "txt_postFee";
            txt_postFee.Size = new Size(90, 32);
            txt_postFee.SuffixText = "元";
            txt_postFee.TabIndex = 41;
            // 
            // label4
            // 
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label4.Location = new Point(17, 186);
            label4.Name = "label4";
            label4.Size = new Size(89, 22);
            label4.TabIndex = 40;
            label4.Text = "保留运费 ≤:";
            // 
            // txt_deliveryTime
            // 
            txt_deliveryTime.Location = new Point(134, 140);
            txt_deliveryTime.Name = "txt_deliveryTime";
            txt_deliveryTime.Size = new Size(90, 32);
            txt_deliveryTime.SuffixText = "时";
            txt_deliveryTime.TabIndex = 39;
            txt_deliveryTime.Text = "72";
            // 
            // label3
            // 
            label3.BackColor = Color.Transparent;
            label3.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label3.Location = new Point(15, 149);
            label3.Name = "label3";
            label3.Size = new Size(121, 22);
            label3.TabIndex = 38;
            label3.Text = "保留发货时间 ≤:";
            // 
            // maxsale_input
            // 
            maxsale_input.Location = new Point(206, 293);
            maxsale_input.Name = "maxsale_input";
            maxsale_input.Size = new Size(90, 32);
            maxsale_input.TabIndex = 37;
            maxsale_input.Text = "9999999";
            // 
            // minsale_input
            // 
            minsale_input.Location = new Point(92, 294);
            minsale_input.Name = "minsale_input";
            minsale_input.Size = new Size(90, 32);
            minsale_input.TabIndex = 36;
            minsale_input.Text = "0";
            // 
            // maxprice_input
            // 
            maxprice_input.Location = new Point(205, 255);
            maxprice_input.Name = "maxprice_input";
            maxprice_input.Size = new Size(90, 32);
            maxprice_input.TabIndex = 35;
            maxprice_input.Text = "9999999";
            // 
            // minprice_input
            // 
            minprice_input.Location = new Point(93, 255);
            minprice_input.Name = "minprice_input";
            minprice_input.Size = new Size(90, 32);
            minprice_input.TabIndex = 34;
            minprice_input.Text = "0";
            // 
            // stopBtn
            // 
            stopBtn.BorderWidth = 1F;
            stopBtn.DefaultBorderColor = SystemColors.ActiveBorder;
            stopBtn.ForeColor = Color.Black;
            stopBtn.Location = new Point(124, 483);
            stopBtn.Name = "stopBtn";
            stopBtn.Size = new Size(100, 42);
            stopBtn.TabIndex = 32;
            stopBtn.Text = "停止解析";
            stopBtn.Click += new EventHandler(stopBtn_Click);
            // 
            // startBtn
            // 
            startBtn.BorderWidth = 1F;
            startBtn.ForeColor = Color.White;
            startBtn.Location = new Point(18, 483);
            startBtn.Name = "startBtn";
            startBtn.Size = new Size(100, 42);
            startBtn.TabIndex = 31;
            startBtn.Text = "开始解析";
            startBtn.Type = AntdUI.TTypeMini.Primary;
            startBtn.Click += new EventHandler(startBtn_Click);
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label2.Location = new Point(188, 301);
            label2.Name = "label2";
            label2.Size = new Size(10, 22);
            label2.TabIndex = 14;
            label2.Text = "-";
            // 
            // salecount_label
            // 
            salecount_label.BackColor = Color.Transparent;
            salecount_label.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            salecount_label.Location = new Point(19, 301);
            salecount_label.Name = "salecount_label";
            salecount_label.Size = new Size(87, 22);
            salecount_label.TabIndex = 12;
            salecount_label.Text = "保留销量：";
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label1.Location = new Point(187, 262);
            label1.Name = "label1";
            label1.Size = new Size(10, 22);
            label1.TabIndex = 8;
            label1.Text = "-";
            // 
            // price_label
            // 
            price_label.BackColor = Color.Transparent;
            price_label.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            price_label.Location = new Point(18, 262);
            price_label.Name = "price_label";
            price_label.Size = new Size(87, 22);
            price_label.TabIndex = 6;
            price_label.Text = "保留价格：";
            // 
            // InputBtn
            // 
            InputBtn.BorderWidth = 1F;
            InputBtn.DefaultBorderColor = Color.FromArgb(22, 119, 255);
            InputBtn.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            InputBtn.ForeColor = Color.FromArgb(22, 119, 255);
            InputBtn.Location = new Point(121, 13);
            InputBtn.Name = "InputBtn";
            InputBtn.Size = new Size(88, 42);
            InputBtn.TabIndex = 1;
            InputBtn.Text = "导入链接";
            InputBtn.Click += new EventHandler(InputBtn_Click);
            // 
            // parseBtn
            // 
            parseBtn.BorderWidth = 1F;
            parseBtn.DefaultBorderColor = Color.FromArgb(22, 119, 255);
            parseBtn.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            parseBtn.ForeColor = Color.FromArgb(22, 119, 255);
            parseBtn.Location = new Point(15, 13);
            parseBtn.Name = "parseBtn";
            parseBtn.Size = new Size(88, 42);
            parseBtn.TabIndex = 0;
            parseBtn.Text = "粘贴链接";
            parseBtn.Click += new EventHandler(parseBtn_Click);
            // 
            // tablepanel
            // 
            tablepanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tablepanel.Controls.Add(progressBar);
            tablepanel.Controls.Add(lbl_filtercount);
            tablepanel.Controls.Add(label14);
            tablepanel.Controls.Add(lbl_loadedcount);
            tablepanel.Controls.Add(label12);
            tablepanel.Controls.Add(lbl_totalcount);
            tablepanel.Controls.Add(label10);
            tablepanel.Controls.Add(lbl_state);
            tablepanel.Controls.Add(label9);
            tablepanel.Controls.Add(datatable);
            tablepanel.Controls.Add(openBtn);
            tablepanel.Controls.Add(exportBtn);
            tablepanel.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tablepanel.Location = new Point(496, 3);
            tablepanel.Name = "tablepanel";
            tablepanel.Size = new Size(854, 790);
            tablepanel.TabIndex = 2;
            tablepanel.Text = "panel2";
            // 
            // progressBar
            // 
            progressBar.Location = new Point(331, 31);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(426, 23);
            progressBar.TabIndex = 52;
            progressBar.Text = "progress1";
            // 
            // lbl_filtercount
            // 
            lbl_filtercount.BackColor = Color.Transparent;
            lbl_filtercount.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbl_filtercount.ForeColor = Color.FromArgb(22, 119, 255);
            lbl_filtercount.Location = new Point(743, 3);
            lbl_filtercount.Name = "lbl_filtercount";
            lbl_filtercount.Size = new Size(50, 22);
            lbl_filtercount.TabIndex = 51;
            lbl_filtercount.Text = "0";
            // 
            // label14
            // 
            label14.BackColor = Color.Transparent;
            label14.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label14.ForeColor = Color.FromArgb(22, 119, 255);
            label14.Location = new Point(688, 4);
            label14.Name = "label14";
            label14.Size = new Size(60, 22);
            label14.TabIndex = 50;
            label14.Text = "已过滤:";
            // 
            // lbl_loadedcount
            // 
            lbl_loadedcount.BackColor = Color.Transparent;
            lbl_loadedcount.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbl_loadedcount.ForeColor = Color.FromArgb(22, 119, 255);
            lbl_loadedcount.Location = new Point(638, 3);
            lbl_loadedcount.Name = "lbl_loadedcount";
            lbl_loadedcount.Size = new Size(50, 22);
            lbl_loadedcount.TabIndex = 48;
            lbl_loadedcount.Text = "0";
            // 
            // label12
            // 
            label12.BackColor = Color.Transparent;
            label12.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label12.ForeColor = Color.FromArgb(22, 119, 255);
            label12.Location = new Point(583, 4);
            label12.Name = "label12";
            label12.Size = new Size(60, 22);
            label12.TabIndex = 47;
            label12.Text = "已执行:";
            // 
            // lbl_totalcount
            // 
            lbl_totalcount.BackColor = Color.Transparent;
            lbl_totalcount.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbl_totalcount.ForeColor = Color.FromArgb(22, 119, 255);
            lbl_totalcount.Location = new Point(537, 3);
            lbl_totalcount.Name = "lbl_totalcount";
            lbl_totalcount.Size = new Size(50, 22);
            lbl_totalcount.TabIndex = 46;
            lbl_totalcount.Text = "0";
            // 
            // label10
            // 
            label10.BackColor = Color.Transparent;
            label10.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label10.ForeColor = Color.FromArgb(22, 119, 255);
            label10.Location = new Point(478, 4);
            label10.Name = "label10";
            label10.Size = new Size(60, 22);
            label10.TabIndex = 45;
            label10.Text = "总条数:";
            // 
            // lbl_state
            // 
            lbl_state.BackColor = Color.Transparent;
            lbl_state.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbl_state.ForeColor = Color.FromArgb(22, 119, 255);
            lbl_state.Location = new Point(373, 4);
            lbl_state.Name = "lbl_state";
            lbl_state.Size = new Size(109, 22);
            lbl_state.TabIndex = 44;
            lbl_state.Text = "正在执行";
            lbl_state.Click += new EventHandler(lbl_state_Click);
            // 
            // label9
            // 
            label9.BackColor = Color.Transparent;
            label9.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label9.ForeColor = Color.FromArgb(22, 119, 255);
            label9.Location = new Point(331, 4);
            label9.Name = "label9";
            label9.Size = new Size(42, 22);
            label9.TabIndex = 43;
            label9.Text = "状态:";
            // 
            // datatable
            // 
            datatable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            datatable.Font = new Font("Microsoft Sans Serif", 9F);
            datatable.Location = new Point(15, 61);
            datatable.Name = "datatable";
            datatable.Size = new Size(836, 726);
            datatable.TabIndex = 35;
            datatable.Text = "table2";
            datatable.CellClick += new AntdUI.Table.ClickEventHandler(datatable_CellClick);
            // 
            // openBtn
            // 
            openBtn.BorderWidth = 1F;
            openBtn.DefaultBorderColor = SystemColors.ActiveBorder;
            openBtn.ForeColor = Color.Black;
            openBtn.IconSvg = "FolderOpenOutlined";
            openBtn.Location = new Point(158, 13);
            openBtn.Name = "openBtn";
            openBtn.Size = new Size(137, 42);
            openBtn.TabIndex = 34;
            openBtn.Text = "打开文件位置";
            openBtn.Click += new EventHandler(openBtn_Click);
            // 
            // exportBtn
            // 
            exportBtn.BorderWidth = 1F;
            exportBtn.DefaultBorderColor = SystemColors.ActiveBorder;
            exportBtn.ForeColor = Color.Black;
            exportBtn.IconSvg = "DownloadOutlined";
            exportBtn.Location = new Point(15, 13);
            exportBtn.Name = "exportBtn";
            exportBtn.Size = new Size(137, 42);
            exportBtn.TabIndex = 33;
            exportBtn.Text = "导出全部数据";
            exportBtn.Click += new EventHandler(exportBtn_Click);
            // 
            // AliLinksFilterControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tablepanel);
            Controls.Add(settingpanel);
            Name = "AliLinksFilterControl";
            Size = new Size(1350, 796);
            settingpanel.ResumeLayout(false);
            tablepanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Panel settingpanel;
        private AntdUI.Input maxsale_input;
        private AntdUI.Input minsale_input;
        private AntdUI.Input maxprice_input;
        private AntdUI.Input minprice_input;
        private AntdUI.Button stopBtn;
        private AntdUI.Button startBtn;
        private AntdUI.Label label2;
        private AntdUI.Label salecount_label;
        private AntdUI.Label label1;
        private AntdUI.Label price_label;
        private AntdUI.Button InputBtn;
        private AntdUI.Button parseBtn;
        private AntdUI.Input txt_postFee;
        private AntdUI.Label label4;
        private AntdUI.Input txt_deliveryTime;
        private AntdUI.Label label3;
        private AntdUI.Label label5;
        private AntdUI.Input txt_minBatchNum;
        private AntdUI.Input maxnum_input;
        private AntdUI.Input minnum_input;
        private AntdUI.Label label7;
        private AntdUI.Label label8;
        private AntdUI.Label label6;
        private AntdUI.Button btn_title;
        private AntdUI.Checkbox chk_filtertitle;
        private AntdUI.Button button1;
        private AntdUI.Checkbox chk_filtercategory;
        private AntdUI.Button btn_cargonum;
        private AntdUI.Checkbox chk_filtercargonumber;
        private AntdUI.Button btn_brand;
        private AntdUI.Checkbox chk_filterbrand;
        private AntdUI.Checkbox chk_filtersevenday;
        private AntdUI.Checkbox chk_filterisonepase;
        private AntdUI.Panel tablepanel;
        private AntdUI.Table datatable;
        private AntdUI.Button openBtn;
        private AntdUI.Button exportBtn;
        private AntdUI.Label label9;
        private AntdUI.Label label10;
        private AntdUI.Label lbl_state;
        private AntdUI.Label lbl_loadedcount;
        private AntdUI.Label label12;
        private AntdUI.Label lbl_totalcount;
        private AntdUI.Progress progressBar;
        private AntdUI.Label lbl_filtercount;
        private AntdUI.Label label14;
        private AntdUI.Label label11;
        private AntdUI.Label tip_lable;
        private AntdUI.Input txt_tasknum;
        private AntdUI.Label label13;
    }
}
