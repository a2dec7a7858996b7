namespace ToolBox.Host.View.AliFenXiaoView
{
    partial class AliConsignFilterControl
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
            this.lbl_totalcount = new AntdUI.Label();
            this.lbl_state = new AntdUI.Label();
            this.txt_tasknum = new AntdUI.Input();
            this.label13 = new AntdUI.Label();
            this.label11 = new AntdUI.Label();
            this.tip_lable = new AntdUI.Label();
            this.chk_filterisonepase = new AntdUI.Checkbox();
            this.label14 = new AntdUI.Label();
            this.lbl_loadedcount = new AntdUI.Label();
            this.label12 = new AntdUI.Label();
            this.btn_cargonum = new AntdUI.Button();
            this.chk_filtercargonumber = new AntdUI.Checkbox();
            this.btn_brand = new AntdUI.Button();
            this.btn_title = new AntdUI.Button();
            this.chk_filtertitle = new AntdUI.Checkbox();
            this.lbl_filtercount = new AntdUI.Label();
            this.label10 = new AntdUI.Label();
            this.chk_filterbrand = new AntdUI.Checkbox();
            this.tablepanel = new AntdUI.Panel();
            this.progressBar = new AntdUI.Progress();
            this.label9 = new AntdUI.Label();
            this.datatable = new AntdUI.Table();
            this.openBtn = new AntdUI.Button();
            this.exportBtn = new AntdUI.Button();
            this.maxorder_input = new AntdUI.Input();
            this.minorder_input = new AntdUI.Input();
            this.label7 = new AntdUI.Label();
            this.label8 = new AntdUI.Label();
            this.label6 = new AntdUI.Label();
            this.txt_minBatchNum = new AntdUI.Input();
            this.label4 = new AntdUI.Label();
            this.label5 = new AntdUI.Label();
            this.label3 = new AntdUI.Label();
            this.maxsale_input = new AntdUI.Input();
            this.minsale_input = new AntdUI.Input();
            this.maxprice_input = new AntdUI.Input();
            this.minprice_input = new AntdUI.Input();
            this.stopBtn = new AntdUI.Button();
            this.startBtn = new AntdUI.Button();
            this.label2 = new AntdUI.Label();
            this.label1 = new AntdUI.Label();
            this.price_label = new AntdUI.Label();
            this.InputBtn = new AntdUI.Button();
            this.parseBtn = new AntdUI.Button();
            this.settingpanel = new AntdUI.Panel();
            this.cmb_md = new AntdUI.SelectMultiple();
            this.maxrate_input = new AntdUI.Input();
            this.minrate_input = new AntdUI.Input();
            this.label16 = new AntdUI.Label();
            this.label17 = new AntdUI.Label();
            this.publishRange = new AntdUI.DatePickerRange();
            this.txt_time = new AntdUI.Input();
            this.label15 = new AntdUI.Label();
            this.salecount_label = new AntdUI.Label();
            this.tablepanel.SuspendLayout();
            this.settingpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_totalcount
            // 
            this.lbl_totalcount.BackColor = System.Drawing.Color.Transparent;
            this.lbl_totalcount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbl_totalcount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.lbl_totalcount.Location = new System.Drawing.Point(537, 3);
            this.lbl_totalcount.Name = "lbl_totalcount";
            this.lbl_totalcount.Size = new System.Drawing.Size(50, 22);
            this.lbl_totalcount.TabIndex = 46;
            this.lbl_totalcount.Text = "0";
            // 
            // lbl_state
            // 
            this.lbl_state.BackColor = System.Drawing.Color.Transparent;
            this.lbl_state.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbl_state.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.lbl_state.Location = new System.Drawing.Point(373, 4);
            this.lbl_state.Name = "lbl_state";
            this.lbl_state.Size = new System.Drawing.Size(109, 22);
            this.lbl_state.TabIndex = 44;
            this.lbl_state.Text = "正在执行";
            // 
            // txt_tasknum
            // 
            this.txt_tasknum.Location = new System.Drawing.Point(93, 107);
            this.txt_tasknum.Name = "txt_tasknum";
            this.txt_tasknum.Size = new System.Drawing.Size(90, 32);
            this.txt_tasknum.SuffixText = "";
            this.txt_tasknum.TabIndex = 62;
            this.txt_tasknum.Text = "5";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label13.Location = new System.Drawing.Point(16, 117);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 22);
            this.label13.TabIndex = 61;
            this.label13.Text = "工作进程:";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label11.Location = new System.Drawing.Point(12, 82);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(441, 23);
            this.label11.TabIndex = 60;
            this.label11.Text = " 商品链接格式：https://detail.1688.com/offer/63735781004.html";
            // 
            // tip_lable
            // 
            this.tip_lable.BackColor = System.Drawing.Color.Transparent;
            this.tip_lable.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tip_lable.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.tip_lable.Location = new System.Drawing.Point(16, 57);
            this.tip_lable.Name = "tip_lable";
            this.tip_lable.Size = new System.Drawing.Size(413, 28);
            this.tip_lable.TabIndex = 59;
            this.tip_lable.Text = "复制链接点击粘贴按钮（链接一行一个）";
            // 
            // chk_filterisonepase
            // 
            this.chk_filterisonepase.AutoCheck = true;
            this.chk_filterisonepase.BackColor = System.Drawing.Color.Transparent;
            this.chk_filterisonepase.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chk_filterisonepase.Location = new System.Drawing.Point(236, 455);
            this.chk_filterisonepase.Name = "chk_filterisonepase";
            this.chk_filterisonepase.Size = new System.Drawing.Size(178, 23);
            this.chk_filterisonepase.TabIndex = 57;
            this.chk_filterisonepase.Text = "过滤不包邮商品";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.label14.Location = new System.Drawing.Point(688, 4);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 22);
            this.label14.TabIndex = 50;
            this.label14.Text = "已过滤:";
            // 
            // lbl_loadedcount
            // 
            this.lbl_loadedcount.BackColor = System.Drawing.Color.Transparent;
            this.lbl_loadedcount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbl_loadedcount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.lbl_loadedcount.Location = new System.Drawing.Point(638, 3);
            this.lbl_loadedcount.Name = "lbl_loadedcount";
            this.lbl_loadedcount.Size = new System.Drawing.Size(50, 22);
            this.lbl_loadedcount.TabIndex = 48;
            this.lbl_loadedcount.Text = "0";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.label12.Location = new System.Drawing.Point(583, 4);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 22);
            this.label12.TabIndex = 47;
            this.label12.Text = "已执行:";
            // 
            // btn_cargonum
            // 
            this.btn_cargonum.BorderWidth = 1F;
            this.btn_cargonum.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btn_cargonum.ForeColor = System.Drawing.Color.Black;
            this.btn_cargonum.Location = new System.Drawing.Point(159, 448);
            this.btn_cargonum.Name = "btn_cargonum";
            this.btn_cargonum.Size = new System.Drawing.Size(51, 32);
            this.btn_cargonum.TabIndex = 54;
            this.btn_cargonum.Text = "设置";
            this.btn_cargonum.Click += new System.EventHandler(this.btn_cargonum_Click);
            // 
            // chk_filtercargonumber
            // 
            this.chk_filtercargonumber.AutoCheck = true;
            this.chk_filtercargonumber.BackColor = System.Drawing.Color.Transparent;
            this.chk_filtercargonumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chk_filtercargonumber.Location = new System.Drawing.Point(18, 455);
            this.chk_filtercargonumber.Name = "chk_filtercargonumber";
            this.chk_filtercargonumber.Size = new System.Drawing.Size(137, 23);
            this.chk_filtercargonumber.TabIndex = 53;
            this.chk_filtercargonumber.Text = "过滤货号黑名单";
            // 
            // btn_brand
            // 
            this.btn_brand.BorderWidth = 1F;
            this.btn_brand.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btn_brand.ForeColor = System.Drawing.Color.Black;
            this.btn_brand.Location = new System.Drawing.Point(377, 410);
            this.btn_brand.Name = "btn_brand";
            this.btn_brand.Size = new System.Drawing.Size(51, 32);
            this.btn_brand.TabIndex = 52;
            this.btn_brand.Text = "设置";
            this.btn_brand.Click += new System.EventHandler(this.btn_brand_Click);
            // 
            // btn_title
            // 
            this.btn_title.BorderWidth = 1F;
            this.btn_title.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btn_title.ForeColor = System.Drawing.Color.Black;
            this.btn_title.Location = new System.Drawing.Point(159, 410);
            this.btn_title.Name = "btn_title";
            this.btn_title.Size = new System.Drawing.Size(51, 32);
            this.btn_title.TabIndex = 50;
            this.btn_title.Text = "设置";
            this.btn_title.Click += new System.EventHandler(this.btn_title_Click);
            // 
            // chk_filtertitle
            // 
            this.chk_filtertitle.AutoCheck = true;
            this.chk_filtertitle.BackColor = System.Drawing.Color.Transparent;
            this.chk_filtertitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chk_filtertitle.Location = new System.Drawing.Point(18, 417);
            this.chk_filtertitle.Name = "chk_filtertitle";
            this.chk_filtertitle.Size = new System.Drawing.Size(137, 23);
            this.chk_filtertitle.TabIndex = 49;
            this.chk_filtertitle.Text = "过滤标题黑名单";
            // 
            // lbl_filtercount
            // 
            this.lbl_filtercount.BackColor = System.Drawing.Color.Transparent;
            this.lbl_filtercount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbl_filtercount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.lbl_filtercount.Location = new System.Drawing.Point(743, 3);
            this.lbl_filtercount.Name = "lbl_filtercount";
            this.lbl_filtercount.Size = new System.Drawing.Size(50, 22);
            this.lbl_filtercount.TabIndex = 51;
            this.lbl_filtercount.Text = "0";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.label10.Location = new System.Drawing.Point(478, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 22);
            this.label10.TabIndex = 45;
            this.label10.Text = "总条数:";
            // 
            // chk_filterbrand
            // 
            this.chk_filterbrand.AutoCheck = true;
            this.chk_filterbrand.BackColor = System.Drawing.Color.Transparent;
            this.chk_filterbrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chk_filterbrand.Location = new System.Drawing.Point(236, 417);
            this.chk_filterbrand.Name = "chk_filterbrand";
            this.chk_filterbrand.Size = new System.Drawing.Size(137, 23);
            this.chk_filterbrand.TabIndex = 51;
            this.chk_filterbrand.Text = "过滤品牌黑名单";
            // 
            // tablepanel
            // 
            this.tablepanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tablepanel.Controls.Add(this.progressBar);
            this.tablepanel.Controls.Add(this.lbl_filtercount);
            this.tablepanel.Controls.Add(this.label14);
            this.tablepanel.Controls.Add(this.lbl_loadedcount);
            this.tablepanel.Controls.Add(this.label12);
            this.tablepanel.Controls.Add(this.lbl_totalcount);
            this.tablepanel.Controls.Add(this.label10);
            this.tablepanel.Controls.Add(this.lbl_state);
            this.tablepanel.Controls.Add(this.label9);
            this.tablepanel.Controls.Add(this.datatable);
            this.tablepanel.Controls.Add(this.openBtn);
            this.tablepanel.Controls.Add(this.exportBtn);
            this.tablepanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tablepanel.Location = new System.Drawing.Point(495, 3);
            this.tablepanel.Name = "tablepanel";
            this.tablepanel.Size = new System.Drawing.Size(854, 790);
            this.tablepanel.TabIndex = 4;
            this.tablepanel.Text = "panel2";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(331, 31);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(426, 23);
            this.progressBar.TabIndex = 52;
            this.progressBar.Text = "progress1";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.label9.Location = new System.Drawing.Point(331, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 22);
            this.label9.TabIndex = 43;
            this.label9.Text = "状态:";
            // 
            // datatable
            // 
            this.datatable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.datatable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datatable.Location = new System.Drawing.Point(15, 61);
            this.datatable.Name = "datatable";
            this.datatable.Size = new System.Drawing.Size(840, 726);
            this.datatable.TabIndex = 35;
            this.datatable.Text = "table2";
            this.datatable.CellClick += new AntdUI.Table.ClickEventHandler(this.datatable_CellClick);
            // 
            // openBtn
            // 
            this.openBtn.BorderWidth = 1F;
            this.openBtn.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.openBtn.ForeColor = System.Drawing.Color.Black;
            this.openBtn.IconSvg = "FolderOpenOutlined";
            this.openBtn.Location = new System.Drawing.Point(158, 13);
            this.openBtn.Name = "openBtn";
            this.openBtn.Size = new System.Drawing.Size(137, 42);
            this.openBtn.TabIndex = 34;
            this.openBtn.Text = "打开文件位置";
            this.openBtn.Click += new System.EventHandler(this.openBtn_Click);
            // 
            // exportBtn
            // 
            this.exportBtn.BorderWidth = 1F;
            this.exportBtn.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.exportBtn.ForeColor = System.Drawing.Color.Black;
            this.exportBtn.IconSvg = "DownloadOutlined";
            this.exportBtn.Location = new System.Drawing.Point(15, 13);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(137, 42);
            this.exportBtn.TabIndex = 33;
            this.exportBtn.Text = "导出全部数据";
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // maxorder_input
            // 
            this.maxorder_input.Location = new System.Drawing.Point(217, 333);
            this.maxorder_input.Name = "maxorder_input";
            this.maxorder_input.Size = new System.Drawing.Size(90, 32);
            this.maxorder_input.TabIndex = 48;
            this.maxorder_input.Text = "9999999";
            // 
            // minorder_input
            // 
            this.minorder_input.Location = new System.Drawing.Point(107, 332);
            this.minorder_input.Name = "minorder_input";
            this.minorder_input.Size = new System.Drawing.Size(90, 32);
            this.minorder_input.TabIndex = 47;
            this.minorder_input.Text = "0";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label7.Location = new System.Drawing.Point(203, 339);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(10, 22);
            this.label7.TabIndex = 46;
            this.label7.Text = "-";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label8.Location = new System.Drawing.Point(19, 332);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(117, 29);
            this.label8.TabIndex = 45;
            this.label8.Text = "代发订单数：";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label6.Location = new System.Drawing.Point(184, 226);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(248, 23);
            this.label6.TabIndex = 44;
            this.label6.Text = "最小设置数字为1";
            // 
            // txt_minBatchNum
            // 
            this.txt_minBatchNum.Location = new System.Drawing.Point(94, 218);
            this.txt_minBatchNum.Name = "txt_minBatchNum";
            this.txt_minBatchNum.Size = new System.Drawing.Size(90, 32);
            this.txt_minBatchNum.TabIndex = 43;
            this.txt_minBatchNum.Text = "1";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label4.Location = new System.Drawing.Point(17, 186);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 22);
            this.label4.TabIndex = 40;
            this.label4.Text = "发布时间:";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label5.Location = new System.Drawing.Point(18, 227);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 22);
            this.label5.TabIndex = 42;
            this.label5.Text = "起批量 ≤:";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label3.Location = new System.Drawing.Point(15, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 22);
            this.label3.TabIndex = 38;
            this.label3.Text = "保持面单:";
            // 
            // maxsale_input
            // 
            this.maxsale_input.Location = new System.Drawing.Point(206, 293);
            this.maxsale_input.Name = "maxsale_input";
            this.maxsale_input.Size = new System.Drawing.Size(90, 32);
            this.maxsale_input.TabIndex = 37;
            this.maxsale_input.Text = "9999999";
            // 
            // minsale_input
            // 
            this.minsale_input.Location = new System.Drawing.Point(92, 294);
            this.minsale_input.Name = "minsale_input";
            this.minsale_input.Size = new System.Drawing.Size(90, 32);
            this.minsale_input.TabIndex = 36;
            this.minsale_input.Text = "0";
            // 
            // maxprice_input
            // 
            this.maxprice_input.Location = new System.Drawing.Point(205, 255);
            this.maxprice_input.Name = "maxprice_input";
            this.maxprice_input.Size = new System.Drawing.Size(90, 32);
            this.maxprice_input.TabIndex = 35;
            this.maxprice_input.Text = "9999999";
            // 
            // minprice_input
            // 
            this.minprice_input.Location = new System.Drawing.Point(93, 255);
            this.minprice_input.Name = "minprice_input";
            this.minprice_input.Size = new System.Drawing.Size(90, 32);
            this.minprice_input.TabIndex = 34;
            this.minprice_input.Text = "0";
            // 
            // stopBtn
            // 
            this.stopBtn.BorderWidth = 1F;
            this.stopBtn.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.stopBtn.ForeColor = System.Drawing.Color.Black;
            this.stopBtn.Location = new System.Drawing.Point(121, 500);
            this.stopBtn.Name = "stopBtn";
            this.stopBtn.Size = new System.Drawing.Size(100, 42);
            this.stopBtn.TabIndex = 32;
            this.stopBtn.Text = "停止解析";
            this.stopBtn.Click += new System.EventHandler(this.stopBtn_Click);
            // 
            // startBtn
            // 
            this.startBtn.BorderWidth = 1F;
            this.startBtn.ForeColor = System.Drawing.Color.White;
            this.startBtn.Location = new System.Drawing.Point(15, 500);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(100, 42);
            this.startBtn.TabIndex = 31;
            this.startBtn.Text = "开始解析";
            this.startBtn.Type = AntdUI.TTypeMini.Primary;
            this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.Location = new System.Drawing.Point(188, 301);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 22);
            this.label2.TabIndex = 14;
            this.label2.Text = "-";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(187, 262);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 22);
            this.label1.TabIndex = 8;
            this.label1.Text = "-";
            // 
            // price_label
            // 
            this.price_label.BackColor = System.Drawing.Color.Transparent;
            this.price_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.price_label.Location = new System.Drawing.Point(18, 262);
            this.price_label.Name = "price_label";
            this.price_label.Size = new System.Drawing.Size(87, 22);
            this.price_label.TabIndex = 6;
            this.price_label.Text = "保留价格：";
            // 
            // InputBtn
            // 
            this.InputBtn.BorderWidth = 1F;
            this.InputBtn.DefaultBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.InputBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.InputBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.InputBtn.Location = new System.Drawing.Point(121, 13);
            this.InputBtn.Name = "InputBtn";
            this.InputBtn.Size = new System.Drawing.Size(88, 42);
            this.InputBtn.TabIndex = 1;
            this.InputBtn.Text = "导入链接";
            this.InputBtn.Click += new System.EventHandler(this.InputBtn_Click);
            // 
            // parseBtn
            // 
            this.parseBtn.BorderWidth = 1F;
            this.parseBtn.DefaultBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.parseBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.parseBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(119)))), ((int)(((byte)(255)))));
            this.parseBtn.Location = new System.Drawing.Point(15, 13);
            this.parseBtn.Name = "parseBtn";
            this.parseBtn.Size = new System.Drawing.Size(88, 42);
            this.parseBtn.TabIndex = 0;
            this.parseBtn.Text = "粘贴链接";
            this.parseBtn.Click += new System.EventHandler(this.parseBtn_Click);
            // 
            // settingpanel
            // 
            this.settingpanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.settingpanel.Controls.Add(this.cmb_md);
            this.settingpanel.Controls.Add(this.maxrate_input);
            this.settingpanel.Controls.Add(this.minrate_input);
            this.settingpanel.Controls.Add(this.label16);
            this.settingpanel.Controls.Add(this.label17);
            this.settingpanel.Controls.Add(this.publishRange);
            this.settingpanel.Controls.Add(this.txt_time);
            this.settingpanel.Controls.Add(this.label15);
            this.settingpanel.Controls.Add(this.txt_tasknum);
            this.settingpanel.Controls.Add(this.label13);
            this.settingpanel.Controls.Add(this.label11);
            this.settingpanel.Controls.Add(this.tip_lable);
            this.settingpanel.Controls.Add(this.chk_filterisonepase);
            this.settingpanel.Controls.Add(this.btn_cargonum);
            this.settingpanel.Controls.Add(this.chk_filtercargonumber);
            this.settingpanel.Controls.Add(this.btn_brand);
            this.settingpanel.Controls.Add(this.chk_filterbrand);
            this.settingpanel.Controls.Add(this.btn_title);
            this.settingpanel.Controls.Add(this.chk_filtertitle);
            this.settingpanel.Controls.Add(this.maxorder_input);
            this.settingpanel.Controls.Add(this.minorder_input);
            this.settingpanel.Controls.Add(this.label7);
            this.settingpanel.Controls.Add(this.label8);
            this.settingpanel.Controls.Add(this.label6);
            this.settingpanel.Controls.Add(this.txt_minBatchNum);
            this.settingpanel.Controls.Add(this.label5);
            this.settingpanel.Controls.Add(this.label4);
            this.settingpanel.Controls.Add(this.label3);
            this.settingpanel.Controls.Add(this.maxsale_input);
            this.settingpanel.Controls.Add(this.minsale_input);
            this.settingpanel.Controls.Add(this.maxprice_input);
            this.settingpanel.Controls.Add(this.minprice_input);
            this.settingpanel.Controls.Add(this.stopBtn);
            this.settingpanel.Controls.Add(this.startBtn);
            this.settingpanel.Controls.Add(this.label2);
            this.settingpanel.Controls.Add(this.salecount_label);
            this.settingpanel.Controls.Add(this.label1);
            this.settingpanel.Controls.Add(this.price_label);
            this.settingpanel.Controls.Add(this.InputBtn);
            this.settingpanel.Controls.Add(this.parseBtn);
            this.settingpanel.Location = new System.Drawing.Point(2, 3);
            this.settingpanel.Name = "settingpanel";
            this.settingpanel.Size = new System.Drawing.Size(487, 790);
            this.settingpanel.TabIndex = 3;
            this.settingpanel.Text = "粘贴关键词";
            // 
            // cmb_md
            // 
            this.cmb_md.Location = new System.Drawing.Point(93, 144);
            this.cmb_md.Name = "cmb_md";
            this.cmb_md.Size = new System.Drawing.Size(242, 34);
            this.cmb_md.TabIndex = 71;
            // 
            // maxrate_input
            // 
            this.maxrate_input.Location = new System.Drawing.Point(206, 369);
            this.maxrate_input.Name = "maxrate_input";
            this.maxrate_input.Size = new System.Drawing.Size(90, 32);
            this.maxrate_input.TabIndex = 70;
            this.maxrate_input.Text = "100";
            // 
            // minrate_input
            // 
            this.minrate_input.Location = new System.Drawing.Point(92, 370);
            this.minrate_input.Name = "minrate_input";
            this.minrate_input.Size = new System.Drawing.Size(90, 32);
            this.minrate_input.TabIndex = 69;
            this.minrate_input.Text = "0";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label16.Location = new System.Drawing.Point(188, 377);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(10, 22);
            this.label16.TabIndex = 68;
            this.label16.Text = "-";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label17.Location = new System.Drawing.Point(19, 377);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(87, 22);
            this.label17.TabIndex = 67;
            this.label17.Text = "发货率：";
            // 
            // publishRange
            // 
            this.publishRange.Location = new System.Drawing.Point(94, 180);
            this.publishRange.Name = "publishRange";
            this.publishRange.Size = new System.Drawing.Size(334, 32);
            this.publishRange.TabIndex = 66;
            // 
            // txt_time
            // 
            this.txt_time.Location = new System.Drawing.Point(246, 107);
            this.txt_time.Name = "txt_time";
            this.txt_time.Size = new System.Drawing.Size(90, 32);
            this.txt_time.SuffixText = "ms";
            this.txt_time.TabIndex = 64;
            this.txt_time.Text = "1500";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label15.Location = new System.Drawing.Point(204, 112);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(89, 22);
            this.label15.TabIndex = 63;
            this.label15.Text = "延迟:";
            // 
            // salecount_label
            // 
            this.salecount_label.BackColor = System.Drawing.Color.Transparent;
            this.salecount_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.salecount_label.Location = new System.Drawing.Point(19, 301);
            this.salecount_label.Name = "salecount_label";
            this.salecount_label.Size = new System.Drawing.Size(87, 22);
            this.salecount_label.TabIndex = 12;
            this.salecount_label.Text = "保留销量：";
            // 
            // AliConsignFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablepanel);
            this.Controls.Add(this.settingpanel);
            this.Name = "AliConsignFilterControl";
            this.Size = new System.Drawing.Size(1350, 796);
            this.tablepanel.ResumeLayout(false);
            this.settingpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private AntdUI.Label lbl_totalcount;
        private AntdUI.Label lbl_state;
        private AntdUI.Input txt_tasknum;
        private AntdUI.Label label13;
        private AntdUI.Label label11;
        private AntdUI.Label tip_lable;
        private AntdUI.Checkbox chk_filterisonepase;
        private AntdUI.Label label14;
        private AntdUI.Label lbl_loadedcount;
        private AntdUI.Label label12;
        private AntdUI.Button btn_cargonum;
        private AntdUI.Checkbox chk_filtercargonumber;
        private AntdUI.Button btn_brand;
        private AntdUI.Button btn_title;
        private AntdUI.Checkbox chk_filtertitle;
        private AntdUI.Label lbl_filtercount;
        private AntdUI.Label label10;
        private AntdUI.Checkbox chk_filterbrand;
        private AntdUI.Panel tablepanel;
        private AntdUI.Progress progressBar;
        private AntdUI.Label label9;
        private AntdUI.Table datatable;
        private AntdUI.Button openBtn;
        private AntdUI.Button exportBtn;
        private AntdUI.Input maxorder_input;
        private AntdUI.Input minorder_input;
        private AntdUI.Label label7;
        private AntdUI.Label label8;
        private AntdUI.Label label6;
        private AntdUI.Input txt_minBatchNum;
        private AntdUI.Label label4;
        private AntdUI.Label label5;
        private AntdUI.Label label3;
        private AntdUI.Input maxsale_input;
        private AntdUI.Input minsale_input;
        private AntdUI.Input maxprice_input;
        private AntdUI.Input minprice_input;
        private AntdUI.Button stopBtn;
        private AntdUI.Button startBtn;
        private AntdUI.Label label2;
        private AntdUI.Label label1;
        private AntdUI.Label price_label;
        private AntdUI.Button InputBtn;
        private AntdUI.Button parseBtn;
        private AntdUI.Panel settingpanel;
        private AntdUI.Input txt_time;
        private AntdUI.Label label15;
        private AntdUI.Label salecount_label;
        private AntdUI.DatePickerRange publishRange;
        private AntdUI.Input maxrate_input;
        private AntdUI.Input minrate_input;
        private AntdUI.Label label16;
        private AntdUI.Label label17;
        private AntdUI.SelectMultiple cmb_md;
    }
}
