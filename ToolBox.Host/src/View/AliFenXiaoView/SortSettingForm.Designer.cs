namespace ToolBox.Host.View.AliFenXiaoView
{
    partial class SortSettingForm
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
            treeView1 = new System.Windows.Forms.TreeView();
            startBtn = new AntdUI.Button();
            btn_export = new AntdUI.Button();
            btn_import = new AntdUI.Button();
            btn_search = new AntdUI.Button();
            txt_key = new AntdUI.Input();
            btn_colspan = new AntdUI.Button();
            btn_cancel = new AntdUI.Button();
            btn_fx = new AntdUI.Button();
            chk_filtertitle = new AntdUI.Checkbox();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(treeView1);
            panel1.Controls.Add(startBtn);
            panel1.Controls.Add(btn_export);
            panel1.Controls.Add(btn_import);
            panel1.Controls.Add(btn_search);
            panel1.Controls.Add(txt_key);
            panel1.Controls.Add(btn_colspan);
            panel1.Controls.Add(btn_cancel);
            panel1.Controls.Add(btn_fx);
            panel1.Controls.Add(chk_filtertitle);
            panel1.Location = new System.Drawing.Point(2, 1);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(634, 698);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // treeView1
            // 
            treeView1.CheckBoxes = true;
            treeView1.Location = new System.Drawing.Point(10, 41);
            treeView1.Name = "treeView1";
            treeView1.Size = new System.Drawing.Size(613, 597);
            treeView1.TabIndex = 60;
            treeView1.AfterCheck += treeView1_AfterCheck;
            treeView1.AfterExpand += treeView1_AfterExpand;
            treeView1.AfterSelect += treeView1_AfterSelect;
            // 
            // startBtn
            // 
            startBtn.BorderWidth = 1F;
            startBtn.ForeColor = System.Drawing.Color.White;
            startBtn.Location = new System.Drawing.Point(265, 644);
            startBtn.Name = "startBtn";
            startBtn.Size = new System.Drawing.Size(100, 42);
            startBtn.TabIndex = 59;
            startBtn.Text = "保存";
            startBtn.Type = AntdUI.TTypeMini.Primary;
            startBtn.Click += startBtn_Click;
            // 
            // btn_export
            // 
            btn_export.BorderWidth = 1F;
            btn_export.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_export.ForeColor = System.Drawing.Color.Black;
            btn_export.Location = new System.Drawing.Point(77, 644);
            btn_export.Name = "btn_export";
            btn_export.Size = new System.Drawing.Size(51, 42);
            btn_export.TabIndex = 58;
            btn_export.Text = "导出";
            btn_export.Click += btn_export_Click;
            // 
            // btn_import
            // 
            btn_import.BorderWidth = 1F;
            btn_import.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_import.ForeColor = System.Drawing.Color.Black;
            btn_import.Location = new System.Drawing.Point(10, 644);
            btn_import.Name = "btn_import";
            btn_import.Size = new System.Drawing.Size(51, 42);
            btn_import.TabIndex = 57;
            btn_import.Text = "导入";
            btn_import.Click += btn_import_Click;
            // 
            // btn_search
            // 
            btn_search.BorderWidth = 1F;
            btn_search.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_search.ForeColor = System.Drawing.Color.Black;
            btn_search.Location = new System.Drawing.Point(555, 3);
            btn_search.Name = "btn_search";
            btn_search.Size = new System.Drawing.Size(68, 32);
            btn_search.TabIndex = 55;
            btn_search.Text = "查找";
            btn_search.Click += btn_search_Click;
            // 
            // txt_key
            // 
            txt_key.Location = new System.Drawing.Point(349, 3);
            txt_key.Name = "txt_key";
            txt_key.Size = new System.Drawing.Size(209, 32);
            txt_key.TabIndex = 54;
            // 
            // btn_colspan
            // 
            btn_colspan.BorderWidth = 1F;
            btn_colspan.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_colspan.ForeColor = System.Drawing.Color.Black;
            btn_colspan.Location = new System.Drawing.Point(209, 3);
            btn_colspan.Name = "btn_colspan";
            btn_colspan.Size = new System.Drawing.Size(69, 32);
            btn_colspan.TabIndex = 53;
            btn_colspan.Text = "折叠/展开";
            btn_colspan.Click += btn_colspan_Click;
            // 
            // btn_cancel
            // 
            btn_cancel.BorderWidth = 1F;
            btn_cancel.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_cancel.ForeColor = System.Drawing.Color.Black;
            btn_cancel.Location = new System.Drawing.Point(134, 3);
            btn_cancel.Name = "btn_cancel";
            btn_cancel.Size = new System.Drawing.Size(69, 32);
            btn_cancel.TabIndex = 52;
            btn_cancel.Text = "取消选择";
            btn_cancel.Click += btn_cancel_Click;
            // 
            // btn_fx
            // 
            btn_fx.BorderWidth = 1F;
            btn_fx.DefaultBorderColor = System.Drawing.SystemColors.ActiveBorder;
            btn_fx.ForeColor = System.Drawing.Color.Black;
            btn_fx.Location = new System.Drawing.Point(77, 3);
            btn_fx.Name = "btn_fx";
            btn_fx.Size = new System.Drawing.Size(51, 32);
            btn_fx.TabIndex = 51;
            btn_fx.Text = "反选";
            btn_fx.Click += btn_fx_Click;
            // 
            // chk_filtertitle
            // 
            chk_filtertitle.AutoCheck = true;
            chk_filtertitle.BackColor = System.Drawing.Color.Transparent;
            chk_filtertitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chk_filtertitle.Location = new System.Drawing.Point(10, 11);
            chk_filtertitle.Name = "chk_filtertitle";
            chk_filtertitle.Size = new System.Drawing.Size(72, 23);
            chk_filtertitle.TabIndex = 50;
            chk_filtertitle.Text = "全选";
            chk_filtertitle.CheckedChanged += chk_filtertitle_CheckedChanged;
            // 
            // SortSettingForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(638, 699);
            Controls.Add(panel1);
            Name = "SortSettingForm";
            Text = "设置黑名单类目";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private AntdUI.Panel panel1;
        private AntdUI.Checkbox chk_filtertitle;
        private AntdUI.Button btn_colspan;
        private AntdUI.Button btn_cancel;
        private AntdUI.Button btn_fx;
        private AntdUI.Input txt_key;
        private AntdUI.Button btn_search;
        private AntdUI.Button btn_export;
        private AntdUI.Button btn_import;
        private AntdUI.Button startBtn;
        private System.Windows.Forms.TreeView treeView1;
    }
}
