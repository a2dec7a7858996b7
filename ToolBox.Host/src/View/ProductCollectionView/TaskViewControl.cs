/*
 * Shows collection tasks in a paged AntdUI table that can be filtered by a creation-date range and
 * by task type. The constructor builds the designer controls, sets up the table columns and the
 * type dropdown, then starts a 5-second WinForms timer that reloads with whatever filter is
 * currently selected. GetTableData picks one of four query predicates for ITaskService, maps each
 * item_task to a TaskViewData row with derived counts, sorts newest first and cuts out the current
 * page using the page and pageSize fields that the pagination handler updates. Clicks on table
 * cells either delete a task or switch the main view to that task. The create button runs UserAuth
 * (login, nickname event, permission check) before it opens the batch form.
 */
using AntdUI;
using ToolBox.Common.Enums;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Services;
using ToolBox.Host.View.ProductCollectionView.Dto;
using ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using ToolBox.Host.View.Common;
using ToolBox.Host.View.UserInfo;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Models.Request;

namespace ToolBox.Host.View.ProductCollectionView
{
    /// <summary>
    /// 采集记录视图
    /// </summary>
    public partial class TaskViewControl : UserControl
    {
        public delegate void UpdateNickNameDelegate(string nickName);
        public event UpdateNickNameDelegate UpdateNickNameEvent;
        private System.Windows.Forms.Timer timer;
        private readonly ILogger<ProductCollectionControl> _logger;
        /// <summary>
        /// Holds every matched row before paging. GetTableData replaces it on each call, so changes
        /// made to it elsewhere last only until the next reload.
        /// </summary>
        private List<TaskViewData> _taskViewDataList = new List<TaskViewData>();
        private readonly IProductCollectionService _productCollecttionService;
        private readonly ITaskService _taskService;
        private readonly IUserInfoService  _userInfoService;
        private readonly ISoltefenAPIService _soltefenAPIService;
        /// <summary>
        /// Page numbers start at 1 and only pagination_ValueChanged changes them. For example, page
        /// 3 with size 20 skips 40 rows and shows rows 41 to 60.
        /// </summary>
        private int page = 1;
        private int pageSize = 20;

        /// <summary>
        /// 初始化任务视图控件
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="productCollectionService"></param>
        /// <param name="taskService"></param>
        public TaskViewControl(
            ILogger<ProductCollectionControl> logger,
            IProductCollectionService productCollectionService,
            ITaskService taskService,
             IUserInfoService userInfoService,
            ISoltefenAPIService soltefenAPIService)
        {
            _logger = logger;
            _productCollecttionService = productCollectionService;
            _taskService = taskService;

            // 初始化设计器生成的组件
            InitializeComponent();
            // 初始化自定义样式
            InitStyle();

            // InitStyle runs before this, so the dropdown already has a selected item by the time
            // the tick handler casts SelectedValue.
            InitTimer();

            // 初始化分页控件
            pagination.Current = page;
            // These repeat the designer values; the pagination's Total is set later by each
            // GetTableData call.
            pagination.PageSize = pageSize;
            pagination.ShowSizeChanger = true; 
            pagination.MaxPageTotal = 5;
            _userInfoService = userInfoService;
            _soltefenAPIService = soltefenAPIService;
        }

        private void InitTimer()
        {
            timer = new System.Windows.Forms.Timer();
            //轮询5秒刷新一次表格数据
            timer.Interval = 5000; // 设置间隔
            // A WinForms timer raises Tick on the UI thread, so the handler can read the filter
            // controls and update the table directly.
            timer.Tick += new EventHandler(OnTimedEvent); // 绑定事件
            timer.Enabled = true; // 默认启用
            timer.Start(); // 启动定时器
        }

        private void OnTimedEvent(object? source, EventArgs e)
        {
            // SelectedValue holds the boxed ExportTypeEnum stored by InitStyle. It is unboxed to
            // the enum and then converted to int. Each tick keeps the current page and page size.
            GetTableData(datePickerRange.Value, (int)(ExportTypeEnum)taskTypeSelect.SelectedValue);
        }

