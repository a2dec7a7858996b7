namespace ToolBox.Host.View.ProductCollectionView
{
    partial class TaskDetailViewControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskDetailViewControl));
            taskDetailViewPanel = new AntdUI.Panel();
            tablePanel = new AntdUI.Panel();
            table = new AntdUI.Table();
            menuPanel = new AntdUI.Panel();
            openDirButton = new AntdUI.Button();
            exportButton = new AntdUI.Button();
            stopTaskButton = new AntdUI.Button();
            progress = new AntdUI.Progress();
            button2 = new AntdUI.Button();
            title = new AntdUI.Label();
            backPictureBox = new PictureBox();
            taskDetailViewPanel.SuspendLayout();
            tablePanel.SuspendLayout();
            menuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)backPictureBox).BeginInit();
            SuspendLayout();
            // 
            // taskDetailViewPanel
            // 
            taskDetailViewPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            taskDetailViewPanel.Controls.Add(tablePanel);
            taskDetailViewPanel.Controls.Add(menuPanel);
            taskDetailViewPanel.Location = new Point(3, 3);
            taskDetailViewPanel.Name = "taskDetailViewPanel";
            taskDetailViewPanel.Size = new Size(1310, 613);
            taskDetailViewPanel.TabIndex = 0;
            taskDetailViewPanel.Text = "panel1";
            // 
            // tablePanel
            // 
            tablePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tablePanel.Controls.Add(table);
            tablePanel.Location = new Point(0, 47);
            tablePanel.Name = "tablePanel";
            tablePanel.Size = new Size(1313, 566);
            tablePanel.TabIndex = 3;
            tablePanel.Text = "panel1";
            // 
            // table
            // 
            table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            table.Location = new Point(-3, 0);
            table.Name = "table";
            table.Size = new Size(1313, 563);
            table.TabIndex = 0;
            table.Text = "table1";
            // 
            // menuPanel
            // 
            menuPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            menuPanel.Controls.Add(openDirButton);
            menuPanel.Controls.Add(exportButton);
            menuPanel.Controls.Add(stopTaskButton);
            menuPanel.Controls.Add(progress);
            menuPanel.Controls.Add(button2);
            menuPanel.Controls.Add(title);
            menuPanel.Controls.Add(backPictureBox);
            menuPanel.Location = new Point(0, 0);
            menuPanel.Name = "menuPanel";
            menuPanel.Size = new Size(1307, 47);
            menuPanel.TabIndex = 2;
            menuPanel.Text = "panel2";
            // 
            // openDirButton
            // 
            openDirButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            openDirButton.Location = new Point(1151, 3);
            openDirButton.Name = "openDirButton";
            openDirButton.Radius = 3;
            openDirButton.Size = new Size(119, 38);
            openDirButton.TabIndex = 11;
            openDirButton.Text = "打开采集目录";
            openDirButton.Type = AntdUI.TTypeMini.Primary;
            openDirButton.Click += openDirButton_Click;
            // 
            // exportButton
            // 
            exportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            exportButton.BorderWidth = 2F;
            exportButton.Location = new Point(1070, 3);
            exportButton.Name = "exportButton";
            exportButton.Radius = 3;
            exportButton.Size = new Size(75, 38);
            exportButton.TabIndex = 10;
            exportButton.Text = "导出链接";
            exportButton.Click += exportButton_Click;
            // 
            // stopTaskButton
            // 
            stopTaskButton.Location = new Point(597, 0);
            stopTaskButton.Name = "stopTaskButton";
            stopTaskButton.Radius = 3;
            stopTaskButton.Size = new Size(75, 38);
            stopTaskButton.TabIndex = 9;
            stopTaskButton.Text = "暂停任务";
            stopTaskButton.Type = AntdUI.TTypeMini.Primary;
            stopTaskButton.Click += stopTaskButton_Click;
            // 
            // progress
            // 
            progress.Location = new Point(122, 3);
            progress.Name = "progress";
            progress.Size = new Size(452, 33);
            progress.TabIndex = 8;
            progress.Text = "progress1";
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button2.Location = new Point(2479, 0);
            button2.Name = "button2";
            button2.Radius = 3;
            button2.Size = new Size(75, 41);
            button2.TabIndex = 7;
            button2.Text = "新建任务";
            button2.Type = AntdUI.TTypeMini.Primary;
            // 
            // title
            // 
            title.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            title.Location = new Point(37, 3);
            title.Name = "title";
            title.Size = new Size(79, 33);
            title.TabIndex = 1;
            title.Text = "任务详情";
            // 
            // backPictureBox
            // 
            backPictureBox.Cursor = Cursors.Hand;
            backPictureBox.Image = (Image)resources.GetObject("backPictureBox.Image");
            backPictureBox.Location = new Point(3, 5);
            backPictureBox.Name = "backPictureBox";
            backPictureBox.Size = new Size(28, 30);
            backPictureBox.TabIndex = 0;
            backPictureBox.TabStop = false;
            backPictureBox.Click += backPictureBox_Click;
            // 
            // TaskDetailViewControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(taskDetailViewPanel);
            Name = "TaskDetailViewControl";
            Size = new Size(1316, 619);
            taskDetailViewPanel.ResumeLayout(false);
            tablePanel.ResumeLayout(false);
            menuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)backPictureBox).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Panel taskDetailViewPanel;
        private AntdUI.Panel menuPanel;
        private AntdUI.Button button2;
        private AntdUI.Label title;
        private PictureBox backPictureBox;
        private AntdUI.Progress progress;
        private AntdUI.Button stopTaskButton;
        private AntdUI.Button exportButton;
        private AntdUI.Button openDirButton;
        private AntdUI.Panel tablePanel;
        private AntdUI.Table table;

        private AntdUI.Spin.Config config = new AntdUI.Spin.Config();
    }
}
