/*
 * Shows the child items of one collection task in a table, under a header bar with a progress bar,
 * a pause/start button and buttons to export links and open a folder. GetTableData is the central
 * load path: it stores the task id, reads the task and its children from ITaskService, builds
 * numbered TaskDetailViewData rows, sets the pause button from the task status, recomputes
 * progress and binds the table. A five-second WinForms timer calls GetTableData again once a task
 * id above zero is set, so the view refreshes itself after its first load. Cell clicks remove or
 * re-run a child item, open its export folder or open its link, while the export and pause buttons
 * work from the cached row list.
 */
using AntdUI;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Common.Enums;
using ToolBox.Domain.Services;
using ToolBox.Host.View.Common;
using ToolBox.Host.View.ProductCollectionView.Dto;

namespace ToolBox.Host.View.ProductCollectionView
{
    public partial class TaskDetailViewControl : UserControl
    {
        /// <summary>
        /// A WinForms Timer raises Tick on the UI thread, so OnTimedEvent can update controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer? timer;
        private readonly IProductCollectionService _productCollecttionService;
        private readonly ITaskService _taskService;
        /// <summary>
        /// Rows from the last GetTableData call; null until the first load, and read by
        /// UpdateProcessValue, exportButton_Click and stopTaskButton_Click.
        /// </summary>
        private List<TaskDetailViewData>? _taskDetailViewList;
        /// <summary>
        /// Zero means no task is loaded yet, and the timer skips its refresh until GetTableData
        /// sets a real id.
        /// </summary>
        private int _currentTaskId = 0;
        public TaskDetailViewControl(IProductCollectionService productCollectionService, ITaskService taskService)
        {
            _productCollecttionService = productCollectionService;
            _taskService = taskService;
            // The timer starts before the controls exist, but its ticks do nothing while
            // _currentTaskId is 0; InitStyle must follow InitializeComponent because it configures
            // the controls created there.
            InitTimer();
            InitializeComponent();
            InitStyle();
        }

        private void InitTimer()
        {
            timer = new System.Windows.Forms.Timer();
            // 5000 ms, so a loaded task's table is reloaded every five seconds.
            timer.Interval = 5000;
            timer.Tick += OnTimedEvent;
            timer.Enabled = true;
            timer.Start();
        }

        private void OnTimedEvent(object? source, EventArgs e)
        {
            if (_currentTaskId > 0)
            {
                GetTableData(_currentTaskId);
            }
        }

        private void InitStyle()
        {
            Dock = DockStyle.Fill;
            menuPanel.Back = tablePanel.BackColor = title.BackColor = progress.BackColor = backPictureBox.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            // tablePanel was set grey on the previous line and is overridden to white here, so
            // only menuPanel, title, progress and backPictureBox stay grey.
            table.BackColor = tablePanel.BackColor = System.Drawing.Color.White;
            table.CellClick += Table1_CellClick;
            table.EmptyHeader = true;
            table.BackColor = System.Drawing.Color.White;
            table.Gap = 6;
            table.ClipboardCopy = true;
            table.CheckSize = 13;
            // Column keys name TaskDetailViewData properties; the columns marked Visible = false
            // are not shown.
            ColumnCollection tColumns = [];
            tColumns.Add(new Column("Sort", "序号"));
            tColumns.Add(new Column("Title", "标题"));
            tColumns.Add(new Column("ItemUrl", "商品链接") { MaxWidth = "800" });
            tColumns.Add(new Column("StatusName", "状态"));
            tColumns.Add(new Column("Status", "") { Visible = false });
            tColumns.Add(new Column("TaskId", "") { Visible = false });
            tColumns.Add(new Column("TaskChildId", "") { Visible = false });
            tColumns.Add(new Column("Operate", "操作"));
            tColumns.Add(new Column("Type", "类型") { Visible = false });
            tColumns.Add(new Column("ItemKey", "") { Visible = false });
            table.Columns = tColumns;
            // Gap was set to 6 above; this later value of 11 is the one that applies.
            table.Gap = 11;
        }
        private void backPictureBox_Click(object sender, EventArgs e)
        {
            // Resolves ProductMainViewControl from the service provider and asks it to switch to
            // view 2.
            var mainView = Program.ServiceProvider.GetRequiredService<ProductMainViewControl>();
            mainView.SwitchView(2);
        }

