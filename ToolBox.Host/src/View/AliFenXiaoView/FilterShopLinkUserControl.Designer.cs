namespace ToolBox.Host.View.AliFenXiaoView
{
    partial class FilterShopLinkUserControl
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
            settingpanel = new AntdUI.Panel();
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
            keyWordListtable = new AntdUI.Table();
            InputBtn = new AntdUI.Button();
            parseBtn = new AntdUI.Button();
            tablepanel = new AntdUI.Panel();
            datatable = new AntdUI.Table();
            openBtn = new AntdUI.Button();
            exportBtn = new AntdUI.Button();
            settingpanel.SuspendLayout();
            tablepanel.SuspendLayout();
            SuspendLayout();
            // 
            // settingpanel
            // 
            settingpanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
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
            settingpanel.Controls.Add(keyWordListtable);
            settingpanel.Controls.Add(InputBtn);
            settingpanel.Controls.Add(parseBtn);
            settingpanel.Location = new System.Drawing.Point(3, 3);
            settingpanel.Name = "settingpanel";
            settingpanel.Size = new System.Drawing.Size(487, 790);
            settingpanel.TabIndex = 1;
            settingpanel.Text = "粘贴关键词";
            // 
            // chk_filtersevenday
            // 
            chk_filtersevenday.AutoCheck = true;
            chk_filtersevenday.BackColor = System.Drawing.Color.Transparent;
            chk_filtersevenday.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chk_filtersevenday.Location = new System.Drawing.Point(231, 714);
            chk_filtersevenday.Name = "chk_filtersevenday";
            chk_filtersevenday.Size = new System.Drawing.Size(224, 23);
            chk_filtersevenday.TabIndex = 89;
            chk_filtersevenday.Text = "过滤不支持七天无理由退货";
            // 
            // chk_filterisonepase
            // 
            chk_filterisonepase.AutoCheck = true;
            chk_filterisonepase.BackColor = System.Drawing.Color.Transparent;
            chk_filterisonepase.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chk_filterisonepase.Location = new System.Drawing.Point(14, 714);
            chk_filterisonepase.Name = "chk_filterisonepase";
            chk_filterisonepase.Size = new System.Drawing.Size(178, 23);
            chk_filterisonepase.TabIndex = 88;
            chk_filterisonepase.Text = "过滤不支持一件代发";
            // 
            // button1
            // 
            button1.BorderWidth = 1F;
            button1.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            button1.ForeColor = System.Drawing.Color.Black;
            button1.Location = new System.Drawing.Point(372, 674);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(51, 32);
            button1.TabIndex = 87;
            button1.Text = "设置";
            button1.Click += button1_Click;
            // 
            // chk_filtercategory
            // 
            chk_filtercategory.AutoCheck = true;
            chk_filtercategory.BackColor = System.Drawing.Color.Transparent;
            chk_filtercategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chk_filtercategory.Location = new System.Drawing.Point(231, 681);
            chk_filtercategory.Name = "chk_filtercategory";
            chk_filtercategory.Size = new System.Drawing.Size(137, 23);
            chk_filtercategory.TabIndex = 86;
            chk_filtercategory.Text = "过滤类目黑名单";
            // 
            // btn_cargonum
            // 
            btn_cargonum.BorderWidth = 1F;
            btn_cargonum.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_cargonum.ForeColor = System.Drawing.Color.Black;
            btn_cargonum.Location = new System.Drawing.Point(154, 674);
            btn_cargonum.Name = "btn_cargonum";
            btn_cargonum.Size = new System.Drawing.Size(51, 32);
            btn_cargonum.TabIndex = 85;
            btn_cargonum.Text = "设置";
            btn_cargonum.Click += btn_cargonum_Click;
            // 
            // chk_filtercargonumber
            // 
            chk_filtercargonumber.AutoCheck = true;
            chk_filtercargonumber.BackColor = System.Drawing.Color.Transparent;
            chk_filtercargonumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chk_filtercargonumber.Location = new System.Drawing.Point(13, 681);
            chk_filtercargonumber.Name = "chk_filtercargonumber";
            chk_filtercargonumber.Size = new System.Drawing.Size(137, 23);
            chk_filtercargonumber.TabIndex = 84;
            chk_filtercargonumber.Text = "过滤货号黑名单";
            // 
            // btn_brand
            // 
            btn_brand.BorderWidth = 1F;
            btn_brand.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_brand.ForeColor = System.Drawing.Color.Black;
            btn_brand.Location = new System.Drawing.Point(372, 636);
            btn_brand.Name = "btn_brand";
            btn_brand.Size = new System.Drawing.Size(51, 32);
            btn_brand.TabIndex = 83;
            btn_brand.Text = "设置";
            btn_brand.Click += btn_brand_Click;
            // 
            // chk_filterbrand
            // 
            chk_filterbrand.AutoCheck = true;
            chk_filterbrand.BackColor = System.Drawing.Color.Transparent;
            chk_filterbrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chk_filterbrand.Location = new System.Drawing.Point(231, 643);
            chk_filterbrand.Name = "chk_filterbrand";
            chk_filterbrand.Size = new System.Drawing.Size(137, 23);
            chk_filterbrand.TabIndex = 82;
            chk_filterbrand.Text = "过滤品牌黑名单";
            // 
            // btn_title
            // 
            btn_title.BorderWidth = 1F;
            btn_title.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_title.ForeColor = System.Drawing.Color.Black;
            btn_title.Location = new System.Drawing.Point(154, 636);
            btn_title.Name = "btn_title";
            btn_title.Size = new System.Drawing.Size(51, 32);
            btn_title.TabIndex = 81;
            btn_title.Text = "设置";
            btn_title.Click += btn_title_Click;
            // 
            // chk_filtertitle
            // 
            chk_filtertitle.AutoCheck = true;
            chk_filtertitle.BackColor = System.Drawing.Color.Transparent;
            chk_filtertitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chk_filtertitle.Location = new System.Drawing.Point(13, 643);
            chk_filtertitle.Name = "chk_filtertitle";
            chk_filtertitle.Size = new System.Drawing.Size(137, 23);
            chk_filtertitle.TabIndex = 80;
            chk_filtertitle.Text = "过滤标题黑名单";
            // 
            // maxnum_input
            // 
            maxnum_input.Location = new System.Drawing.Point(201, 595);
            maxnum_input.Name = "maxnum_input";
            maxnum_input.Size = new System.Drawing.Size(90, 32);
            maxnum_input.TabIndex = 79;
            maxnum_input.Text = "9999999";
            // 
            // minnum_input
            // 
            minnum_input.Location = new System.Drawing.Point(87, 596);
            minnum_input.Name = "minnum_input";
            minnum_input.Size = new System.Drawing.Size(90, 32);
            minnum_input.TabIndex = 78;
            minnum_input.Text = "0";
            // 
            // label7
            // 
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label7.Location = new System.Drawing.Point(183, 603);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(10, 22);
            label7.TabIndex = 77;
            label7.Text = "-";
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label8.Location = new System.Drawing.Point(14, 603);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(87, 22);
            label8.TabIndex = 76;
            label8.Text = "保留库存：";
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label6.ForeColor = System.Drawing.SystemColors.ControlDark;
            label6.Location = new System.Drawing.Point(179, 490);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(248, 23);
            label6.TabIndex = 75;
            label6.Text = "最小设置数字为1";
            // 
            // txt_minBatchNum
            // 
            txt_minBatchNum.Location = new System.Drawing.Point(89, 482);
            txt_minBatchNum.Name = "txt_minBatchNum";
            txt_minBatchNum.Size = new System.Drawing.Size(90, 32);
            txt_minBatchNum.TabIndex = 74;
            txt_minBatchNum.Text = "1";
            // 
            // label5
            // 
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label5.Location = new System.Drawing.Point(13, 491);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(85, 22);
            label5.TabIndex = 73;
            label5.Text = "起批量 ≤:";
            // 
            // txt_postFee
            // 
            txt_postFee.Location = new System.Drawing.Point(97, 441);
            txt_postFee.Name = "txt_postFee";
            txt_postFee.Size = new System.Drawing.Size(90, 32);
            txt_postFee.SuffixText = "元";
            txt_postFee.TabIndex = 72;
            // 
            // label4
            // 
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label4.Location = new System.Drawing.Point(12, 450);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(89, 22);
            label4.TabIndex = 71;
            label4.Text = "保留运费 ≤:";
            // 
            // txt_deliveryTime
            // 
            txt_deliveryTime.Location = new System.Drawing.Point(129, 404);
            txt_deliveryTime.Name = "txt_deliveryTime";
            txt_deliveryTime.Size = new System.Drawing.Size(90, 32);
            txt_deliveryTime.SuffixText = "时";
            txt_deliveryTime.TabIndex = 70;
            txt_deliveryTime.Text = "72";
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label3.Location = new System.Drawing.Point(10, 413);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(121, 22);
            label3.TabIndex = 69;
            label3.Text = "保留发货时间 ≤:";
            // 
            // maxsale_input
            // 
            maxsale_input.Location = new System.Drawing.Point(201, 557);
            maxsale_input.Name = "maxsale_input";
            maxsale_input.Size = new System.Drawing.Size(90, 32);
            maxsale_input.TabIndex = 68;
            maxsale_input.Text = "9999999";
            // 
            // minsale_input
            // 
            minsale_input.Location = new System.Drawing.Point(87, 558);
            minsale_input.Name = "minsale_input";
            minsale_input.Size = new System.Drawing.Size(90, 32);
            minsale_input.TabIndex = 67;
            minsale_input.Text = "0";
            // 
            // maxprice_input
            // 
            maxprice_input.Location = new System.Drawing.Point(200, 519);
            maxprice_input.Name = "maxprice_input";
            maxprice_input.Size = new System.Drawing.Size(90, 32);
            maxprice_input.TabIndex = 66;
            maxprice_input.Text = "9999999";
            // 
            // minprice_input
            // 
            minprice_input.Location = new System.Drawing.Point(88, 519);
            minprice_input.Name = "minprice_input";
            minprice_input.Size = new System.Drawing.Size(90, 32);
            minprice_input.TabIndex = 65;
            minprice_input.Text = "0";
            // 
            // stopBtn
            // 
            stopBtn.BorderWidth = 1F;
            stopBtn.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            stopBtn.ForeColor = System.Drawing.Color.Black;
            stopBtn.Location = new System.Drawing.Point(119, 747);
            stopBtn.Name = "stopBtn";
            stopBtn.Size = new System.Drawing.Size(100, 42);
            stopBtn.TabIndex = 64;
            stopBtn.Text = "停止解析";
            stopBtn.Click += stopBtn_Click;
            // 
            // startBtn
            // 
            startBtn.BorderWidth = 1F;
            startBtn.ForeColor = System.Drawing.Color.White;
            startBtn.Location = new System.Drawing.Point(13, 747);
            startBtn.Name = "startBtn";
            startBtn.Size = new System.Drawing.Size(100, 42);
            startBtn.TabIndex = 63;
            startBtn.Text = "开始解析";
            startBtn.Type = AntdUI.TTypeMini.Primary;
            startBtn.Click += startBtn_Click;
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label2.Location = new System.Drawing.Point(183, 565);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(10, 22);
            label2.TabIndex = 62;
            label2.Text = "-";
            // 
            // salecount_label
            // 
            salecount_label.BackColor = System.Drawing.Color.Transparent;
            salecount_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            salecount_label.Location = new System.Drawing.Point(14, 565);
            salecount_label.Name = "salecount_label";
            salecount_label.Size = new System.Drawing.Size(87, 22);
            salecount_label.TabIndex = 61;
            salecount_label.Text = "保留销量：";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label1.Location = new System.Drawing.Point(182, 526);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(10, 22);
            label1.TabIndex = 60;
            label1.Text = "-";
            // 
            // price_label
            // 
            price_label.BackColor = System.Drawing.Color.Transparent;
            price_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            price_label.Location = new System.Drawing.Point(13, 526);
            price_label.Name = "price_label";
            price_label.Size = new System.Drawing.Size(87, 22);
            price_label.TabIndex = 59;
            price_label.Text = "保留价格：";
            // 
            // keyWordListtable
            // 
            keyWordListtable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            keyWordListtable.Location = new System.Drawing.Point(15, 61);
            keyWordListtable.Name = "keyWordListtable";
            keyWordListtable.Size = new System.Drawing.Size(459, 337);
            keyWordListtable.TabIndex = 3;
            // 
            // InputBtn
            // 
            InputBtn.BorderWidth = 1F;
            InputBtn.DefaultBorderColor = System.Drawing.Color.FromArgb(22, 119, 255);
            InputBtn.ForeColor = System.Drawing.Color.FromArgb(22, 119, 255);
            InputBtn.Location = new System.Drawing.Point(185, 13);
            InputBtn.Name = "InputBtn";
            InputBtn.Size = new System.Drawing.Size(168, 42);
            InputBtn.TabIndex = 1;
            InputBtn.Text = "导入店铺链接或旺旺号";
            InputBtn.Click += InputBtn_Click;
            // 
            // parseBtn
            // 
            parseBtn.BorderWidth = 1F;
            parseBtn.DefaultBorderColor = System.Drawing.Color.FromArgb(22, 119, 255);
            parseBtn.ForeColor = System.Drawing.Color.FromArgb(22, 119, 255);
            parseBtn.Location = new System.Drawing.Point(15, 13);
            parseBtn.Name = "parseBtn";
            parseBtn.Size = new System.Drawing.Size(164, 42);
            parseBtn.TabIndex = 0;
            parseBtn.Text = "粘贴店铺链接或旺旺号";
            parseBtn.Click += parseBtn_Click;
            // 
            // tablepanel
            // 
            tablepanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tablepanel.Controls.Add(datatable);
            tablepanel.Controls.Add(openBtn);
            tablepanel.Controls.Add(exportBtn);
            tablepanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            tablepanel.Location = new System.Drawing.Point(503, 3);
            tablepanel.Name = "tablepanel";
            tablepanel.Size = new System.Drawing.Size(845, 790);
            tablepanel.TabIndex = 2;
            tablepanel.Text = "panel2";
            // 
            // datatable
            // 
            datatable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            datatable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            datatable.Location = new System.Drawing.Point(3, 71);
            datatable.Name = "datatable";
            datatable.Size = new System.Drawing.Size(841, 716);
            datatable.TabIndex = 35;
            datatable.Text = "table2";
            datatable.CellClick += datatable_CellClick;
            // 
            // openBtn
            // 
            openBtn.BorderWidth = 1F;
            openBtn.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            openBtn.ForeColor = System.Drawing.Color.Black;
            openBtn.IconSvg = "FolderOpenOutlined";
            openBtn.Location = new System.Drawing.Point(158, 13);
            openBtn.Name = "openBtn";
            openBtn.Size = new System.Drawing.Size(137, 42);
            openBtn.TabIndex = 34;
            openBtn.Text = "打开文件位置";
            openBtn.Click += openBtn_Click;
            // 
            // exportBtn
            // 
            exportBtn.BorderWidth = 1F;
            exportBtn.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            exportBtn.ForeColor = System.Drawing.Color.Black;
            exportBtn.IconSvg = "DownloadOutlined";
            exportBtn.Location = new System.Drawing.Point(15, 13);
            exportBtn.Name = "exportBtn";
            exportBtn.Size = new System.Drawing.Size(137, 42);
            exportBtn.TabIndex = 33;
            exportBtn.Text = "导出全部数据";
            exportBtn.Click += exportBtn_Click;
            // 
            // FilterShopLinkUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tablepanel);
            Controls.Add(settingpanel);
            Name = "FilterShopLinkUserControl";
            Size = new System.Drawing.Size(1350, 796);
            settingpanel.ResumeLayout(false);
            tablepanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Panel settingpanel;
        private AntdUI.Table keyWordListtable;
        private AntdUI.Button InputBtn;
        private AntdUI.Button parseBtn;
        private AntdUI.Panel tablepanel;
        private AntdUI.Table datatable;
        private AntdUI.Button openBtn;
        private AntdUI.Button exportBtn;
        private AntdUI.Checkbox chk_filtersevenday;
        private AntdUI.Checkbox chk_filterisonepase;
        private AntdUI.Button button1;
        private AntdUI.Checkbox chk_filtercategory;
        private AntdUI.Button btn_cargonum;
        private AntdUI.Checkbox chk_filtercargonumber;
        private AntdUI.Button btn_brand;
        private AntdUI.Checkbox chk_filterbrand;
        private AntdUI.Button btn_title;
        private AntdUI.Checkbox chk_filtertitle;
        private AntdUI.Input maxnum_input;
        private AntdUI.Input minnum_input;
        private AntdUI.Label label7;
        private AntdUI.Label label8;
        private AntdUI.Label label6;
        private AntdUI.Input txt_minBatchNum;
        private AntdUI.Label label5;
        private AntdUI.Input txt_postFee;
        private AntdUI.Label label4;
        private AntdUI.Input txt_deliveryTime;
        private AntdUI.Label label3;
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
    }
}