        /// <summary>
        /// 初始化视图样式和配置
        /// </summary>
        private void InitStyle()
        {
            this.Dock = DockStyle.Fill;
            title.Text = "任务采集列表";

            // The chained assignment gives the menu strip and its labels the same light grey.
            menuPanel.Back = title.BackColor = createTimeLabel.BackColor= taskTypeLabel.BackColor = backPictureBox.BackColor = Color.FromArgb(245, 245, 245);

            pagination.BackColor = table.BackColor = totalLabel.BackColor = Color.FromArgb(255, 255, 255);
            // 初始化表格，绑定事件处理方法
            table.CellClick += Table1_CellClick;
            table.CheckedChanged += CheckChanged; // 设置复选框选择改变事件
            table.EmptyHeader = true; // 设置表格为空表头
            table.BackColor = System.Drawing.Color.White; // 设置表格背景色为白色
            table.Gap = 6; // 设置单元格间隙
            table.ClipboardCopy = true; // 启用剪贴板复制功能
            table.CheckSize = 13; // 设置复选框大小
            // The last assignment wins, so the gap ends up as 11.
            table.Gap = 11; // 重复设置单元格间隙
            // 配置表格列：序号、创建时间、任务类型、总条数、成功条数、失败条数、待执行、操作
            ColumnCollection columns = new ColumnCollection();
            columns.Add(new Column("Sort", "序号"));
            columns.Add(new Column("CreateTime", "创建时间"));
            columns.Add(new Column("TaskTypeName", "任务类型"));
            columns.Add(new Column("TotalCount", "总条数"));
            columns.Add(new Column("SuccessCount", "成功条数"));
            columns.Add(new Column("FailCount", "失败条数"));
            columns.Add(new Column("WaitCount", "待执行"));
            columns.Add(new Column("View", "操作"));
            columns.Add(new Column("Delete", ""));
            columns.Add(new Column("TaskId", "") { Visible = false });

            table.Columns = columns; // 应用列配置
            //任务类型筛选下拉
            taskTypeSelect.SelectedValueChanged += TaskTypeSelectChange!;
            // Distinct drops enum names that share a numeric value, so each value gets one item.
            // The item text is the enum's description and the item value is the enum itself.
            foreach (var enumValue in Enum.GetValues(typeof(ExportTypeEnum)).Cast<ExportTypeEnum>().Distinct())
            {
                taskTypeSelect.Items.Add(new SelectItem(
                    EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), enumValue), enumValue));
            }
            taskTypeSelect.SelectedIndex = 0; // 默认选择第一个选项
        }

        /// <summary>
        /// 获取表格数据
        /// </summary>
        /// <param name="dateTimes">创建时间范围</param>
        /// <param name="taskType">任务类型，0为全部</param>
        public async void GetTableData(DateTime[]? dateTimes = null, int taskType = 0)
        {
            // A fresh list is created so that repeated timer ticks do not pile up duplicate rows.
            _taskViewDataList = new List<TaskViewData>(); // 初始化任务视图数据列表

            List<item_task> list = new List<item_task>();
            // The range runs from the start date to the end of the end date's day, and index 1 is
            // read, so a date range must hold two values. A taskType of 0 means every type.
            if (dateTimes != null && dateTimes.Count() > 0 && taskType != 0)
            {
                list = await _taskService.GetTaskList(x => x.CreateTime > dateTimes[0] && x.CreateTime < dateTimes[1].AddDays(1) && x.Type == taskType);
            }
            else if (dateTimes != null && dateTimes.Count() >0)
            {
                list = await _taskService.GetTaskList(x => x.CreateTime > dateTimes[0] && x.CreateTime<dateTimes[1].AddDays(1));
            }
            else if(taskType !=0)
            {
                list = await _taskService.GetTaskList(x =>x.Type == taskType);
            }
            else
            {
                // Id > 0 works as a match-all predicate when neither filter is set.
                list = await _taskService.GetTaskList(x => x.Id > 0);
            }
            // With no tasks, nothing is mapped and the table is bound to an empty page.
            if (list != null && list.Any())
            {
                foreach (var data in list)
                {
                    // SuccessCount is FinishCount minus FailCount and WaitCount the children not
                    // finished yet; for example, 50 total, 40 finished and 3 failed shows 37 and 10.
                    _taskViewDataList.Add(new TaskViewData()
                    {
                        CreateTime = data.CreateTime.ToString(),
                        TaskTypeName = EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), (ExportTypeEnum)data.Type),
                        TotalCount = data.TotalCount,
                        FailCount = data.FailCount,
                        SuccessCount = data.FinishCount - data.FailCount,
                        WaitCount = data.TotalCount - data.FinishCount,
                        TaskId = data.Id
                    });
                }
            }
            // The total counts every matched row, not just the rows on the current page.
            pagination.Total = _taskViewDataList.Count(); // 更新分页总数
            totalLabel.Text = $"共{list.Count()}项"; // 更新分页总数显示
            //分页数据
            var finalDatas =
    _taskViewDataList.OrderByDescending(x => Convert.ToDateTime(x.CreateTime)).Skip((page - 1) * pageSize).Take(pageSize).ToList();
            // The row number restarts on every page. Page 2 therefore shows 1 to 20, not 21 to 40.
            int rowNumber=0;
            foreach (var item in finalDatas)
            {
                rowNumber++;
                item.Sort = rowNumber;
            }
            table.DataSource = finalDatas;

        }


        /// <summary>
        /// 任务类型选择发生变化处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskTypeSelectChange(object sender, AntdUI.ObjectNEventArgs e)
        {
            // e.Value carries the boxed ExportTypeEnum that InitStyle put into each item.
            if (((ExportTypeEnum)e.Value) != ExportTypeEnum.all)
            {
                // Choosing ExportTypeEnum.all does not reload here. Any other type reloads with
                // the date filter dropped.
                GetTableData(null, (int)((ExportTypeEnum)e.Value));
                // The return sits inside the branch; nothing runs after it either way.
                return;
            }
        }

        /// <summary>
        /// 返回按钮点击事件，切换到商品视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backPictureBox_Click(object sender, EventArgs e)
        {
            // The main view is resolved from the application's service provider. It is asked to
            // switch views, with no task id passed.
            var mainView = Program.ServiceProvider.GetRequiredService<ProductMainViewControl>();
            mainView.SwitchView(1, null);
        }

        /// <summary>
        /// 复选框选择状态发生变化的回调方法
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void CheckChanged(object sender, TableCheckEventArgs e)
        {
        }

        /// <summary>
        /// 表格单元格点击事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Table1_CellClick(object sender, TableClickEventArgs e)
        {
            //删除操作
            if (e.ColumnIndex == 8)
            {
                var taskViewData = e.Record as TaskViewData;
                if (taskViewData != null)
                {
                    // This removes the row from the in-memory list. The database record is then
                    // looked up by TaskId and deleted only if it is found.
                    this._taskViewDataList.Remove(taskViewData);
                    var task = await _taskService.TaskFirstOrDefaultAsync(x => x.Id == taskViewData.TaskId);
                    if (task != null)
                    {
                        _taskService.DeleteTask(task);
                    }
                    // The call uses the default arguments, so the reload drops the date and type
                    // filters even though the controls still show them.
                    GetTableData();
                    AntdUIMessageBox.MessageShow(this,"删除成功",TType.Success);
                }
                return;
            }
            //查看
            if (e.ColumnIndex == 7)
            {
                var taskViewData = e.Record as TaskViewData;
                if (taskViewData != null)
                {
                    var mainView = Program.ServiceProvider.GetRequiredService<ProductMainViewControl>();
                    // The clicked row's TaskId is passed along so the target view can open that
                    // task.
                    mainView.SwitchView(3, taskViewData.TaskId);
                    return;
                }
            }
        }

        /// <summary>
        /// 日期范围选择器发生变化处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void datePickerRange_ValueChanged(object sender, DateTimesEventArgs e)
        {
            var time = e.Value;
            // A null or empty range leaves the table as it is. Otherwise the reload passes type 0,
            // so the type dropdown is ignored for this query.
            if (time != null && time.Count() > 0)
            {
                GetTableData(time, 0);
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void queryButton_Click(object sender, EventArgs e)
        {
            // GetTableData is async void, so only exceptions raised before its first await reach
            // this catch.
            try
            {
                var timeArray = datePickerRange.Value;
                // The boxed enum is unboxed straight to int, which works because the enum's
                // underlying type is int.
                int taskType = (int)taskTypeSelect.SelectedValue;
                this.GetTableData(timeArray, taskType);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"查询任务table出错");
            }
        }

        /// <summary>
        /// 分页数据更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pagination_ValueChanged(object sender, PagePageEventArgs e)
        {
            var time = datePickerRange.Value;
            int taskType = (int)taskTypeSelect.SelectedValue;
            // The new page and size are stored in the fields, so later timer ticks and queries
            // stay on this page.
            this.page = e.Current;
            this.pageSize = e.PageSize;
            GetTableData(time,taskType);
        }

        /// <summary>
        /// 点击新建任务按钮，打开批量采集窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void createtaskbutton_Click(object sender, EventArgs e)
        {
            // UserAuth casts sender to AntdUI.Button, so this handler has to be attached to such a
            // button.
            if (!await UserAuth(sender))
                return;
            var batchForm = Program.ServiceProvider.GetRequiredService<BatchCollectionForm>();
            batchForm.ShowDialog();
            // After the dialog closes, the list reloads with no filters so the new task shows up.
            GetTableData();
        }

        internal async Task<bool> UserAuth(object sender)
        {

            // The button text becomes part of the permission request's FunName, for example
            // "商品采集/新建任务".
            var btnStr = ((AntdUI.Button)sender).Text;
            //登录检查
            string authToken = await _soltefenAPIService.GetAuthToken();
            // With no token, the login dialog opens. If the user cancels it, the token stays empty
            // and the check below shows the warning.
            if (string.IsNullOrEmpty(authToken))
            {
                var taskForm = Program.ServiceProvider.GetRequiredService<UserLoginForm>();
                var dialogResult = taskForm.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    authToken = await _soltefenAPIService.GetAuthToken();
                    // Login reported OK but still no token: this returns false without a message.
                    if (string.IsNullOrEmpty(authToken))
                    {
                        return false;
                    }
                }
            }
            if (string.IsNullOrEmpty(authToken))
            {
                AntdUIMessageBox.ModalShow(this, "提示", "请登录之后再进行操作！", TType.Warn);
                return false;
            }
            // The nickname is sent to subscribers after the token check and before the permission
            // check.
            GetUserInfoResponse userInfo = await _userInfoService.GetUserInfoAsync();
            if (userInfo != null)
            {
                UpdateNickNameEvent.Invoke(userInfo.NickName);
            }

            //权限判断
            //若成功，可进入后面的业务代码
            UserOperationRecordRequest request = new UserOperationRecordRequest()
            {
                SaleProductType = 1,
                FunName = "商品采集/" + btnStr
            };
            ToolBox.Domain.Result<int> result = await _userInfoService.GetPermission(request);
            // A null permission result is treated like being logged out.
            if (result == null)
            {
                AntdUIMessageBox.ModalShow(this, "提示", "请登录之后再进行操作！", TType.Warn);
                return false;
            }
            // A failed result shows the server's ErrorMessage as an error dialog and blocks the
            // action.
            if (result != null && !result.Success)
            {
                //提示不成功的信息
                AntdUIMessageBox.ModalShow(this, "提示", result.ErrorMessage, TType.Error);
                return false;
            }


            // Reached only when a token exists and the permission call succeeded.
            return true;
        }
    }
}