        /// <summary>
        /// Static, so the two-second guard on re-run clicks is shared by every instance of this
        /// control.
        /// </summary>
        private static DateTime lastClickTime = DateTime.MinValue;
        private async void Table1_CellClick(object sender, TableClickEventArgs e)
        {
            // Only records bound as TaskDetailViewData are handled; clicks on anything else are
            // ignored.
            if (e.Record is TaskDetailViewData record)
            {
                //操作列
                if (e.ColumnIndex == 4)
                {
                    // A completed item opens its export folder; link-type items pass an empty key
                    // and other types pass ItemKey. The Operate checks below still run afterwards.
                    if (record.Status == (byte)CollectionEnum.Completed)
                    {
                        ToolBox.Host.Utils.OpenExportDirectory(ToolBox.Common.Utils.GetPath((ExportTypeEnum)record.Type, record.TaskId, 2, PicTypeEnum.mainPic, "", record.Type == (byte)ExportTypeEnum.link ? string.Empty : record.ItemKey));
                    }
                    if (record.Operate.Text == "移除")
                    {
                        // Removal only acts on items in one of these five states; for any other
                        // status a "移除" click does nothing.
                        if (record.Status == (byte)CollectionEnum.DataLacked || record.Status == (byte)CollectionEnum.Incomplete || record.Status == (byte)CollectionEnum.Pending
                             || record.Status == (byte)CollectionEnum.CrawlingItem || record.Status == (byte)CollectionEnum.PacketTranFail)
                        {
                            // If the child record is already gone, nothing is deleted, but the
                            // list is still reloaded and success is still shown.
                            var taskChild = await _taskService.TaskDetailFirstOrDefaultAsync(x => x.Id == record.TaskChildId);
                            if (taskChild != null)
                            {
                                _taskService.DeleteTaskDetail(taskChild);
                            }
                            //重新刷新列表 
                            GetTableData(record.TaskId);
                            Host.View.Common.AntdUIMessageBox.MessageShow(this, "移除成功", AntdUI.TType.Success);
                        }
                    }

                    if (record.Operate.Text == "重新执行")
                    {
                        var currentTime = DateTime.Now;

                        // Clicks less than two seconds after the last accepted one are dropped;
                        // clicks at 0 s, 1.5 s and 2.5 s run twice, at 0 s and 2.5 s, since the
                        // rejected click does not move lastClickTime.
                        if ((currentTime - lastClickTime).TotalSeconds < 2)
                        {
                            return;
                        }
                        lastClickTime = currentTime;

                        // Spin.open shows a loading indicator on this control while the delegate
                        // runs; the reload inside it goes through BeginInvoke because it updates
                        // controls.
                        AntdUI.Spin.open(this, async (config) =>
                        {
                            var taskChild = await _taskService.TaskDetailFirstOrDefaultAsync(x => x.Id == record.TaskChildId);
                            //重新执行的时候需要对数据库该任务的状态进行更新

                            var task = await _taskService.TaskFirstOrDefaultAsync(x => x.Id == record.TaskId);
                            if (taskChild != null && task != null)
                            {
                                // Task and child both go back to Pending and each counter drops by
                                // one, e.g. FinishCount 5 and FailCount 2 become 4 and 1.
                                task.Status = taskChild.Status = (byte)CollectionEnum.Pending;
                                task.FinishCount = task.FinishCount - 1;
                                task.FailCount = task.FailCount - 1;
                                // The writes are awaited, so the reload below shows the new status.
                                await Task.Run(() =>
                                {
                                    _taskService.TaskChildUpdateNoTracking(taskChild);
                                    _taskService.UpdateNoTracking(task);
                                });
                            }

                            System.Threading.Thread.Sleep(1000);
                            // After a one-second pause the table is reloaded on the UI thread so
                            // the Pending status shows.
                            BeginInvoke(new Action(() => GetTableData(record.TaskId)));
                        });
                        //重新刷新列表 
                        GetTableData(record.TaskId);
                    }
                }
                // Clicking the link column opens ItemUrl through the shell, which hands it to the
                // default handler such as a browser.
                if (e.ColumnIndex == 2 && !string.IsNullOrEmpty(record.ItemUrl))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = record.ItemUrl, UseShellExecute = true });
                }
            }
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        public void UpdateProcessValue(float totalNum, float finshCount)
        {

            // Leaves the bar untouched until rows have been loaded.
            if (_taskDetailViewList == null)
            {
                return;
            }
            //失败
            var failCount = _taskDetailViewList.Count(x => x.Status == (byte)CollectionEnum.DataLacked || x.Status == (byte)CollectionEnum.Incomplete || x.Status == (byte)CollectionEnum.PacketTranFail);
            // Progress comes from the cached rows rather than from finshCount: failed plus
            // Completed over totalNum; e.g. 10 items with 3 completed and 2 failed give 0.5, shown
            // as 50%.
            var finishCount = _taskDetailViewList.Count(x => x.Status == (byte)CollectionEnum.Completed);
            // A task with no children shows 0%.
            var done = totalNum == 0 ? 0 : (finishCount + failCount) / totalNum;
            progress.Value = done;
            progress.Text = $"{Math.Round(done * 100)}%";
        }
        /// <summary>
        /// 根据任务Id获取子级任务
        /// </summary>
        public void GetTableData(int taskId)
        {
            // Stored first so the timer keeps reloading this task from now on.
            _currentTaskId = taskId;
            List<TaskDetailViewData> taskDetailData = [];
            // Waits synchronously on the async lookup, so this method runs to completion on the
            // calling thread.
            var task = _taskService.TaskFirstOrDefaultAsync(x => x.Id == taskId).Result;
            var taskChildList = _taskService.GetTaskDetailList(x => x.TaskId == taskId);

            //控制任务暂停按钮状态
            if (task != null)
            {
                // Tag holds 1 while the task is stopped and 0 otherwise; stopTaskButton_Click
                // reads and flips it.
                stopTaskButton.Tag = (TaskStatusEnum)task.Status == TaskStatusEnum.stop ? 1 : 0;
                stopTaskButton.Text = (TaskStatusEnum)task.Status == TaskStatusEnum.stop ? "启动任务" : "暂停任务";
            }

            if (taskChildList != null && taskChildList.Count() > 0)
            {
                // Rows are numbered 1, 2, 3 in the order the service returns the children.
                var sort = 0;
                foreach (var child in taskChildList)
                {
                    sort += 1;
                    taskDetailData.Add(new TaskDetailViewData
                    {
                        Type = child.Type,
                        Sort = sort,
                        TaskId = child.TaskId,
                        TaskChildId = child.Id,
                        Status = child.Status,
                        TaskStatus = task.Status,
                        FailReason = child.FailReason,
                        Title = child.Name,
                        ItemUrl = child.ItemUrl,
                        ItemKey = child.ItemKey
                    });
                }
            }
            //重算数量
            var finishedCount = taskDetailData.Count(x => x.Status == (byte)CollectionEnum.Completed || x.Status == (byte)CollectionEnum.DataLacked
            || x.Status == (byte)CollectionEnum.PacketTranFail);

            // The cache is replaced before UpdateProcessValue runs, because that method counts
            // statuses from this field.
            _taskDetailViewList = taskDetailData;
            UpdateProcessValue(taskChildList.Count, finishedCount);
            table.DataSource = taskDetailData;
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // Warns and stops when nothing has been loaded or the task has no children.
            if (_taskDetailViewList == null || _taskDetailViewList.Count() == 0)
            {
                AntdUIMessageBox.ModalShow(this, "提示", "没有可导出的链接！", AntdUI.TType.Warn);
                return;
            }

            var rows = new List<Dictionary<string, object>>();
            foreach (var r in _taskDetailViewList)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();

                // Each exported row holds only the item link, under the same header text the table
                // uses.
                row.Add("商品链接", r.ItemUrl);

                rows.Add(row);
            }
            // The path is built from the first row's TaskId; all cached rows come from one
            // GetTableData call and share that task.
            var path = ToolBox.Common.Utils.GetPath(ExportTypeEnum.link, _taskDetailViewList.FirstOrDefault().TaskId, 1, PicTypeEnum.mainPic);
            _productCollecttionService.Export(path, rows);
            AntdUIMessageBox.ModalShow(this, "提示", "导出成功", AntdUI.TType.Success);
        }

        private void openDirButton_Click(object sender, EventArgs e)
        {
            // Opens Host.Utils.CurrPath, not a folder for the current task.
            Host.Utils.OpenExportDirectory(Host.Utils.CurrPath);
        }

        private async void stopTaskButton_Click(object sender, EventArgs e)
        {
            // The first cached row is used only to find the task id.
            var childTask = _taskDetailViewList.FirstOrDefault();
            if (childTask == null)
            {
                MessageBox.Show("没有找到可操作的任务。");
                return;
            }

            // Flip the stored state: 0 becomes 1 and requests stop, while 1 becomes 0 and
            // requests wait.
            stopTaskButton.Tag = (int)stopTaskButton.Tag == 1 ? 0 : 1;
            // The new Tag value picks the status: 1 maps to stop and 0 maps to wait.
            TaskStatusEnum newStatus = (int)stopTaskButton.Tag == 1 ? TaskStatusEnum.stop : TaskStatusEnum.wait;

            try
            {
                var task = await _taskService.TaskFirstOrDefaultAsync(x => x.Id == childTask.TaskId);
                if (task != null)
                {
                    task.Status = (byte)newStatus;
                    _taskService.UpdateNoTracking(task);
                    // The text changes only when the task was found and updated without an
                    // exception.
                    stopTaskButton.Text = newStatus == TaskStatusEnum.stop ? "启动任务" : "暂停任务";
                }
                else
                {
                    MessageBox.Show("找不到指定的任务。");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("操作失败: " + ex.Message);
            }
        }

    }
}
