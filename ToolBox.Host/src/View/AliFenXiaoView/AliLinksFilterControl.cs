/*
 * Lets a user paste or import 1688 offer links into a table, then fetches each product through the
 * API service on up to ten worker threads, checks it against the filter settings in the left
 * panel, and writes the result back into the row it came from. The rows, the link list and the
 * progress counters are shared between the UI thread and the workers. Workers dequeue from one
 * queue, and row updates and progress redraws are posted back to the UI thread with BeginInvoke.
 * Each product the API returns is also stored as a child of a task record, so an unfinished run
 * can be offered for resumption when the control is built. Filter settings are saved to a local
 * XML file on each start and loaded again in the constructor, and the start and export buttons
 * both pass a login and permission check first.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using AntdUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;

using ToolBox.Host.Dtos.AliFenXiao;
using ToolBox.Host.View.Common;
using ToolBox.Host.View.UserInfo;

namespace ToolBox.Host.View.AliFenXiaoView
{
    public partial class AliLinksFilterControl : UserControl
    {
        /// <summary>
        /// Source links shown in the table. A paste, a file import or a resumed task replaces the
        /// whole list, and InitProgressBar takes totalCount from its length.
        /// </summary>
        private List<string> links;
        /// <summary>
        /// Passed to the filter word dialogs, the unfinished-task lookups and new task records.
        /// </summary>
        private int userId;

        /// <summary>
        /// Set by the stop button and cleared on each start. Each worker checks it between items.
        /// </summary>
        private bool isStop = false;
        // 0 waitting 1 running 2 success
        private int curState = 0;
        /// <summary>
        /// Number of links in the current list. SetProgressInfo treats the run as complete once
        /// successCount reaches this number.
        /// </summary>
        private int totalCount = 0;
        /// <summary>
        /// successCount is the executed count (已执行) and failCount the filtered count (已过滤).
        /// InitProgressBar resets both. The workers and the UI thread both count, so each
        /// increment is atomic.
        /// </summary>
        private int successCount = 0;
        private int failCount;
        /// <summary>
        /// Id of the task record that stored results attach to. A value of 0 means there is none
        /// yet, so the next start inserts one. Resuming sets it from the stored task, and
        /// ClearTaskData resets it to 0.
        /// </summary>
        private int _taskId = 0;
        /// <summary>
        /// The task record itself. SetProgressInfo uses it to mark the task finished (Status 1)
        /// once every row has been executed.
        /// </summary>
        private aliproduct_task productTask;

        /// <summary>
        /// Work queue drained by the worker threads. startBtn_Click replaces it on every start, and
        /// ConcurrentQueue lets several threads take items without two of them getting the same
        /// row.
        /// </summary>
        private ConcurrentQueue<AliFilterDto> queue = new ConcurrentQueue<AliFilterDto>();

        // 缓存数据
        private List<string> filterTitleList;
        /// <summary>
        /// Word lists for the brand, item-number and category checks in GetFilterData, alongside
        /// the title list. A background task started by the constructor loads them, and each
        /// settings dialog reloads its list after it closes. A null or empty list turns its check
        /// off.
        /// </summary>
        private List<string> filterBrandList;
        private List<string> filterCargonumList;
        private List<string> filterCategoryList;

        private ILogger<AliLinksFilterControl> logger;
        private IAliproductTaskService _aliproductTaskService;
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly IUserInfoService _userInfoService;
        /// <summary>
        /// The steps run in this order: designer layout, table columns, a background load of the
        /// four filter lists, the saved settings, and finally the offer to resume an unfinished
        /// task. Because the lists load on another task, a start soon after construction can find
        /// some of them still null, and then those checks are skipped.
        /// </summary>
        public AliLinksFilterControl(ILogger<AliLinksFilterControl> _logger, IAliproductTaskService aliproductTaskService, ISoltefenAPIService soltefenAPIService, IUserInfoService userInfoService)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            logger = _logger;
            _aliproductTaskService = aliproductTaskService;
            _soltefenAPIService = soltefenAPIService;
            _userInfoService = userInfoService;
            BindDataTableHeader();

            Task.Factory.StartNew(() =>
            {
                GetFilterListData(0);
            });

            InitSettingData();
            InitData();
        }

        #region 表格数据初始化


        /// <summary>
        /// The first argument of each Column is the AliFilterDto property it displays, so renaming
        /// a DTO property means changing the key here too. Column index 1, the link column, is the
        /// one datatable_CellClick opens.
        /// </summary>
        private void BindDataTableHeader()
        {
            datatable.EmptyHeader = true;
            datatable.BackColor = Color.White;
            datatable.Gap = 6;
            datatable.ClipboardCopy = true;
            datatable.CheckSize = 13;
            datatable.Columns.Add(new Column("id", "序号"));
            datatable.Columns.Add(new Column("url", "商品链接"));
            datatable.Columns.Add(new Column("sellerLoginId", "旺旺号"));
            datatable.Columns.Add(new Column("title", "标题"));
            datatable.Columns.Add(new Column("price", "价格"));
            datatable.Columns.Add(new Column("num", "库存"));
            datatable.Columns.Add(new Column("postageFee", "运费"));
            datatable.Columns.Add(new Column("brand", "品牌"));
            datatable.Columns.Add(new Column("cargonumber", "货号"));
            datatable.Columns.Add(new Column("isOnePsale", "一件代发"));
            datatable.Columns.Add(new Column("deliveryTime", "发货时间"));
            datatable.Columns.Add(new Column("qtwlybt", "七天无理由退换"));
            datatable.Columns.Add(new Column("categoryName", "类目"));
            datatable.Columns.Add(new Column("minOrderQuantity", "起批量"));
            datatable.Columns.Add(new Column("statusName", "执行结果"));

        }

        #endregion

        #region 按钮事件

        #region 标题
        /// <summary>
        /// Title blacklist button. It opens the word dialog for the title type modally and re-reads
        /// the list after the dialog closes, so any edits apply to the next product that is
        /// checked.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SetFitlerWordForm titleWord = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
            if (titleWord != null)
            {
                titleWord.Init(userId, (int)AliFilterEnum.Title, 0);
                titleWord.ShowDialog();
                filterTitleList = titleWord.GetWordList();
            }
        }
        #endregion

        #region 链接解析按钮
        /// <summary>
        /// Reads links from the clipboard, one per line or separated by commas. Each entry that
        /// MatchLinkUrl recognises is replaced by the link it extracts, and other entries stay as
        /// typed.
        /// </summary>
        private void parseBtn_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                string url = Clipboard.GetText();
                if (!string.IsNullOrWhiteSpace(url))
                {
                    // Single quotes are stripped and newlines turned into commas before splitting,
                    // so 'x' on one line and Y,Z on the next give the three entries x, Y and Z.
                    // Empty pieces from blank lines or trailing commas also become entries.
                    string[] urls = url.Replace("'","").Replace("\n", ",").Split(',');
                    if (urls != null && urls.Count() > 0)
                    {
                        links = urls.ToList();
                        for (int i = 0; i < links.Count; i++)
                        {
                            // 提取出来真实链接
                            MatchLinkUrl.LinkDto? matchLink = MatchLinkUrl.GetLink(DataConvert.ToString(links[i]));
                            if (matchLink != null && !string.IsNullOrWhiteSpace(matchLink.url))
                            {
                                links[i] = matchLink.url;
                            }
                        }
                    }

                    // The counters and total are reset to the new list before the table is
                    // rebound. ClearTaskData then drops any unfinished task, so the next start
                    // creates a fresh record.
                    InitProgressBar(0);
                    ImportBindDataGridData();

                    AntdUI.Message.success(FindForm(), "粘贴成功", Font);
                    ClearTaskData();
                }
            }
            else
            {
                // Reached only when the clipboard holds no text at all. Whitespace-only text does
                // nothing and shows no message.
                AntdUI.Message.warn(FindForm(), "粘贴板内容为空，请复制选中链接或旺旺号", Font);
            }

        }

        private void InputBtn_Click(object sender, EventArgs e)
        {
            OpenImportDialog();
        }
        #endregion

        #region 状态更新
        private void lbl_state_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Zeroes the bar and both counters, sets the state code and redraws. totalCount is taken
        /// from links only when a list exists; otherwise the previous total is kept. With no links
        /// and a total of 0, SetProgressInfo sees 0 &gt;= 0 and switches straight to the completed
        /// state.
        /// </summary>
        private void InitProgressBar(int state)
        {
            progressBar.Value = 0;
            if (links != null)
            {
                totalCount = links.Count;
            }

            successCount = 0;
            failCount = 0;
            curState = state;
            SetProgressInfo();


        }

        /// <summary>
        /// Writes labels, the start button and the bar, so it must run on the UI thread; workers
        /// reach it through SetCurProgressInfo. The completed check overrides whatever state was
        /// set. Once successCount reaches totalCount, the label reads done, start is re-enabled and
        /// an existing task record is marked finished. Every later call in that state updates the
        /// record again.
        /// </summary>
        private void SetProgressInfo()
        {
            lbl_totalcount.Text = DataConvert.ToString(totalCount);
            lbl_loadedcount.Text = DataConvert.ToString(successCount);
            lbl_filtercount.Text = DataConvert.ToString(failCount);
            if (successCount >= totalCount) curState = 2;
            string state = "";
            switch (curState)
            {
                case 0: state = "等待执行"; break;
                case 1: state = "正在执行中"; break;
                case 2:
                    {
                        state = "执行完成";
                        startBtn.Enabled = true;
                        if (_taskId > 0 && productTask != null)
                        {
                            productTask.Status = 1;
                            productTask.Modifytime = DateTime.Now;
                            _aliproductTaskService.UpdateProductTask(productTask);
                        }

                        break;
                    }
            }
            lbl_state.Text = state;

            // The bar takes a fraction from 0 to 1, so the percentage is rounded to one decimal
            // and divided by 100. For 7 of 30, 23.333 rounds to 23.3 and is shown as 0.233. The
            // cap below holds the value at 1 if more rows are counted than were loaded.
            decimal prsent = totalCount > 0 ? Math.Round(((decimal)successCount / totalCount * 100), 1) / 100 : 0; //百分比
            if (successCount > totalCount)
            {
                prsent = 1;
            }

            progressBar.Value = (float)prsent;
        }
        #endregion

        #endregion

        #region 转载表格数据

        /// <summary>
        /// 导入链接信息到DataGridView中
        /// </summary>
        private void ImportBindDataGridData()
        {

            // Wraps each link in a row numbered from 1, with status 0 and the waiting name 等待解析.
            // startBtn_Click queues rows by that exact name, so the two must stay in step. With no
            // links the table is bound to null, which start treats as empty.
            try
            {
                List<AliFilterDto> rows = null;
                if (links != null && links.Count > 0)
                {
                    rows = links.Select(m => new AliFilterDto()
                    {
                        url = m,
                        status = 0,
                        statusName = "等待解析"
                    }).ToList();
                    for (int i = 0; i < rows.Count; i++)
                    {
                        rows[i].id = i + 1;

                    }
                }

                datatable.DataSource = rows;

            }
            catch (Exception ex)
            {
                logger.LogError("导入链接或旺旺号初始化出错:" + ex.Message, ex);
            }
        }


        /// <summary>
        /// 清理过滤任务表
        /// </summary>
        private void ClearTaskData()
        {
            // The unfinished-task lookup and the _taskId reset run on the caller's thread; only
            // the deletes run in the background, so the UI does not wait for them. The stored rows
            // are deleted by passing the filter data type value to DeleteProductList.
            try
            {
                _taskId = 0;
                var task = _aliproductTaskService.GetNotFinishTask(userId, DataType.aliFilter.GetHashCode());
                Task.Factory.StartNew(() =>
                {
                    if (task != null && task.Id > 0)
                    {
                        _aliproductTaskService.DeleteTask(task);
                        _aliproductTaskService.DeleteProductList((int)DataType.aliFilter);
                    }
                });

            }
            catch (Exception ex)
            {

                logger.LogError("清理上次过滤任务数据出错:" + ex.Message, ex);
            }
        }
        #endregion


        #region 导入数据
        /// <summary>
        /// 导入链接
        /// </summary>
        public void OpenImportDialog()
        {
            // Loads the chosen file through EPPlusHelper.LoadExcel and rebuilds links from a
            // single column. Unlike a paste, cell text is taken without MatchLinkUrl, and keys are
            // extracted later in GetProduct. A file that yields no rows leaves the current list
            // and table untouched.
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = "c:\\";//注意这里写路径时要用c:\\而不是c:\
                ofd.Filter = "(excel、txt文件)|*.xls;*.xlsx;*.csv;*.txt;";
                ofd.RestoreDirectory = true;
                ofd.FilterIndex = 1;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    var dt = EPPlusHelper.LoadExcel(ofd.FileName);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        links = new List<string>();
                        int linkColumn = 0;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Header detection looks only at the first row, and only when it has
                            // more than one column. If a cell there contains 链接 or a 1688 offer
                            // URL, that column is used for every row, and the first row itself is
                            // skipped as a header unless that cell is an offer link. Otherwise
                            // column 0 is read from the first row on.
                            if (dt.Rows[i].ItemArray.Length > 1 && i == 0)
                            {
                                int linkIndex = GetLinkIndex(dt.Rows[i].ItemArray);
                                if (linkIndex > -1)
                                {
                                    linkColumn = linkIndex;
                                    if (!DataConvert.ToString(dt.Rows[i].ItemArray[linkColumn]).Contains("detail.1688.com/offer/"))
                                    {
                                        continue;
                                    }
                                }

                            }
                            // Empty cells come through as empty strings and still become rows.
                            links.Add(dt.Rows[i].ItemArray[linkColumn].ToString());
                        }

                        InitProgressBar(0);
                        ImportBindDataGridData();
                        AntdUI.Message.success(FindForm(), $"已导入{links.Count}条商品链接", Font);
                        ClearTaskData();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError("导入链接出错:" + ex.Message, ex);
                MessageBox.Show("导入链接出错:" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the index of the last cell whose text contains 链接 or an offer path, or -1 when
        /// there is none or cells is null. The loop does not stop at the first hit. With 商品链接 in
        /// column 0 and 备注链接 in column 2, it returns 2.
        /// </summary>
        private int GetLinkIndex(object[] cells)
        {
            int linkIndex = -1;
            if (cells != null)
            {
                // 搜索是否包含链接字段
                int column = 0;
                foreach (var item in cells)
                {
                    if (item != null)
                    {
                        if (DataConvert.ToString(item).Contains("链接") || DataConvert.ToString(item).Contains("detail.1688.com/offer/"))
                        {
                            linkIndex = column;
                        }
                    }
                    column++;
                }
            }
            return linkIndex;
        }

        #endregion

        #region 采集排序设置 / 采集参数设置
        private void txt_minBatchNum_Move(object sender, EventArgs e)
        {

        }

        private void txt_minBatchNum_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the minimum-order field at 1 or more: a value that converts below 1, such as 0 or
        /// -3, is replaced by 1. Setting Text fires this handler again, but 1 passes the check, so
        /// it stops there. A blank field is left alone and turns the minimum-order check off.
        /// </summary>
        private void txt_minBatchNum_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txt_minBatchNum.Text))
            {
                if (DataConvert.ToInt(txt_minBatchNum.Text) < 1)
                {
                    txt_minBatchNum.Text = "1";
                }
            }
        }

        /// <summary>
        /// 设置过滤词，
        /// </summary>
        /// <param name="type">0.全部 1.标题 2.品牌 3.货号 4.类目 </param>
        private void GetFilterListData(int type = 0)
        {

            // Resolves each dialog from the service provider without showing it, only to read its
            // stored list. Type 0 loads all four lists, and types 1 to 4 load just one. An error
            // is logged, and any lists not yet reached keep their previous value.
            try
            {
                if (type == 0 || type == 1)
                {
                    SetFitlerWordForm titleWord = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
                    if (titleWord != null)
                    {
                        titleWord.Init(userId, (int)AliFilterEnum.Title, 0);
                        filterTitleList = titleWord.GetWordList();
                    }
                }

                if (type == 0 || type == 2)
                {
                    SetFitlerWordForm brandWord = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
                    if (brandWord != null)
                    {
                        brandWord.Init(userId, (int)AliFilterEnum.Brand, 0);
                        filterBrandList = brandWord.GetWordList();
                    }
                }

                if (type == 0 || type == 3)
                {
                    SetFitlerWordForm cargoWord = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
                    if (cargoWord != null)
                    {
                        cargoWord.Init(userId, (int)AliFilterEnum.CargoNumber, 0);
                        filterCargonumList = cargoWord.GetWordList();
                    }
                }

                if (type == 0 || type == 4)
                {
                    // The category list comes from the sort settings form, not the word form.
                    // GetFilterData compares its entries with the product's categoryId.
                    SortSettingForm sortSetting = Program.ServiceProvider.GetRequiredService<SortSettingForm>();
                    filterCategoryList = sortSetting.GetSortList();
                }


            }
            catch (Exception ex)
            {
                logger.LogError("获取过滤词内容出错:" + ex.Message);
            }

        }

        #region 品牌
        /// <summary>
        /// Brand blacklist button. Like the title button, it edits the list modally and re-reads it
        /// when the dialog closes.
        /// </summary>
        private void btn_brand_Click(object sender, EventArgs e)
        {
            SetFitlerWordForm brandWord = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
            if (brandWord != null)
            {
                brandWord.Init(userId, (int)AliFilterEnum.Brand, 0);
                brandWord.ShowDialog();
                filterBrandList = brandWord.GetWordList();
            }
        }
        #endregion

        #region 货号

        /// <summary>
        /// Item-number blacklist button. It shows the dialog for the cargo-number type and re-reads
        /// that list afterwards.
        /// </summary>
        private void btn_cargonum_Click(object sender, EventArgs e)
        {
            SetFitlerWordForm cargoWord = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
            if (cargoWord != null)
            {
                cargoWord.Init(userId, (int)AliFilterEnum.CargoNumber, 0);
                cargoWord.ShowDialog();
                filterCargonumList = cargoWord.GetWordList();
            }
        }
        #endregion

        #region 采集排序设置

        /// <summary>
        /// 采集排序设置
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Category blacklist button. The sort settings dialog supplies the category ids used
            // by the category check.
            SortSettingForm sortSetting = Program.ServiceProvider.GetRequiredService<SortSettingForm>();
            if (sortSetting != null)
            {
                sortSetting.ShowDialog();
                filterCategoryList = sortSetting.GetSortList();
            }
        }

        #endregion
        #endregion

        #region 采集执行
        /// <summary>
        /// 开始解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void startBtn_Click(object sender, EventArgs e)
        {
            // Stops unless login and permission both pass. The button's text becomes part of the
            // function name that is recorded.
            if (!await UserAuth(sender)) { return; }
            // A null DataSource means nothing has been pasted, imported or restored.
            if (datatable.DataSource == null)
            {
                AntdUI.Message.warn(FindForm(), "链接不能为空", Font);
                return;
            }

            isStop = false;
            startBtn.Enabled = false;
            // Counters are zeroed here and recomputed from the rows further down, once the queue
            // has been built.
            InitProgressBar(1);
            // A task record is inserted only on the first start after a paste, import or clear. A
            // restart after a stop keeps the same record, so all stored results share one task id.
            if (_taskId == 0)
            {
                aliproduct_task aliProductTask = new aliproduct_task();
                aliProductTask.TaskType = (int)DataType.aliFilter;
                aliProductTask.Createtime = DateTime.Now;
                aliProductTask.Modifytime = DateTime.Now;
                aliProductTask.Status = 0;
                aliProductTask.UserId = userId;
                aliProductTask.Data = "";
                aliProductTask = _aliproductTaskService.InsertProductTask(aliProductTask);
                _taskId = aliProductTask.Id;
                productTask = aliProductTask;
            }

            // The worker count defaults to 5 and is capped at 10. A value of 0, or text that does
            // not convert to a positive number, gives 5, and 15 gives 10.
            int tasknum = DataConvert.ToInt(txt_tasknum.Text);
            if (tasknum <= 0) tasknum = 5;
            if (tasknum > 10) tasknum = 10;

            // These are the fields InitSettingData reads back, so the two lists of assignments
            // must change together. Blank text fields are simply not assigned on the object.
            FilterSetting filterSetting = new FilterSetting();
            filterSetting.tasknum = tasknum;

            if (!string.IsNullOrWhiteSpace(txt_deliveryTime.Text))
            {
                filterSetting.sendtime = txt_deliveryTime.Text;
            }
            if (!string.IsNullOrWhiteSpace(txt_postFee.Text))
            {
                filterSetting.postfee = txt_postFee.Text;
            }
            if (!string.IsNullOrWhiteSpace(txt_minBatchNum.Text))
            {
                filterSetting.batchnum = txt_minBatchNum.Text;
            }
            if (!string.IsNullOrWhiteSpace(minprice_input.Text))
            {
                filterSetting.priceMin = minprice_input.Text;
            }
            if (!string.IsNullOrWhiteSpace(maxprice_input.Text))
            {
                filterSetting.priceMax = maxprice_input.Text;
            }
            if (!string.IsNullOrWhiteSpace(minsale_input.Text))
            {
                filterSetting.saleNumMin = minsale_input.Text;
            }
            if (!string.IsNullOrWhiteSpace(maxsale_input.Text))
            {
                filterSetting.saleNumax = maxsale_input.Text;
            }
            if (!string.IsNullOrWhiteSpace(minnum_input.Text))
            {
                filterSetting.minNum = minnum_input.Text;
            }
            if (!string.IsNullOrWhiteSpace(maxnum_input.Text))
            {
                filterSetting.maxNum = maxnum_input.Text;
            }
            filterSetting.filtertitle = chk_filtertitle.Checked;
            filterSetting.filterbrand = chk_filterbrand.Checked;
            filterSetting.filtercargonumber = chk_filtercargonumber.Checked;
            filterSetting.filtercategory = chk_filtercategory.Checked;
            filterSetting.filterisonepase = chk_filterisonepase.Checked;
            filterSetting.filtersevenday = chk_filtersevenday.Checked;

            // 保存链接过滤分析设置参数
            LocalSettingHelper<FilterSetting>.SaveSettingData("aliLinkFilterSetting.xml", filterSetting);

            if (datatable.DataSource != null)
            {
                List<AliFilterDto> products = (List<AliFilterDto>)datatable.DataSource;
                if (products != null && products.Count > 0)
                {
                    // The queue holds the same AliFilterDto objects the table is bound to, so
                    // UpdateRowItem writes results straight into the visible rows. Only the rows
                    // still waiting are queued: those finished or filtered before a stop, or
                    // restored with a task, are stored already and count as executed.
                    queue = new ConcurrentQueue<AliFilterDto>(products.Where(e => e.statusName == "等待解析"));
                    // Example: with 50 rows of which 20 are already done, 30 are queued, so
                    // successCount starts at 20 and the bar resumes at 40 percent.
                    successCount = products.Count - queue.Count;
                    // Rows already marked filtered or unavailable (status 1) are counted again
                    // into the filtered total. Waiting rows carry status 0.
                    failCount = products.Count(e => e.status == 1);
                    SetProgressInfo();
                    // Each thread runs ReadData. Background threads do not keep the process alive
                    // when the application closes.
                    for (int i = 0; i < tasknum; i++)
                    {
                        Thread th = new Thread(ReadData) { IsBackground = true };
                        th.Start();

                    }
                }
            }

        }

        /// <summary>
        /// 读取待过滤数据
        /// </summary>
        private async void ReadData()
        {
            // ReadData is async void on a plain thread. The thread returns at its first awaited
            // fetch, and the loop continues on thread-pool threads. Each loop still handles one
            // item at a time, so the worker count bounds how many fetches run at once. Exceptions
            // from a fetch are caught inside GetProduct.
            try
            {
                AliFilterDto item = null;
                // Items are enqueued only before the threads start, so an empty queue means this
                // worker is finished.
                while (queue.TryDequeue(out item))
                {
                    // The item just dequeued is dropped without being fetched. Its row still reads
                    // 等待解析, so the next start queues it again. Fetches already under way in other
                    // workers still finish.
                    if (isStop) break;
                    if (item != null)
                    {
                        await GetProduct(item);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.LogError("读取待过滤数据出错:" + ex.Message, ex);
            }


        }



        /// <summary>
        /// Fetches one product by the key MatchLinkUrl extracts from the row's link, runs the
        /// filters and posts the row update to the UI thread. Every path that reaches
        /// SetCurProgressInfo adds one to successCount, either directly or inside UpdateRowItem, so
        /// the run completes once every queued row has been handled. An exception thrown before the
        /// update is posted skips both counters.
        /// </summary>
        public async Task GetProduct(AliFilterDto item)
        {
            try
            {
                MatchLinkUrl.LinkDto? matchLink = MatchLinkUrl.GetLink(DataConvert.ToString(item.url));
                if (matchLink != null && !string.IsNullOrWhiteSpace(matchLink.onlinekey))
                {
                    var resultAli = await _soltefenAPIService.GetGoods((int)SysAppType.Ali, matchLink.onlinekey);
                    if (resultAli != null)
                    {
                        GetTaoBaoGoodsDto? goodsItem = GetFilterData(resultAli);

                        if (datatable.InvokeRequired)
                        {
                            // BeginInvoke queues UpdateRowItem on the UI thread without waiting.
                            // SetCurProgressInfo is queued later on the same thread, so the row
                            // and successCount are updated before the progress redraw.
                            BeginInvoke(new BindTableDataCall(UpdateRowItem), item, goodsItem);
                        }
                        else
                        {
                            UpdateRowItem(item, goodsItem);
                        }
                        // Filtered products add to failCount here on the worker, while
                        // successCount is added on the UI thread. Both use Interlocked because
                        // several threads increment them.
                        if (goodsItem != null && goodsItem.filterState == 1)
                        {
                            Interlocked.Increment(ref failCount);
                        }
                    }
                    else
                    {
                        // A null API result is shown as deleted or taken off sale and counted as
                        // filtered.
                        if (datatable.InvokeRequired)
                        {
                            BeginInvoke(new BindTableDataCall(UpdateRowItem), item, null);
                        }
                        else
                        {
                            UpdateRowItem(item, null);
                        }
                        Interlocked.Increment(ref failCount);
                    }

                }
                else
                {
                    // With no product key in the link, the row counts as both executed and
                    // filtered, but its cells are not updated, so it keeps its waiting status.
                    Interlocked.Increment(ref failCount);
                    Interlocked.Increment(ref successCount);
                }

                SetCurProgressInfo();
            }
            catch (Exception ex)
            {
                logger.LogError("获取1688商品出错:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新界面表格列表
        /// </summary>
        /// <param name="item"></param>
        public void UpdateRowItem(AliFilterDto item, GetTaoBaoGoodsDto aliItem)
        {
            // Runs on the UI thread when called through BeginInvoke. The executed count goes up
            // first on every call, including the null-result case. The fields copied below are the
            // ones the table columns and the export read.
            Interlocked.Increment(ref successCount);
            if (item != null && aliItem != null)
            {
                item.sellerLoginId = aliItem.SellerLoginId;
                item.title = aliItem.title;
                item.price = DataConvert.ToDouble(aliItem.price);
                item.saleCount = aliItem.saleCount;
                item.num = DataConvert.ToInt(aliItem.num);
                item.postageFee = aliItem.PostageFee.ToString();
                if (aliItem.attributes != null)
                {
                    // Takes the first attribute whose key contains 品牌. With no match,
                    // FirstOrDefault gives a default pair whose Value is null, and the blank check
                    // below skips it.
                    string brand = aliItem.attributes.Where(e => e.Key.IndexOf("品牌") > -1).FirstOrDefault().Value;
                    if (!string.IsNullOrWhiteSpace(brand))
                    {
                        item.brand = brand;
                    }

                    // Same lookup for the item number: the first key containing 货号 wins.
                    string cargonumber = aliItem.attributes.Where(e => e.Key.IndexOf("货号") > -1).FirstOrDefault().Value;
                    if (!string.IsNullOrWhiteSpace(cargonumber))
                    {
                        item.cargonumber = cargonumber;
                    }
                }

                item.isOnePsale = aliItem.isOnePsale ? "是" : "否";
                item.deliveryTime = aliItem.deliveryTime.ToString();
                item.qtwlybt = aliItem.qtwlybt ? "是" : "否";
                item.categoryName = aliItem.categoryName;

                if (aliItem.aliSaleInfo != null)
                {
                    // aliSaleInfo holds JSON, and only minOrderQuantity is copied from it.
                    var saleInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleInfo>(aliItem.aliSaleInfo);
                    if (saleInfo != null)
                    {
                        item.minOrderQuantity = saleInfo.minOrderQuantity;
                    }
                }
                // status mirrors filterState (0 passed, 1 filtered). startBtn_Click counts rows
                // with status 1 as already filtered when a run continues.
                item.status = aliItem.filterState;
                if (aliItem.filterState == 0)
                {
                    item.statusName = "√-符合条件";
                }
                else
                {
                    // For example, a product over the freight limit shows ×-因运费不符被过滤.
                    item.statusName = "×-" + aliItem.filterResaon;
                }

            }
            else
            {
                // Reached when the API returned nothing. Such rows are not stored below, so a
                // resumed task does not include them.
                item.status = 1;
                item.statusName = "×-商品已删除或下架";

            }

            // 保存记录到数据中
            if (aliItem != null)
            {
                // Each child record holds the whole row serialized as JSON under the current
                // _taskId, written after its result has been set. InitData deserializes these back
                // into rows when a run is resumed.
                aliproduct_taskchild taskchild = new aliproduct_taskchild();
                taskchild.OnlineKey = aliItem.itemId;
                taskchild.ProductData = Newtonsoft.Json.JsonConvert.SerializeObject(item);
                taskchild.Createtime = DateTime.Now;
                taskchild.DataType = (int)DataType.aliFilter;
                taskchild.TaskId = _taskId;
                _aliproductTaskService.InsertProductChildTask(taskchild);
            }
        }

        #endregion

        #region 过滤条件设置
        private void settingpanel_Click(object sender, EventArgs e)
        {

        }

        private void datatable_CellClick(object sender, TableClickEventArgs e)
        {
            // Clicking a cell in column 1, the link column, opens the row's link through the
            // shell.
            if (e.Record is AliFilterDto item)
            {
                if (e.ColumnIndex == 1 && !string.IsNullOrEmpty(item.url))
                {
                    Process.Start(new ProcessStartInfo(item.url) { UseShellExecute = true });
                }
            }
        }

        private void input1_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region 过滤商品数据
        /// <summary>
        /// 过滤数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private GetTaoBaoGoodsDto? GetFilterData(GetTaoBaoGoodsDto data)
        {

            // Checks run in a fixed order, and the first failure sets filterState to 1, stores a
            // reason and returns, so a product that fails several rules shows only the first.
            // Control values are read each time, so edits made during a run apply to products
            // checked afterwards. A blank field or a zero limit turns its rule off. An exception
            // is logged, and the product is returned with whatever state it had reached.
            try
            {
                if (data != null)
                {
                    #region 发货时效
                    if (!string.IsNullOrWhiteSpace(txt_deliveryTime.Text))
                    {
                        int sendtime = DataConvert.ToInt(txt_deliveryTime.Text);
                        // Example: with 72 hours set, a product that ships in 96 hours is filtered
                        // and one that ships in 48 passes.
                        if (sendtime > 0 && data.deliveryTime > sendtime)
                        {
                            data.filterState = 1;
                            data.filterResaon = "因发货时效不符被过滤";
                            return data;
                        }
                    }
                    #endregion

                    #region 运费
                    if (!string.IsNullOrWhiteSpace(txt_postFee.Text))
                    {
                        // When a freight limit is entered, free shipping counts as zero freight.
                        // This writes 0 into the product itself, so the row shows 0 as well.
                        if (data.freeShipping)
                        {
                            data.PostageFee = 0;
                        }
                        decimal postfee = DataConvert.ToDecimal(txt_postFee.Text);
                        if (postfee > 0 && data.PostageFee > postfee)
                        {
                            data.filterState = 1;
                            data.filterResaon = "因运费不符被过滤";
                            return data;
                        }
                    }
                    #endregion

                    #region 起批量
                    if (!string.IsNullOrWhiteSpace(txt_minBatchNum.Text))
                    {
                        int batchnum = DataConvert.ToInt(txt_minBatchNum.Text);
                        // The minimum order comes from the aliSaleInfo JSON, and a product without
                        // it passes. Example: a limit of 1 filters a product whose minimum order
                        // is 2.
                        if (batchnum > 0 && !string.IsNullOrWhiteSpace(data.aliSaleInfo))
                        {
                            var saleInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleInfo>(data.aliSaleInfo);
                            if (saleInfo != null && saleInfo.minOrderQuantity > batchnum)
                            {
                                data.filterState = 1;
                                data.filterResaon = "因起批量不符被过滤";
                                return data;
                            }
                        }
                    }
                    #endregion

                    #region 价格区间
                    if (!string.IsNullOrWhiteSpace(minprice_input.Text) && !string.IsNullOrWhiteSpace(maxprice_input.Text))
                    {
                        decimal minprice = DataConvert.ToDecimal(minprice_input.Text);
                        decimal maxprice = DataConvert.ToDecimal(maxprice_input.Text);
                        // Both bounds are inclusive. With the default range of 0 to 9999999 a
                        // price of 12.5 passes, while a range of 20 to 50 filters it.
                        if (minprice >= 0 && maxprice > 0)
                        {
                            decimal dataprice = DataConvert.ToDecimal(data.price);
                            if (dataprice < minprice || dataprice > maxprice)
                            {
                                data.filterState = 1;
                                data.filterResaon = "因价格不符被过滤";
                                return data;
                            }
                        }
                    }
                    #endregion

                    #region 库存
                    if (!string.IsNullOrWhiteSpace(minnum_input.Text) && !string.IsNullOrWhiteSpace(maxnum_input.Text))
                    {
                        int minnum = DataConvert.ToInt(minnum_input.Text);
                        int maxnum = DataConvert.ToInt(maxnum_input.Text);
                        int datanum = DataConvert.ToInt(data.num);
                        // Stock uses the same inclusive range, compared as whole numbers.
                        if (minnum >= 0 && maxnum > 0)
                        {
                            if (datanum < minnum || datanum > maxnum)
                            {
                                data.filterState = 1;
                                data.filterResaon = "因库存数不符被过滤";
                                return data;
                            }
                        }
                    }
                    #endregion

                    #region 标题
                    if (chk_filtertitle.Checked)
                    {
                        if (!string.IsNullOrWhiteSpace(data.title) && filterTitleList != null && filterTitleList.Count > 0)
                        {
                            // Blank words are removed from the shared list before matching. The
                            // first word found anywhere in the title wins, and the reason shows at
                            // most its first 20 characters.
                            filterTitleList = filterTitleList.Where(e => !string.IsNullOrWhiteSpace(e)).ToList();
                            string filter = filterTitleList.Where(e => !string.IsNullOrWhiteSpace(e)
                               && data.title.IndexOf(e) > -1
                               ).FirstOrDefault();

                            if (!string.IsNullOrWhiteSpace(filter))
                            {
                                if (filter.Length > 20)
                                {
                                    filter = filter.Substring(0, 20);
                                }
                                data.filterState = 1;
                                data.filterResaon = "因标题含有“" + filter + "”不符被过滤";
                                return data;
                            }
                        }
                    }
                    #endregion

                    #region 品牌

                    // Only an attribute whose key is exactly 品牌 is checked here, while
                    // UpdateRowItem shows the first key that contains it. The product is filtered
                    // when its brand text contains any listed word.
                    if (chk_filterbrand.Checked && data.attributes != null)
                    {
                        var brand = data.attributes.Where(e => e.Key == "品牌").FirstOrDefault();
                        if (brand.Key != null && !string.IsNullOrWhiteSpace(brand.Value))
                        {
                            if (filterBrandList != null && filterBrandList.Count > 0)
                            {
                                filterBrandList = filterBrandList.Where(e => !string.IsNullOrWhiteSpace(e)).ToList();
                                string filter = filterBrandList.Where(e => !string.IsNullOrWhiteSpace(e)
                                && brand.Value.IndexOf(e) > -1).FirstOrDefault();
                                if (!string.IsNullOrWhiteSpace(filter))
                                {
                                    data.filterState = 1;
                                    data.filterResaon = "因品牌不符被过滤";
                                    return data;
                                }
                            }
                        }
                    }

                    #endregion

                    #region 货号

                    // Same rule for the item number: the key must be exactly 货号, and any listed
                    // word contained in the value filters the product.
                    if (chk_filtercargonumber.Checked && data.attributes != null)
                    {
                        var cargoNumber = data.attributes.Where(e => e.Key == "货号").FirstOrDefault();
                        if (cargoNumber.Key != null && !string.IsNullOrWhiteSpace(cargoNumber.Value))
                        {
                            if (filterCargonumList != null && filterCargonumList.Count > 0)
                            {
                                filterCargonumList = filterCargonumList.Where(e => !string.IsNullOrWhiteSpace(e)).ToList();
                                string filter = filterCargonumList.Where(e => !string.IsNullOrWhiteSpace(e)
                                && cargoNumber.Value.IndexOf(e) > -1).FirstOrDefault();
                                if (!string.IsNullOrWhiteSpace(filter))
                                {
                                    data.filterState = 1;
                                    data.filterResaon = "因货号不符被过滤";
                                    return data;
                                }
                            }
                        }
                    }

                    #endregion

                    #region 类目
                    if (chk_filtercategory.Checked)
                    {
                        if (filterCategoryList != null && filterCategoryList.Count > 0)
                        {
                            filterCategoryList = filterCategoryList.Where(e => !string.IsNullOrWhiteSpace(e)).ToList();
                            // Categories match by exact id against categoryId, while the reason
                            // names the category by its display name.
                            string filter = filterCategoryList.Where(e => !string.IsNullOrWhiteSpace(e)
                            && e == data.categoryId).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(filter))
                            {
                                data.filterState = 1;
                                data.filterResaon = "因类目“" + data.categoryName + "”不符被过滤";
                                return data;
                            }
                        }
                    }
                    #endregion

                    #region 是否一件代发
                    // When checked, a product that does not offer single-piece dropshipping is
                    // filtered.
                    if (chk_filterisonepase.Checked)
                    {
                        if (!data.isOnePsale)
                        {
                            data.filterState = 1;
                            data.filterResaon = "因非一件代发不符被过滤";
                            return data;
                        }
                    }

                    #endregion

                    #region 7天无理由退货
                    // When checked, a product without the seven-day no-reason return is filtered.
                    if (chk_filtersevenday.Checked)
                    {
                        if (!data.qtwlybt)
                        {
                            data.filterState = 1;
                            data.filterResaon = "因非7天无理由退货不符被过滤";
                            return data;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {

                logger.LogError("过滤分析1688商品出错:" + ex.Message, ex);
            }
            return data;
        }


        #endregion

        #region 取消解析
        private void stopBtn_Click(object sender, EventArgs e)
        {
            // Only the flag is set. Workers stop taking new items, and fetches in progress still
            // finish and update their rows. Start is enabled at once, so a new run can begin while
            // those fetches complete.
            isStop = true;
            startBtn.Enabled = true;
        }
        #endregion

        #region 设置当前解析数据进度
        public void SetCurProgressInfo()
        {
            // Called from workers. BeginInvoke posts the redraw and returns at once, so a worker
            // never waits for the UI.
            if (tablepanel.InvokeRequired)
            {
                BeginInvoke(new SetProgressDelegate(SetProgressInfo));
            }
            else
            {
                SetProgressInfo();
            }
        }
        #endregion

        #region 导出数据

        /// <summary>
        /// 打开文件位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openBtn_Click(object sender, EventArgs e)
        {
            // 创建文件路径
            string path = AppDomain.CurrentDomain.BaseDirectory + "导出数据\\链接过滤分析";
            // This is the folder exportBtn_Click writes to. It is created here so the shell can
            // open it before any export exists.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });


        }

        /// <summary>
        /// 导出全部数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void exportBtn_Click(object sender, EventArgs e)
        {
            try
            {
                #region 判断权限
                if (!await UserAuth(sender))
                {
                    return;
                }
                #endregion

                #region 导出Excel
                // Exports the rows as currently shown, including any still waiting. The 14 header
                // names line up in order with the values below, and the row-number column is left
                // out.
                var items = datatable.DataSource;
                if (items != null)
                {
                    List<AliFilterDto> rows = (List<AliFilterDto>)items;
                    if (rows != null)
                    {
                        List<string[]> datalist = new List<string[]>();
                        List<string> columns = new List<string>() { "商品链接", "旺旺号", "标题", "价格", "库存", "运费", "品牌", "货号",
                    "一件代发","发货时间","七天无理由退换","类目","起批量","执行结果" };

                        // 组装导出数据
                        foreach (var item in rows)
                        {
                            string[] dataitem = new string[]{
                                item.url,item.sellerLoginId,item.title,
                                DataConvert.ToString(item.price),DataConvert.ToString(item.num),
                                DataConvert.ToString(item.postageFee),
                                DataConvert.ToString(item.brand),DataConvert.ToString(item.cargonumber),
                                DataConvert.ToString(item.isOnePsale),
                                DataConvert.ToString(item.deliveryTime),DataConvert.ToString(item.qtwlybt),
                                DataConvert.ToString(item.categoryName),DataConvert.ToString(item.minOrderQuantity),DataConvert.ToString(item.statusName),
                        };
                            datalist.Add(dataitem);
                        }

                        // 创建文件路径
                        string path = AppDomain.CurrentDomain.BaseDirectory + "导出数据\\链接过滤分析";
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        // Files are named by the current time to the second, so each export adds a
                        // new file to the folder.
                        EPPlusHelper.ExpropToExcel(path + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx", columns, datalist);
                        AntdUI.Message.success(FindForm(), "导出成功,请点击“打开文件位置”查看", Font);

                    }
                }
                else
                {
                    AntdUI.Message.error(FindForm(), "表格数据为空，请采集数据后再导出", Font);
                }
                #endregion
            }
            catch (Exception ex)
            {
                logger.LogError("导出采集数据出错:" + ex.Message, ex);
            }
        }
        #endregion


        #region 初始化数据
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            try
            {
                // Runs from the constructor. An unfinished task of the filter type prompts an
                // offer to resume. Declining deletes the task through ClearTaskData; accepting
                // keeps its id, so new results attach to the same record.
                var entity = _aliproductTaskService.GetNotFinishTask(userId, DataType.aliFilter.GetHashCode());
                if (entity != null && entity.Id > 0)
                {
                    var resume = Modal.open(FindForm(), "温馨提示", "是否恢复上次未完成数据？", TType.Info);
                    if (resume == DialogResult.OK)
                    {
                        _taskId = entity.Id;
                        productTask = entity;
                        // Only rows that received a product were stored, each after its result was
                        // set. The restored table therefore holds finished rows only, without the
                        // links that were never processed.
                        var list = _aliproductTaskService.GetProductList(entity.Id);
                        if (list != null && list.Count > 0)
                        {
                            List<AliFilterDto>? aliItems = new List<AliFilterDto>();
                            list.ToList().ForEach(e =>
                            {
                                if (!string.IsNullOrWhiteSpace(e.ProductData))
                                {
                                    var item = Newtonsoft.Json.JsonConvert.DeserializeObject<AliFilterDto>(e.ProductData);
                                    if (item != null)
                                    {
                                        aliItems.Add(item);
                                    }
                                }
                            });
                            // The rows are restored, and links with them, so a start takes its
                            // total from the restored rows. The progress counters stay as they were.
                            datatable.DataSource = aliItems;
                            links = aliItems.Select(e => e.url).ToList();
                        }
                    }
                    else
                    {
                        ClearTaskData();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError("采集1688商品初始化数据出错:" + ex.Message, ex);
            }
        }
        #endregion

        #region 初始化保存参数设置
        /// <summary>
        /// 初始化参数设置
        /// </summary>
        private void InitSettingData()
        {
            try
            {
                // Restores the values last saved by startBtn_Click. Assigning txt_minBatchNum.Text
                // runs its TextChanged handler, so a stored value below 1 comes back as 1. A null
                // result leaves the designer defaults, such as 72 hours and a price range of 0 to
                // 9999999.
                FilterSetting filterSetting = LocalSettingHelper<FilterSetting>.GetSettingData("aliLinkFilterSetting.xml");
                if (filterSetting != null)
                {
                    txt_tasknum.Text = filterSetting.tasknum.ToString();
                    txt_deliveryTime.Text = filterSetting.sendtime;
                    txt_postFee.Text = filterSetting.postfee;
                    txt_minBatchNum.Text = filterSetting.batchnum;
                    minprice_input.Text = filterSetting.priceMin;
                    maxprice_input.Text = filterSetting.priceMax;
                    minsale_input.Text = filterSetting.saleNumMin;
                    maxsale_input.Text = filterSetting.saleNumax;
                    minnum_input.Text = filterSetting.minNum;
                    maxnum_input.Text = filterSetting.maxNum;
                    chk_filtertitle.Checked = filterSetting.filtertitle;
                    chk_filterbrand.Checked = filterSetting.filterbrand;
                    chk_filtercargonumber.Checked = filterSetting.filtercargonumber;
                    chk_filtercategory.Checked = filterSetting.filtercategory;
                    chk_filterisonepase.Checked = filterSetting.filterisonepase;
                    chk_filtersevenday.Checked = filterSetting.filtersevenday;

                }

            }
            catch (Exception ex)
            {
                logger.LogError("初始化配置出错:" + ex.Message, ex);
            }
        }
        #endregion

        #region 使用权限相关
        private async Task<bool> UserAuth(object sender)
        {
            // The sender must be an AntdUI.Button. Its text, for example 开始解析, is appended to the
            // function name sent with the permission request.
            var btnStr = ((AntdUI.Button)sender).Text;
            var response = await _soltefenAPIService.GetAuthToken();
            // With no token, the login dialog is shown, and the token is fetched once more only if
            // the dialog closes with OK. A cancelled login falls through to the warning below.
            if (string.IsNullOrEmpty(response))
            {
                var userLoginForm = Program.ServiceProvider.GetRequiredService<UserLoginForm>();
                if (userLoginForm.ShowDialog() == DialogResult.OK)
                {
                    response = await _soltefenAPIService.GetAuthToken();
                    if (string.IsNullOrEmpty(response))
                    {
                        return false;
                    }
                }
            }
            if (string.IsNullOrEmpty(response))
            {
                AntdUIMessageBox.ModalShow(this,
                    "提示",
                    "请登录之后再进行操作！",
                    TType.Warn);
                return false;
            }
            // User info is refreshed before the permission request. A null result or an
            // unsuccessful one stops the caller, and the unsuccessful case shows the service's
            // error message.
            await _userInfoService.GetUserInfoAsync();
            UserOperationRecordRequest transmit = new()
            {
                SaleProductType = (int)AppType.dutyFree,
                FunName = "1688链接过滤分析/" + btnStr
            };
            var analysis = await _userInfoService.GetPermission(transmit);
            if (analysis == null)
            {
                AntdUIMessageBox.ModalShow(this,
                    "提示",
                    "请登录之后再进行操作！",
                    TType.Warn);
                return false;
            }
            if (analysis != null && !analysis.Success)
            {
                AntdUIMessageBox.ModalShow(this,
                    "提示",
                    analysis.ErrorMessage,
                    TType.Error);
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Signature BeginInvoke uses for the row update posted from GetProduct.
        /// </summary>
        private delegate void BindTableDataCall(AliFilterDto item, GetTaoBaoGoodsDto aliItem);

        /// <summary>
        /// Signature for the progress redraw posted from SetCurProgressInfo.
        /// </summary>
        private delegate void SetProgressDelegate();

    }
}
