using AntdUI;
using System.ComponentModel;

namespace ToolBox.Host.View.ProductCollectionView
{
    public partial class TaskViewControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskViewControl));
            this.panel1 = new AntdUI.Panel();
            this.panel2 = new AntdUI.Panel();
            this.totalLabel = new AntdUI.Label();
            this.pagination = new AntdUI.Pagination();
            this.tablePanel = new AntdUI.Panel();
            this.table = new AntdUI.Table();
            this.menuPanel = new AntdUI.Panel();
            this.createtaskbutton = new AntdUI.Button();
            this.queryButton = new AntdUI.Button();
            this.taskTypeSelect = new AntdUI.Select();
            this.taskTypeLabel = new AntdUI.Label();
            this.datePickerRange = new AntdUI.DatePickerRange();
            this.createTimeLabel = new AntdUI.Label();
            this.title = new AntdUI.Label();
            this.backPictureBox = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tablePanel.SuspendLayout();
            this.menuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.tablePanel);
            this.panel1.Controls.Add(this.menuPanel);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1270, 661);
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panel1";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panel2.Controls.Add(this.totalLabel);
            this.panel2.Controls.Add(this.pagination);
            this.panel2.Location = new System.Drawing.Point(6, 616);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1258, 45);
            this.panel2.TabIndex = 3;
            this.panel2.Text = "panel2";
            // 
            // totalLabel
            // 
            this.totalLabel.Location = new System.Drawing.Point(426, 6);
            this.totalLabel.Name = "totalLabel";
            this.totalLabel.Size = new System.Drawing.Size(83, 36);
            this.totalLabel.TabIndex = 1;
            this.totalLabel.Text = "";
            // 
            // pagination
            // 
            this.pagination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pagination.Location = new System.Drawing.Point(515, 6);
            this.pagination.MaxPageTotal = 5;
            this.pagination.Name = "pagination";
            this.pagination.Radius = 2;
            this.pagination.ShowSizeChanger = true;
            this.pagination.Size = new System.Drawing.Size(300, 36);
            this.pagination.TabIndex = 0;
            this.pagination.Text = "pagination";
            this.pagination.ValueChanged += new AntdUI.PageValueEventHandler(this.pagination_ValueChanged);
            // 
            // tablePanel
            // 
            this.tablePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tablePanel.Controls.Add(this.table);
            this.tablePanel.Location = new System.Drawing.Point(-3, 42);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.Size = new System.Drawing.Size(1273, 574);
            this.tablePanel.TabIndex = 2;
            this.tablePanel.Text = "panel2";
            // 
            // table
            // 
            this.table.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.table.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.table.Location = new System.Drawing.Point(0, -1);
            this.table.Name = "table";
            this.table.Size = new System.Drawing.Size(1282, 566);
            this.table.TabIndex = 0;
            this.table.Text = "table1";
            // 
            // menuPanel
            // 
            this.menuPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.menuPanel.Controls.Add(this.createtaskbutton);
            this.menuPanel.Controls.Add(this.queryButton);
            this.menuPanel.Controls.Add(this.taskTypeSelect);
            this.menuPanel.Controls.Add(this.taskTypeLabel);
            this.menuPanel.Controls.Add(this.datePickerRange);
            this.menuPanel.Controls.Add(this.createTimeLabel);
            this.menuPanel.Controls.Add(this.title);
            this.menuPanel.Controls.Add(this.backPictureBox);
            this.menuPanel.Location = new System.Drawing.Point(0, 0);
            this.menuPanel.Name = "menuPanel";
            this.menuPanel.Size = new System.Drawing.Size(1264, 47);
            this.menuPanel.TabIndex = 1;
            this.menuPanel.Text = "panel2";
            // 
            // createtaskbutton
            // 
            this.createtaskbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.createtaskbutton.Location = new System.Drawing.Point(1172, 0);
            this.createtaskbutton.Name = "createtaskbutton";
            this.createtaskbutton.Radius = 3;
            this.createtaskbutton.Size = new System.Drawing.Size(75, 41);
            this.createtaskbutton.TabIndex = 7;
            this.createtaskbutton.Text = "新建任务";
            this.createtaskbutton.Type = TTypeMini.Primary;
            this.createtaskbutton.Click += new System.EventHandler(this.createtaskbutton_Click);
            // 
            // queryButton
            // 
            this.queryButton.Location = new System.Drawing.Point(775, -1);
            this.queryButton.Name = "queryButton";
            this.queryButton.Radius = 3;
            this.queryButton.Size = new System.Drawing.Size(75, 41);
            this.queryButton.TabIndex = 6;
            this.queryButton.Text = "查询";
            this.queryButton.Type = TTypeMini.Primary;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // taskTypeSelect
            // 
            this.taskTypeSelect.Location = new System.Drawing.Point(634, 0);
            this.taskTypeSelect.Name = "taskTypeSelect";
            this.taskTypeSelect.Radius = 1;
            this.taskTypeSelect.Size = new System.Drawing.Size(135, 40);
            this.taskTypeSelect.TabIndex = 5;
            // 
            // taskTypeLabel
            // 
            this.taskTypeLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.taskTypeLabel.Location = new System.Drawing.Point(562, 3);
            this.taskTypeLabel.Name = "taskTypeLabel";
            this.taskTypeLabel.Size = new System.Drawing.Size(75, 33);
            this.taskTypeLabel.TabIndex = 4;
            this.taskTypeLabel.Text = "任务类型";
            // 
            // datePickerRange
            // 
            this.datePickerRange.Location = new System.Drawing.Point(262, -1);
            this.datePickerRange.Name = "datePickerRange";
            this.datePickerRange.Radius = 3;
            this.datePickerRange.Size = new System.Drawing.Size(274, 41);
            this.datePickerRange.TabIndex = 3;
            this.datePickerRange.ValueChanged += new AntdUI.DateTimesEventHandler(this.datePickerRange_ValueChanged);
            // 
            // createTimeLabel
            // 
            this.createTimeLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.createTimeLabel.Location = new System.Drawing.Point(196, 3);
            this.createTimeLabel.Name = "createTimeLabel";
            this.createTimeLabel.Size = new System.Drawing.Size(71, 33);
            this.createTimeLabel.TabIndex = 2;
            this.createTimeLabel.Text = "创建时间";
            // 
            // title
            // 
            this.title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.title.Location = new System.Drawing.Point(37, 3);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(108, 33);
            this.title.TabIndex = 1;
            this.title.Text = "采集任务列表";
            // 
            // backPictureBox
            // 
            this.backPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("backPictureBox.Image")));
            this.backPictureBox.Location = new System.Drawing.Point(3, 5);
            this.backPictureBox.Name = "backPictureBox";
            this.backPictureBox.Size = new System.Drawing.Size(28, 30);
            this.backPictureBox.TabIndex = 0;
            this.backPictureBox.TabStop = false;
            this.backPictureBox.Click += new System.EventHandler(this.backPictureBox_Click);
            // 
            // TaskViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TaskViewControl";
            this.Size = new System.Drawing.Size(1276, 667);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tablePanel.ResumeLayout(false);
            this.menuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.backPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AntdUI.Panel panel1;
        private AntdUI.Panel menuPanel;
        private AntdUI.Button queryButton;
        private AntdUI.Select taskTypeSelect;
        private AntdUI.Label taskTypeLabel;
        private AntdUI.DatePickerRange datePickerRange;
        private AntdUI.Label createTimeLabel;
        private AntdUI.Label title;
        private System.Windows.Forms.PictureBox backPictureBox;
        private AntdUI.Button createtaskbutton;
        private AntdUI.Panel tablePanel;
        private AntdUI.Table table;
        private AntdUI.Panel panel2;
        private AntdUI.Pagination pagination;
        private AntdUI.Label totalLabel;
    }
}
