/*
 * Collects product listings for a list of search keywords, shows keyword progress and results in
 * two tables, and exports the results to text or Excel files. Keywords enter hyKeysList from the
 * clipboard or a dialog. startBtn_Click then checks permission through UserAuth, reads the login
 * cookie from the memory cache, creates or reuses a task row, and requests page after page through
 * SearchAliGoods. Each fetched page goes to UpdateKeyWordStatus, which saves keyword progress into
 * the task's Data, and to UpdateTableData, which appends products to the table and stores them as
 * child rows under _taskId. At construction InitData offers to resume an unfinished task from
 * those stored rows, and InitSettingData restores the filter inputs last saved by a start.
 */
using AntdUI;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using ToolBox.Common;
using ToolBox.Host.Dtos.AliFenXiao;
using ToolBox.Host.View.Common;
using ToolBox.Host.View.UserInfo;

namespace ToolBox.Host.View.AliFenXiaoView
{
    public class KeyWordCollectionForm : UserControl
    {
        /// <summary>
        /// 停止采集
        /// </summary>
        private bool isStop = false;
        /// <summary>
        /// A value of 0 means no task row exists yet for this form. startBtn_Click creates one, and
        /// ClearTaskData resets it.
        /// </summary>
        private int _taskId = 0;
        /// <summary>
        /// The task entity held in memory alongside _taskId. Its Data and Status are changed here
        /// and written back through UpdateProductTask. It is set either when a start creates the
        /// task or when InitData restores one.
        /// </summary>
        private Domain.Entities.aliproduct_task productTask;
        /// <summary>
        /// These are the keywords and their collection progress. The paste, manual input and
        /// restore paths each replace the whole list.
        /// </summary>
        private List<HyKeyWordDto> hyKeysList = null;
        /// <summary>
        /// Read only for the login cookie key used by startBtn_Click.
        /// </summary>
        private readonly IMemoryCache _cache;
        private int selectsortType = 0;
        private int selectSaveType = 0;
        /// <summary>
        /// Passed as the user filter when looking up unfinished tasks, and stored on each new task
        /// row.
        /// </summary>
        private int userId = 0;
        private Form form;
        private readonly ILogger<KeyWordCollectionForm> logger;
        /// <summary>
        /// Every database read and write in this control goes through this service: task rows,
        /// their product child rows, lookup and deletion.
        /// </summary>
        private readonly Domain.Services.IAliproductTaskService _aliproductTaskService;
        /// <summary>
        /// Used only to read the auth token in UserAuth.
        /// </summary>
        private readonly Domain.Services.ISoltefenAPIService _soltefenAPIService;
        /// <summary>
        /// Provides the user info call and the permission check in UserAuth.
        /// </summary>
        private readonly Domain.Services.IUserInfoService _userInfoService;

        private System.ComponentModel.IContainer components = null;
        private AntdUI.Panel settingpanel;
        private AntdUI.Panel tablepanel;
        private AntdUI.Button parseBtn;
        private AntdUI.Button InputBtn;
        private AntdUI.Label tip_lable;
        /// <summary>
        /// Bound to the same list instance as hyKeysList, so progress written to hyKeysList items
        /// shows up here when the table is rebound.
        /// </summary>
        private AntdUI.Table keyWordListtable;
        /// <summary>
        /// The requested page count per keyword. It is copied into each new keyword's totalCount
        /// and used as the upper bound of the page loop.
        /// </summary>
        private AntdUI.Input page_input;
        private AntdUI.Label page_lblel;
        private AntdUI.Label label1;
        private AntdUI.Label price_label;
        /// <summary>
        /// Delay between page requests. Its raw text is saved to settings, but the value used in a
        /// run is clamped to at least 500 ms.
        /// </summary>
        private AntdUI.Input sleep_input;
        private AntdUI.Label sleep_label;
        private AntdUI.Select order_select;
        private AntdUI.Label label3;
        private AntdUI.Label label2;
        private AntdUI.Label salecount_label;
        private AntdUI.Label label4;
        private AntdUI.Select save_select;
        private AntdUI.Label label5;
        private AntdUI.Checkbox why_checkbox;
        /// <summary>
        /// Only this radio selects text export. csv_radio being checked leads to Excel export.
        /// </summary>
        private AntdUI.Radio txt_radio;
        private AntdUI.Radio csv_radio;
        private AntdUI.Checkbox dfby_checkbox;
        private AntdUI.Label label6;
        private AntdUI.Checkbox bh_checkbox;
        private AntdUI.Checkbox ssbxhfh_checkbox;
        private AntdUI.Checkbox yfx_checkbox;
        private AntdUI.Button stopBtn;
        private AntdUI.Button startBtn;
        private AntdUI.Checkbox show_chckbox;
        private AntdUI.Button openBtn;
        private AntdUI.Button exportBtn;
        /// <summary>
        /// Its DataSource holds the accumulated AliItemResponseDto list that exportBtn_Click reads
        /// back.
        /// </summary>
        private AntdUI.Table datatable;
        /// <summary>
        /// Its text is stored as the batchNum string in the saved settings and in the search
        /// request.
        /// </summary>
        private AntdUI.Input minordernum;
        private AntdUI.Input minprice_input;
        private AntdUI.Input maxprice_input;
        private AntdUI.Input minsale_input;
        private AntdUI.Input maxsale_input;

        /// <summary>
        /// The call order matters. Controls must exist before the tables are bound, select items
        /// must exist before saved settings set SelectedValue, and InitData may open a modal prompt
        /// before this constructor returns.
        /// </summary>
        public KeyWordCollectionForm(IMemoryCache cache, ILogger<KeyWordCollectionForm> _logger, Domain.Services.IAliproductTaskService aliproductTaskService, Domain.Services.ISoltefenAPIService soltefenAPIServic, Domain.Services.IUserInfoService userInfoService)
        {
            InitializeComponent();
            AutoScroll = true;
            Dock = DockStyle.Fill;
            _cache = cache;
            logger = _logger;
            _aliproductTaskService = aliproductTaskService;
            _soltefenAPIService = soltefenAPIServic;
            _userInfoService = userInfoService;
            BindWordListTableHeader();
            BindDataTableHeader();
            // Select items are added here so that InitSettingData can pick them by value
            // afterwards.
            BindSelectData();
            InitData();
            InitSettingData();
        }
        /// <summary>
        /// 采集条件还原
        /// </summary>
        private void InitSettingData()
        {
            try
            {
                // Reads the same local XML file that startBtn_Click writes before each run. A null
                // result leaves the designer defaults in place.
                var setting = LocalSettingHelper<KeyWordSetting>.GetSettingData("KeyWordSetting.xml");
                if (setting != null)
                {
                    // A stored page count of 0 or less is shown as 1.
                    setting.page = setting.page <= 0 ? 1 : setting.page;
                    page_input.Text = DataConvert.ToString(setting.page);
                    minprice_input.Text = DataConvert.ToString(setting.priceMin);
                    maxprice_input.Text = DataConvert.ToString(setting.priceMax);
                    minsale_input.Text = DataConvert.ToString(setting.saleNumMin);
                    maxsale_input.Text = DataConvert.ToString(setting.saleNumax);
                    sleep_input.Text = DataConvert.ToString(setting.time);
                    // Matching by value works only because BindSelectData has already added items
                    // with the values 0 to 3 and 0 to 1.
                    order_select.SelectedValue = DataConvert.ToInt(setting.sortType);
                    save_select.SelectedValue = DataConvert.ToInt(setting.saveType);
                    minordernum.Text = DataConvert.ToString(setting.batchNum);
                    // Both radio states are restored independently from their own saved flags.
                    csv_radio.Checked = setting.csv;
                    txt_radio.Checked = setting.txt;
                    dfby_checkbox.Checked = setting.dfby;
                    yfx_checkbox.Checked = setting.yfx;
                    ssbxhfh_checkbox.Checked = setting.ssbxhship;
                    bh_checkbox.Checked = setting.baohuan;
                    show_chckbox.Checked = setting.show;
                }
            }
            catch (Exception)
            {
                // Any failure while reading or applying settings is rethrown, so it surfaces from
                // the constructor.
                throw;
            }
        }

        private void BindSelectData()
        {
            // The sort values are 0 to 3 and the save values are 0 and 1. Export and SaveFile
            // compare against these numbers, so the values must not be renumbered.
            order_select.SelectedValueChanged += new ObjectNEventHandler(SortSelectChange);
            order_select.Items.Add(new SelectItem("销量排序", 0));
            order_select.Items.Add(new SelectItem("价格升序", 1));
            order_select.Items.Add(new SelectItem("价格降序", 2));
            order_select.Items.Add(new SelectItem("成交额排序", 3));
            // Index 0 makes sales ordering the default until saved settings override it.
            order_select.SelectedIndex = 0;
            save_select.SelectedValueChanged += new ObjectNEventHandler(SaveTypeSelectChange);
            save_select.Items.Add(new SelectItem("保存商品全部数据", 0));

            save_select.Items.Add(new SelectItem("保存阿里链接", 1));
            save_select.SelectedIndex = 0;
        }

        private void SortSelectChange(object sender, ObjectNEventArgs e)
        {
        }
        private void SaveTypeSelectChange(object sender, ObjectNEventArgs e)
        {
        }

        /// <summary>
        /// 绑定了列表头
        /// </summary>
        private void BindWordListTableHeader()
        {
            //表格列表头
            keyWordListtable.Columns.Add(new AntdUI.Column("id", "序号"));
            keyWordListtable.Columns.Add(new AntdUI.Column("name", "关键词"));
            // The numeric status stays hidden. The visible statusName column shows the waiting
            // text or the current/total progress.
            keyWordListtable.Columns.Add(new AntdUI.Column("status", "采集状态") { Visible = false });
            keyWordListtable.Columns.Add(new AntdUI.Column("statusName", "采集状态"));
        }
        /// <summary>
        /// 绑定关键词列表数据
        /// </summary>
        private void BindKeyWordList(List<HyKeyWordDto> list)
        {
            try
            {
                // A null or empty list leaves the table bound to whatever it showed before.
                if (list != null && list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        // The ids are 1-based positions in the list. The progress text is replaced
                        // by the waiting text for keywords that have not started.
                        item.id = (list.IndexOf(item) + 1);
                        item.statusName = $"正在采集{item.currentCount}/{item.totalCount}";
                        if (item.status == 0)
                            item.statusName = "等待采集中";
                    }
                    // Every caller passes the list it has just assigned to hyKeysList, so the
                    // table and hyKeysList share the same objects.
                    keyWordListtable.DataSource = list;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 绑定采集表格数据
        /// </summary>
        private void BindDataTableHeader()
        {
            datatable.EmptyHeader = true;
            datatable.BackColor = Color.White;
            datatable.Gap = 6;
            // Lets users copy cell text from the result table.
            datatable.ClipboardCopy = true;
            datatable.CheckSize = 13;
            // This order is relied on elsewhere. The url column must stay fourth for the
            // cell-click handler, and the id values come from UpdateTableData's per-batch
            // numbering.
            datatable.Columns.Add(new AntdUI.Column("id", "序号"));
            datatable.Columns.Add(new AntdUI.Column("keyWord", "关键词"));
            datatable.Columns.Add(new AntdUI.Column("title", "商品名称"));
            datatable.Columns.Add(new AntdUI.Column("url", "商品链接"));
            datatable.Columns.Add(new AntdUI.Column("price", "价格"));
            datatable.Columns.Add(new AntdUI.Column("saleCount", "销量"));
            datatable.Columns.Add(new AntdUI.Column("rate", "复购率"));
            datatable.Columns.Add(new AntdUI.Column("delivery", "发货地"));
            datatable.Columns.Add(new AntdUI.Column("generation", "生产方式"));
            datatable.Columns.Add(new AntdUI.Column("qualifications", "资质"));
            datatable.Columns.Add(new AntdUI.Column("ctxYear", "诚信通"));
            datatable.Columns.Add(new AntdUI.Column("companyName", "供应商"));
            // The result column is registered but hidden.
            datatable.Columns.Add(new AntdUI.Column("result", "执行结果") { Visible = false });
        }

        /// <summary>
        /// 更新采集表格数据
        /// </summary>
        /// <param name="list"></param>
        private void UpdateTableData(List<AliItemResponseDto> list, string keyWord, int needSave = 0)
        {
            try
            {
                if (list != null)
                {
                    list.ForEach(e =>
                    {
                        // The ids are numbered within this batch only. Each page appended to the
                        // table therefore restarts at 1, so the second page's first item is also
                        // 1.
                        e.id = (list.IndexOf(e) + 1);
                        // A blank keyword keeps the keyword already stored on each item. Restoring
                        // passes "" for this reason.
                        if (!string.IsNullOrWhiteSpace(keyWord))
                            e.keyWord = keyWord;
                    });
                }

                // New rows are appended to the list already bound, and the list is rebound so the
                // table refreshes.
                List<AliItemResponseDto> rows = (List<AliItemResponseDto>)datatable.DataSource;
                if (rows == null)
                    rows = new List<AliItemResponseDto>();
                rows.AddRange(list);
                datatable.DataSource = rows;
                // Each product becomes one child row tied to the current task.
                List<Domain.Entities.aliproduct_taskchild> aliProductList = new List<Domain.Entities.aliproduct_taskchild>();
                list.ForEach(x =>
                {
                    Domain.Entities.aliproduct_taskchild model = new Domain.Entities.aliproduct_taskchild();
                    model.OnlineKey = x.onlineKey;
                    // The whole item is stored as JSON, and InitData deserializes it back into
                    // AliItemResponseDto when restoring.
                    model.ProductData = Newtonsoft.Json.JsonConvert.SerializeObject(x);
                    model.Createtime = DateTime.Now;
                    model.DataType = 0;
                    // This is non-zero whenever needSave is 1, because startBtn_Click sets _taskId
                    // before its loop fetches any page.
                    model.TaskId = _taskId;
                    aliProductList.Add(model);
                });
                //批量写入数据
                if (aliProductList.Count > 0 && needSave == 1)
                    _aliproductTaskService.InsertProductChildList(aliProductList);
            }
            catch (Exception ex)
            {
                // The failure is logged and the run continues with the next page or keyword.
                logger.LogError("更新商品列表数据出错" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 粘贴板复制的关键词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parseBtn_Click(object sender, EventArgs e)
        {
            // A clipboard with no text shows a warning. Whitespace-only text is ignored without
            // any message.
            if (Clipboard.ContainsText())
            {
                var str = Clipboard.GetText();
                if (!string.IsNullOrWhiteSpace(str))
                {
                    // Single quotes are removed, and line breaks (CRLF or a bare LF) and commas
                    // separate keywords. For example, "a,b\r\nc" gives a, b and c. Blank entries
                    // are dropped below.
                    var keys = str.Replace("'", "").Replace("\r\n", ",").Replace("\n", ",").Split(',');
                    List<HyKeyWordDto> list = new List<HyKeyWordDto>();
                    // This page count becomes each keyword's totalCount, which UpdateKeyWordStatus
                    // compares against to decide when a keyword is finished.
                    int page = 0;
                    // As on the manual-input path, a blank, non-numeric or non-positive page count
                    // leaves totalCount at 0.
                    if (!string.IsNullOrWhiteSpace(page_input.Text) && DataConvert.ToInt(page_input.Text) > 0)
                        page = DataConvert.ToInt(page_input.Text);
                    foreach (var k in keys)
                    {
                        if (!string.IsNullOrWhiteSpace(k))
                            list.Add(new HyKeyWordDto { name = k, status = 0, totalCount = page });
                    }
                    // This replaces the whole list, including any progress restored by InitData,
                    // but leaves _taskId unchanged.
                    hyKeysList = list;
                    BindKeyWordList(list);
                }
            }
            else
            {
                AntdUI.Message.warn(FindForm(), "粘贴板内容为空，请复制选中关键词", Font);
            }
        }
        /// <summary>
        /// 解析编辑好的关键词
        /// </summary>
        /// <param name="keyWordList"></param>
        private void ConvertKeyWordList(List<string> keyWordList)
        {
            // A null list does nothing. Duplicate names are kept, but progress updates later match
            // only the first of them.
            if (keyWordList != null)
            {
                List<HyKeyWordDto> list = new List<HyKeyWordDto>();
                int page = 0;
                if (!string.IsNullOrWhiteSpace(page_input.Text) && DataConvert.ToInt(page_input.Text) > 0)
                    page = DataConvert.ToInt(page_input.Text);
                foreach (var k in keyWordList)
                {
                    if (!string.IsNullOrWhiteSpace(k))
                        list.Add(new HyKeyWordDto { name = k, status = 0, totalCount = page });
                }
                hyKeysList = list;
                BindKeyWordList(list);
            }
        }

        /// <summary>
        /// 单个输入关键词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputBtn_Click(object sender, EventArgs e)
        {
            // After OK, the dialog's list field holds the entered keywords, one entry per keyword.
            var form = Program.ServiceProvider.GetRequiredService<PasteWordForm>();
            if (form.ShowDialog() == DialogResult.OK)
            {
                var keyWordList = form.list;
                // An empty or null result keeps the current keyword list unchanged.
                if (keyWordList != null && keyWordList.Count > 0)
                {
                    ConvertKeyWordList(keyWordList);
                }
            }
        }

        /// <summary>
        /// The steps run in this order: permission check, keyword check, table reset, cookie,
        /// delay, task row, settings save, keyword queue, page loop, then the task status update.
        /// </summary>
        private async void startBtn_Click(object sender, EventArgs e)
        {
            // Permission is checked first, so a refused user leaves the table, the task and the
            // settings untouched.
            if (!await UserAuth(sender))
                return;
            if (hyKeysList == null || hyKeysList.Count == 0)
            {
                AntdUI.Message.warn(FindForm(), "搜索关键词不能为空", Font);
                return;
            }
            // The table is emptied first so that UpdateTableData, which appends to the current
            // DataSource, starts a new list for this run.
            datatable.DataSource = null;
            // The flag is cleared because stopBtn_Click leaves it set after a previous stop.
            isStop = false;
            // The start button stays disabled until the loop ends, unless stopBtn_Click re-enables
            // it earlier.
            startBtn.Enabled = false;
            // The cache is read again after the login dialog closes, whatever the dialog result,
            // and that value is passed to every request.
            var cookie = _cache.Get<string>("ToolBox:AliUserCookie");
            if (string.IsNullOrWhiteSpace(cookie))
            {
                var form = Program.ServiceProvider.GetRequiredService<CheckLoginForm>();
                form.ShowDialog();
                cookie = _cache.Get<string>("ToolBox:AliUserCookie");
            }
            //Thread sleep time
            int timesleep = 500;
            // The delay between pages is at least 500 ms. Blank, non-numeric, or values up to 500
            // all fall back to 500, so 300 becomes 500 and 800 stays 800.
            if (!string.IsNullOrWhiteSpace(sleep_input.Text) && DataConvert.ToInt(sleep_input.Text) > 500)
                timesleep = DataConvert.ToInt(sleep_input.Text);

            // A task row is created only on the first start in this form instance. Later starts
            // reuse _taskId, so their products are appended to the same task.
            if (_taskId == 0)
            {
                Domain.Entities.aliproduct_task task = new Domain.Entities.aliproduct_task();
                task.TaskType = 0;
                task.Createtime = DateTime.Now;
                task.Modifytime = DateTime.Now;
                task.Status = 0;
                task.UserId = userId;
                // The first Data value is the keyword list with no progress. BindKeyWordDataGrid
                // overwrites it after every page.
                task.Data = Newtonsoft.Json.JsonConvert.SerializeObject(hyKeysList);
                // The returned entity carries the Id that becomes _taskId.
                task = _aliproductTaskService.InsertProductTask(task);
                _taskId = task.Id;
                productTask = task;
            }
            // Used only to turn the reported totalCount into a page count.
            int pageSize = 60;
            // The loop bound for extra pages. A value of 1 or less means only the first page of
            // each keyword is fetched.
            int page = DataConvert.ToInt(page_input.Text);
            KeyWordSetting setting = new KeyWordSetting();
            // Only non-blank inputs overwrite the KeyWordSetting defaults. The filled object is
            // both saved to disk and passed to every search request.
            if (!string.IsNullOrWhiteSpace(page_input.Text))
                setting.page = DataConvert.ToInt(page_input.Text);
            if (!string.IsNullOrWhiteSpace(minprice_input.Text))
                setting.priceMin = DataConvert.ToDecimal(minprice_input.Text);
            if (!string.IsNullOrWhiteSpace(maxprice_input.Text))
                setting.priceMax = DataConvert.ToDecimal(maxprice_input.Text);
            if (!string.IsNullOrWhiteSpace(minsale_input.Text))
                setting.saleNumMin = DataConvert.ToInt(minsale_input.Text);
            if (!string.IsNullOrWhiteSpace(maxsale_input.Text))
                setting.saleNumax = DataConvert.ToInt(maxsale_input.Text);
            setting.sortType = DataConvert.ToInt(order_select.SelectedValue);
            setting.saveType = DataConvert.ToInt(save_select.SelectedValue);
            if (!string.IsNullOrWhiteSpace(minordernum.Text))
                setting.batchNum = minordernum.Text;
            setting.dfby = dfby_checkbox.Checked;
            setting.yfx = yfx_checkbox.Checked;
            setting.ssbxhship = ssbxhfh_checkbox.Checked;
            setting.baohuan = bh_checkbox.Checked;
            // The raw typed delay is stored, not the clamped timesleep, so a saved 300 is restored
            // as 300.
            setting.time = DataConvert.ToInt(sleep_input.Text);
            setting.txt = txt_radio.Checked;
            setting.csv = csv_radio.Checked;
            setting.show = show_chckbox.Checked;
            // The settings are saved before the loop because the loop then reuses setting.page as
            // the current page number. Saving afterwards would store the last page fetched instead
            // of the user's page count.
            LocalSettingHelper<KeyWordSetting>.SaveSettingData("KeyWordSetting.xml", setting);
            //关键词列表
            List<string> keywords = new List<string>();
            if (hyKeysList != null)
            {
                foreach (var item in hyKeysList)
                {
                    // Keywords still waiting (status 0, non-blank name) or partly collected
                    // (status 1) are queued. Finished ones (status 2) are skipped, so a resumed
                    // run does not repeat them. A status 1 keyword restarts from page 1, not from
                    // its saved currentCount.
                    if ((!string.IsNullOrWhiteSpace(item.name) && item.status == 0) || item.status == 1)
                        keywords.Add(item.name);
                }
            }

            // One SearchAliGoods instance serves every request in this run.
            SearchAliGoods searchAliGoods = new SearchAliGoods();
            foreach (var key in keywords)
            {
                // The stop flag is checked only before each keyword and before each extra page. A
                // request already sent always completes and is stored.
                if (isStop)
                    break;
                //开始采集
                setting.keyWord = key;
                // The page is reset for every keyword because the same setting object carries the
                // previous keyword's last page.
                setting.page = 1;
                // A new page id is drawn for each keyword. All pages of that keyword reuse it
                // through the shared setting object.
                setting.pageId = GetRandomPageId();
                // The request runs on the thread pool so the UI stays responsive. After the await,
                // the code resumes on the UI thread, so it can update the tables.
                var res = await Task.Factory.StartNew(() => searchAliGoods.GetGoods(setting, cookie));

                // When totalCount is 0 or less the keyword's status is not touched, so it stays
                // queued for the next start.
                if (res.totalCount > 0)
                {
                    //更新进度条
                    UpdateKeyWordStatus(key, setting.page);
                    //更新表格数据
                    if (res.data != null)
                        UpdateTableData(res.data, key, 1);
                    // Further pages are fetched only when the first response spans more than one
                    // page of 60 and reports more. For example, totalCount 130 gives ceil(130 /
                    // 60) = 3, while totalCount 60 gives 1 and stops after page 1.
                    if ((int)Math.Ceiling((res.totalCount * 1.00 / pageSize)) > 1 && res.hasMore)
                    {
                        if (page > 1)
                        {
                            //开始循环采集接下来的页数
                            for (int i = 1; i < page; i++)
                            {
                                if (isStop)
                                    break;
                                // The delay comes before each extra page only. The first page of
                                // each keyword is requested without waiting.
                                await Task.Delay(timesleep);
                                setting.page = i + 1;
                                res = await Task.Factory.StartNew(() => searchAliGoods.GetGoods(setting, cookie));
                                // When the server reports no more results, progress jumps to the
                                // requested page count. UpdateKeyWordStatus then marks the keyword
                                // finished (status 2) even though fewer pages were fetched.
                                if (!res.hasMore)
                                    setting.page = page;
                                //更新进度条
                                UpdateKeyWordStatus(key, setting.page);
                                //更新表格数据
                                if (res.data != null)
                                {
                                    UpdateTableData(res.data, key, 1);
                                }
                                // Ends this keyword's pages as soon as the server reports nothing
                                // further.
                                if (!res.hasMore)
                                    break;
                            }
                        }
                    }
                }
            }
            // The task is marked with status 1 once the loop ends, whether all keywords finished
            // or the run was stopped.
            if (_taskId > 0 && productTask != null)
            {
                // The in-memory task entity is reused, so its last saved Data is written again
                // together with the new status.
                productTask.Modifytime = DateTime.Now;
                productTask.Status = 1;
                _aliproductTaskService.UpdateProductTask(productTask);
            }
            // Reached after the loop finishes or breaks on the stop flag.
            startBtn.Enabled = true;
        }

        private string GetRandomPageId()
        {
            // This is returned when anything below throws.
            string defaultPageId = "qegVYupvAzrm65Mtz1RikrNrkaLx34Bt33tzrvAG6DBRK3Gv";
            try
            {
                List<string> pageIds = new List<string>()
                {
                    "qegVYupvAzrm65Mtz1RikrNrkaLx34Bt33tzrvAG6DBRK3Gv",
                    "BykMtarIISQpSbqtygSLeuQv344WWsR3sNcYuS8kbeeVvaRP",
                    "Lpzd7xcDNaG1lKG9QvPOikl0iECY7G0fMwim6PWdTyO0iigB",
                    "oX9deFEIXgWudZ6Gl4BBdk5k3SlYspOqBQfBTAaKXU3q4lIw",
                    "doWoycxyWtcyqQPQYHd7iLFsfDunYhPP0GCpPRwOPaOuXixs",
                    "iEwwgCUhMA0RypDKDoQs6TtATHYbq9BKGan24HwkXaEmcCOD",
                    "rkDta13zDOHaFccfHWVlkuCiiGGOeXGsuwMSmlWxh9vvQknd",
                    "AecjmdOVavnJWjzaosARNkOzuRLos1LsGjidOSIGCM77db8B",
                    "gfYT1ThL2jrXJTixIXhRjIFexbwEAOjxQHCkuXb1DfhinrBg",
                    "WhjBHZdnxgYcKUk22FpYkd8MTA1FSt5pzr1SnhrBRoCHyNs4",
                };
                Random ran = new Random();
                // One of the ten entries is chosen with equal chance for each keyword. The Random
                // instance is created on every call.
                var randonIndex = ran.Next(0, pageIds.Count);
                defaultPageId = pageIds[randonIndex];
            }
            catch (Exception)
            {
            }
            return defaultPageId;
        }
        /// <summary>
        /// Sets only the flag that startBtn_Click's loop reads, and re-enables the start button.
        /// The loop itself ends at its next check.
        /// </summary>
        private void stopBtn_Click(object sender, EventArgs e)
        {
            isStop = true;
            startBtn.Enabled = true;
        }

        /// <summary>
        /// Exports whatever the result table currently holds. Permission is checked first, so each
        /// export is recorded under this button's caption.
        /// </summary>
        private async void exportBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (!await UserAuth(sender))
                    return;
                //获取表格数据
                var source = datatable.DataSource;
                // Only a null source shows the empty-data error. An empty but bound list still
                // produces a file with no product rows.
                if (source != null)
                {
                    List<AliItemResponseDto> list = (List<AliItemResponseDto>)source;
                    if (list != null)
                    {
                        List<string[]> rows = new List<string[]>();
                        // These 11 headers line up by position with the 11 values built per row
                        // below. Both lists must change together, and their order differs from the
                        // table columns.
                        List<string> columns = new List<string>() { "关键词", "商品标题", "商品链接", "价格"
                        , $"销量", $"回头率", $"诚信通年限", $"发货地", $"生产方式", $"资质",$"供应商"
                        };
                        foreach (var item in list)
                        {
                            // The year suffix is appended even when ctxYear is empty.
                            rows.Add(new string[11] { item.keyWord,
                                item.title, item.url, item.price, DataConvert.ToString(item.saleCount),DataConvert.ToString(item.rate),
                                DataConvert.ToString($"{item.ctxYear}年"),DataConvert.ToString(item.delivery),DataConvert.ToString(item.generation)
                               ,DataConvert.ToString(item.qualifications),DataConvert.ToString(item.companyName)});
                        }
                        // This folder is shared with openBtn_Click and SaveFile, so the open
                        // button shows every export.
                        string path = $"{AppDomain.CurrentDomain.BaseDirectory}导出数据\\关键词采集";
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }

                        // Only the txt radio leads to a text file. Any other choice, including
                        // csv, is exported as Excel.
                        if (txt_radio.Checked)
                        {
                            List<string> lines = new List<string>();

                            // Save type 0 writes every field joined by "|", one line per product.
                            // Any other type writes the links only.
                            if (DataConvert.ToInt(save_select.SelectedValue) == 0)
                                lines = rows.Select(x => string.Join("|", x)).ToList();
                            else
                                lines = list.Select(x => x.url).ToList();
                            // isCsv is false, so the file gets a .txt extension. The save type
                            // selects the file name prefix.
                            SaveFile(lines, DataConvert.ToInt(save_select.SelectedValue), false);
                            AntdUI.Message.success(FindForm(), "导出成功,请点击“打开文件位置”查看", Font);
                            // Returning here keeps the success message after the Excel branch from
                            // being shown a second time.
                            return;
                        }
                        else
                        {
                            //导出excel
                            string filename = $"{path}\\{DateTime.Now.ToString("yyyyMMddHHmmss")}.xlsx";
                            if (DataConvert.ToInt(save_select.SelectedValue) == 0)
                            {
                                filename = $"{path}\\全部字段{DateTime.Now.ToString("yyyyMMddHHmmss")}.xlsx";
                                // In full-field mode the 11 headers and the per-row value arrays
                                // are passed together.
                                EPPlusHelper.ExpropToExcel(filename, columns, rows);
                            }

                            else
                            {
                                filename = $"{path}\\链接{DateTime.Now.ToString("yyyyMMddHHmmss")}.xlsx";
                                columns = new List<string>();
                                rows = new List<string[]>();
                                // In links-only mode the workbook gets no header row and one link
                                // per row.
                                list.ToList().ForEach(x => rows.Add(new string[] { x.url }));
                                EPPlusHelper.ExpropToExcel(filename, columns, rows);
                            }
                        }
                        // Reached only after an Excel export, because the text branch returns
                        // early.
                        AntdUI.Message.success(FindForm(), "导出成功,请点击“打开文件位置”查看", Font);
                    }
                }
                else
                {
                    AntdUI.Message.error(FindForm(), "表格数据为空，请采集数据后再导出", Font);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only. The user sees no error message.
                logger.LogError("导出采集数据出错:" + ex.Message, ex);
            }
        }
        /// <summary>
        /// 打开文件位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openBtn_Click(object sender, EventArgs e)
        {
            // The folder is created if needed so there is always a location to open.
            string path = $"{AppDomain.CurrentDomain.BaseDirectory}导出数据\\关键词采集";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // Shell execution makes the folder open in the system file browser instead of being
            // started as a program.
            ProcessStartInfo startInfo = new ProcessStartInfo(path);
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }
        /// <summary>
        /// 更新关键词列表状态
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="curPage"></param>
        public void UpdateKeyWordStatus(string keyword, int curPage)
        {
            // Only the first keyword with this name is updated, so duplicate keywords share one
            // progress entry.
            HyKeyWordDto model = hyKeysList.Where(x => x.name == keyword).FirstOrDefault();
            if (model != null)
            {
                // For example, with totalCount 3, page 2 sets status 1 and page 3 sets status 2.
                model.currentCount = curPage;
                // A keyword counts as finished once the current page reaches its total. With
                // totalCount 0 this happens after the first page.
                if (model.currentCount >= model.totalCount)
                    model.status = 2;
                else
                    model.status = 1;
                // Sends the change both to the progress table and to the task's Data in the
                // database.
                BindKeyWordDataGrid(model);
            }
        }
        /// <summary>
        /// 更新进度列表数据
        /// </summary>
        /// <param name="item"></param>
        private void BindKeyWordDataGrid(HyKeyWordDto item)
        {
            try
            {
                if (item == null)
                    return;
                if (keyWordListtable.DataSource != null)
                {
                    // The cast relies on BindKeyWordList having bound a List<HyKeyWordDto>.
                    List<HyKeyWordDto> list = (List<HyKeyWordDto>)keyWordListtable.DataSource;
                    if (list.Count > 0)
                    {
                        var model = list.Where(e => e.name == item.name).FirstOrDefault();
                        if (model != null)
                        {
                            model.currentCount = item.currentCount;
                            model.status = item.status;
                            // The progress text is rebuilt even for finished keywords, so a
                            // finished one reads as 3/3 rather than the waiting text.
                            model.statusName = $"正在采集{item.currentCount}/{model.totalCount}";
                            // The same list is reassigned to DataSource so the table redraws the
                            // changed row.
                            keyWordListtable.DataSource = list;
                        }
                    }
                }
                //更新数据库中的采集条件
                if (_taskId > 0 && productTask != null)
                {
                    // The whole keyword list, with progress, is written back after every page.
                    // This saved JSON is what InitData restores.
                    productTask.Data = Newtonsoft.Json.JsonConvert.SerializeObject(hyKeysList);
                    // This is one database update per page fetched.
                    _aliproductTaskService.UpdateProductTask(productTask);
                }
            }
            catch (Exception ex)
            {
                logger.LogError("更新关键词列表出错；" + ex.Message, ex);
            }
        }
        /// <summary>
        /// 恢复数据
        /// </summary>
        private void InitData()
        {
            try
            {
                //获取上次没有采集完的任务
                var product = _aliproductTaskService.GetNotFinishTask(userId: userId, type: 0);
                // This runs from the constructor, so the resume prompt appears while the control
                // is being built.
                if (product != null && product.Id > 0)
                {
                    // Only OK restores. Any other result clears the previous task.
                    if (AntdUI.Modal.open(FindForm(), "温馨提示", "是否恢复上次未完成采集数据？", AntdUI.TType.Info) == DialogResult.OK)
                    {
                        _taskId = product.Id;
                        productTask = product;
                        //获取任务列表（数据）
                        var taskChildList = _aliproductTaskService.GetProductList(product.Id);
                        // Keywords and products are restored only when the task has both product
                        // rows and keyword data. Otherwise _taskId is still set, and the next
                        // start adds to that task with whatever keywords are entered.
                        if (taskChildList != null && taskChildList.Count > 0 && !string.IsNullOrWhiteSpace(product.Data))
                        {
                            //绑定关键词列表
                            hyKeysList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<HyKeyWordDto>>(product.Data);
                            BindKeyWordList(hyKeysList);
                            //更新表格数据
                            List<AliItemResponseDto> aliItems = new List<AliItemResponseDto>();
                            // Rows with blank ProductData, or whose JSON deserializes to null, are
                            // skipped.
                            taskChildList.ToList().ForEach(e =>
                            {
                                if (!string.IsNullOrWhiteSpace(e.ProductData))
                                {
                                    var model = Newtonsoft.Json.JsonConvert.DeserializeObject<AliItemResponseDto>(e.ProductData);
                                    if (model != null)
                                        aliItems.Add(model);
                                }
                            });
                            // The blank keyword keeps each item's stored keyword, and needSave 0
                            // prevents inserting the rows again.
                            UpdateTableData(aliItems, "", 0);
                        }
                    }
                    else
                    {
                        //清理数据
                        ClearTaskData();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError("采集1688商品初始化数据出错:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 清理上次采集任务数据
        /// </summary>
        private void ClearTaskData()
        {
            try
            {
                // _taskId is reset before deletion so the next start creates a new task row.
                _taskId = 0;
                // The unfinished task is looked up again here rather than taken from InitData.
                var task = _aliproductTaskService.GetNotFinishTask(userId: userId, type: 0);
                //异步清理数据
                Task.Factory.StartNew(() =>
                {
                    if (task != null && task.Id > 0)
                    {
                        _aliproductTaskService.DeleteTask(task);
                        _aliproductTaskService.DeleteProductList(productId: 0);
                    }
                });
            }
            catch (Exception ex)
            {
                logger.LogError("清理上次采集任务数据出错:" + ex.Message, ex);
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="list"></param>
        public string SaveFile(List<string> list, int type, bool isCsv)
        {
            // The returned value is the directory, not the file path.
            string directory = $"{AppDomain.CurrentDomain.BaseDirectory}导出数据\\关键词采集\\";
            string filePath = "";
            // A type other than 0, 1 or 2 leaves the name empty, so only the extension is appended
            // to the directory.
            switch (type)
            {
                case 0:
                    filePath = directory + "全部字段" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    break;

                case 1:
                    filePath = directory + "链接" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    break;

                case 2:
                    filePath = directory + "链接+标题" + DateTime.Now.ToString("yyyyMMddHHmmss"); break;
            }
            // isCsv picks only the extension. exportBtn_Click passes false.
            if (isCsv)
                filePath += ".csv";
            else
                filePath += ".txt";

            // The helper receives both the full file path and the directory.
            CsvHelper.SaveCSVOrTxt(list, filePath, directory);
            return directory;
        }

        private void datatable_CellClick(object sender, AntdUI.TableClickEventArgs e)
        {
            // Records that are not AliItemResponseDto give null here and are ignored.
            var item = e.Record as AliItemResponseDto;
            // Column index 3 is the url column because of the order set in BindDataTableHeader.
            // Adding or moving a column before it changes which cell opens the link.
            if (item != null && e.ColumnIndex == 3 && !string.IsNullOrEmpty(item.url))
            {
                // Shell execution hands the link to the system's default handler instead of
                // starting it as a program.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(item.url);
                processStartInfo.UseShellExecute = true;
                Process.Start(processStartInfo);
            }
        }

        /// <summary>
        /// 用户权限判断
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private async Task<bool> UserAuth(object sender)
        {
            // The sender must be an AntdUI.Button, because its caption is recorded in the
            // operation name sent to GetPermission.
            var btnStr = ((AntdUI.Button)sender).Text;
            // A non-empty token is treated as logged in. The permission call below then decides
            // whether the action is allowed.
            var usertoken = await _soltefenAPIService.GetAuthToken();
            // The login dialog is shown only when no token exists. If it is cancelled, the token
            // stays empty and the warning below is shown.
            if (string.IsNullOrEmpty(usertoken))
            {
                var form = Program.ServiceProvider.GetRequiredService<UserLoginForm>();
                var result = form.ShowDialog();
                // Any other dialog result falls through to the empty-token check below.
                if (result == DialogResult.OK)
                {
                    string token = await _soltefenAPIService.GetAuthToken();
                    usertoken = token;
                    if (string.IsNullOrEmpty(usertoken))
                    {
                        return false;
                    }
                }
            }
            if (string.IsNullOrEmpty(usertoken))
            {
                AntdUIMessageBox.ModalShow(this, "提示", "请登录之后再进行操作！", AntdUI.TType.Warn);
                return false;
            }
            // Awaited before the permission request. Its result is not read here.
            await _userInfoService.GetUserInfoAsync();

            // Each button that calls this sends its own caption, so start and export are checked
            // separately.
            Domain.Models.Request.UserOperationRecordRequest request = new Domain.Models.Request.UserOperationRecordRequest
            {
                SaleProductType = 2,
                FunName = $"1688关键词采集/{btnStr}"
            };
            var permission = await _userInfoService.GetPermission(request);
            // A missing permission result is treated the same as not being logged in. A failed
            // result shows the message returned with it.
            if (permission == null)
            {
                AntdUIMessageBox.ModalShow(this, "提示", "请登录之后再进行操作！", AntdUI.TType.Warn);
                return false;
            }
            else if (permission != null && !permission.Success)
            {
                AntdUIMessageBox.ModalShow(this, "提示", permission.ErrorMessage, AntdUI.TType.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// components is disposed only when it is non-null. The base call disposes the child
        /// controls added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two panels. The left panel holds keyword input, filters and start/stop, and the
        /// right panel holds the result table with the export and open buttons. Default texts set
        /// here, such as page 1, delay 500, price and sales from 0 to 9999999 and csv checked, are
        /// what the control shows when no saved settings exist.
        /// </summary>
        private void InitializeComponent()
        {
            settingpanel = new AntdUI.Panel();
            maxsale_input = new AntdUI.Input();
            minsale_input = new AntdUI.Input();
            maxprice_input = new AntdUI.Input();
            minprice_input = new AntdUI.Input();
            minordernum = new AntdUI.Input();
            stopBtn = new AntdUI.Button();
            startBtn = new AntdUI.Button();
            show_chckbox = new AntdUI.Checkbox();
            bh_checkbox = new AntdUI.Checkbox();
            ssbxhfh_checkbox = new AntdUI.Checkbox();
            yfx_checkbox = new AntdUI.Checkbox();
            dfby_checkbox = new AntdUI.Checkbox();
            label6 = new AntdUI.Label();
            why_checkbox = new AntdUI.Checkbox();
            txt_radio = new AntdUI.Radio();
            csv_radio = new AntdUI.Radio();
            save_select = new AntdUI.Select();
            label5 = new AntdUI.Label();
            label4 = new AntdUI.Label();
            order_select = new AntdUI.Select();
            label3 = new AntdUI.Label();
            label2 = new AntdUI.Label();
            salecount_label = new AntdUI.Label();
            sleep_input = new AntdUI.Input();
            sleep_label = new AntdUI.Label();
            label1 = new AntdUI.Label();
            price_label = new AntdUI.Label();
            page_input = new AntdUI.Input();
            page_lblel = new AntdUI.Label();
            keyWordListtable = new AntdUI.Table();
            tip_lable = new AntdUI.Label();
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
            settingpanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            settingpanel.Controls.Add(maxsale_input);
            settingpanel.Controls.Add(minsale_input);
            settingpanel.Controls.Add(maxprice_input);
            settingpanel.Controls.Add(minprice_input);
            settingpanel.Controls.Add(minordernum);
            settingpanel.Controls.Add(stopBtn);
            settingpanel.Controls.Add(startBtn);
            settingpanel.Controls.Add(show_chckbox);
            settingpanel.Controls.Add(bh_checkbox);
            settingpanel.Controls.Add(ssbxhfh_checkbox);
            settingpanel.Controls.Add(yfx_checkbox);
            settingpanel.Controls.Add(dfby_checkbox);
            settingpanel.Controls.Add(label6);
            settingpanel.Controls.Add(why_checkbox);
            settingpanel.Controls.Add(txt_radio);
            settingpanel.Controls.Add(csv_radio);
            settingpanel.Controls.Add(save_select);
            settingpanel.Controls.Add(label5);
            settingpanel.Controls.Add(label4);
            settingpanel.Controls.Add(order_select);
            settingpanel.Controls.Add(label3);
            settingpanel.Controls.Add(label2);
            settingpanel.Controls.Add(salecount_label);
            settingpanel.Controls.Add(sleep_input);
            settingpanel.Controls.Add(sleep_label);
            settingpanel.Controls.Add(label1);
            settingpanel.Controls.Add(price_label);
            settingpanel.Controls.Add(page_input);
            settingpanel.Controls.Add(page_lblel);
            settingpanel.Controls.Add(keyWordListtable);
            settingpanel.Controls.Add(tip_lable);
            settingpanel.Controls.Add(InputBtn);
            settingpanel.Controls.Add(parseBtn);
            settingpanel.Location = new Point(12, 12);
            settingpanel.Name = "settingpanel";
            settingpanel.Size = new Size(487, 775);
            settingpanel.TabIndex = 0;
            settingpanel.Text = "粘贴关键词";
            // 
            // maxsale_input
            // 
            maxsale_input.Location = new Point(378, 479);
            maxsale_input.Name = "maxsale_input";
            maxsale_input.Size = new Size(90, 32);
            maxsale_input.TabIndex = 37;
            maxsale_input.Text = "9999999";
            // 
            // minsale_input
            // 
            minsale_input.Location = new Point(264, 482);
            minsale_input.Name = "minsale_input";
            minsale_input.Size = new Size(90, 32);
            minsale_input.TabIndex = 36;
            minsale_input.Text = "0";
            // 
            // maxprice_input
            // 
            maxprice_input.Location = new Point(378, 442);
            maxprice_input.Name = "maxprice_input";
            maxprice_input.Size = new Size(90, 32);
            maxprice_input.TabIndex = 35;
            maxprice_input.Text = "9999999";
            // 
            // minprice_input
            // 
            minprice_input.Location = new Point(264, 442);
            minprice_input.Name = "minprice_input";
            minprice_input.Size = new Size(90, 32);
            minprice_input.TabIndex = 34;
            minprice_input.Text = "0";
            // 
            // minordernum
            // 
            minordernum.Location = new Point(378, 520);
            minordernum.Name = "minordernum";
            minordernum.Size = new Size(90, 32);
            minordernum.TabIndex = 33;
            // 
            // stopBtn
            // 
            stopBtn.BorderWidth = 1F;
            stopBtn.DefaultBorderColor = SystemColors.ActiveBorder;
            stopBtn.ForeColor = Color.Black;
            stopBtn.Location = new Point(121, 729);
            stopBtn.Name = "stopBtn";
            stopBtn.Size = new Size(100, 42);
            stopBtn.TabIndex = 32;
            stopBtn.Text = "停止采集";
            stopBtn.Click += stopBtn_Click;
            // 
            // startBtn
            // 
            startBtn.BorderWidth = 1F;
            startBtn.ForeColor = Color.White;
            startBtn.Location = new Point(15, 729);
            startBtn.Name = "startBtn";
            startBtn.Size = new Size(100, 42);
            startBtn.TabIndex = 31;
            startBtn.Text = "开始采集";
            startBtn.Type = AntdUI.TTypeMini.Primary;
            startBtn.Click += startBtn_Click;
            // 
            // show_chckbox
            // 
            show_chckbox.AutoCheck = true;
            show_chckbox.BackColor = Color.Transparent;
            show_chckbox.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            show_chckbox.Location = new Point(15, 695);
            show_chckbox.Name = "show_chckbox";
            show_chckbox.Size = new Size(100, 23);
            show_chckbox.TabIndex = 30;
            show_chckbox.Text = "跟随显示";
            // 
            // bh_checkbox
            // 
            bh_checkbox.AutoCheck = true;
            bh_checkbox.BackColor = Color.Transparent;
            bh_checkbox.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            bh_checkbox.Location = new Point(351, 655);
            bh_checkbox.Name = "bh_checkbox";
            bh_checkbox.Size = new Size(109, 23);
            bh_checkbox.TabIndex = 29;
            bh_checkbox.Text = "7+天包换";
            // 
            // ssbxhfh_checkbox
            // 
            ssbxhfh_checkbox.AutoCheck = true;
            ssbxhfh_checkbox.BackColor = Color.Transparent;
            ssbxhfh_checkbox.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            ssbxhfh_checkbox.Location = new Point(235, 655);
            ssbxhfh_checkbox.Name = "ssbxhfh_checkbox";
            ssbxhfh_checkbox.Size = new Size(109, 23);
            ssbxhfh_checkbox.TabIndex = 28;
            ssbxhfh_checkbox.Text = "48小时发货";
            // 
            // yfx_checkbox
            // 
            yfx_checkbox.AutoCheck = true;
            yfx_checkbox.BackColor = Color.Transparent;
            yfx_checkbox.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            yfx_checkbox.Location = new Point(121, 655);
            yfx_checkbox.Name = "yfx_checkbox";
            yfx_checkbox.Size = new Size(110, 23);
            yfx_checkbox.TabIndex = 27;
            yfx_checkbox.Text = "赠送运费险";
            // 
            // dfby_checkbox
            // 
            dfby_checkbox.AutoCheck = true;
            dfby_checkbox.BackColor = Color.Transparent;
            dfby_checkbox.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            dfby_checkbox.Location = new Point(15, 655);
            dfby_checkbox.Name = "dfby_checkbox";
            dfby_checkbox.Size = new Size(100, 23);
            dfby_checkbox.TabIndex = 26;
            dfby_checkbox.Text = "代发包邮";
            // 
            // label6
            // 
            label6.BackColor = Color.Transparent;
            label6.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label6.ForeColor = SystemColors.ControlDark;
            label6.Location = new Point(212, 613);
            label6.Name = "label6";
            label6.Size = new Size(248, 23);
            label6.TabIndex = 25;
            label6.Text = "（勾选此功能会使采集速度变慢）";
            // 
            // why_checkbox
            // 
            why_checkbox.AutoCheck = true;
            why_checkbox.BackColor = Color.Transparent;
            why_checkbox.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            why_checkbox.Location = new Point(15, 613);
            why_checkbox.Name = "why_checkbox";
            why_checkbox.Size = new Size(202, 23);
            why_checkbox.TabIndex = 24;
            why_checkbox.Text = "显示过滤无货源商品信息";
            // 
            // txt_radio
            // 
            txt_radio.AutoCheck = true;
            txt_radio.BackColor = Color.Transparent;
            txt_radio.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txt_radio.Location = new Point(385, 573);
            txt_radio.Name = "txt_radio";
            txt_radio.Size = new Size(75, 23);
            txt_radio.TabIndex = 23;
            txt_radio.Text = "txt格式";
            // 
            // csv_radio
            // 
            csv_radio.AutoCheck = true;
            csv_radio.BackColor = Color.Transparent;
            csv_radio.Checked = true;
            csv_radio.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            csv_radio.Location = new Point(298, 573);
            csv_radio.Name = "csv_radio";
            csv_radio.Size = new Size(85, 23);
            csv_radio.TabIndex = 22;
            csv_radio.Text = "csv格式";
            // 
            // save_select
            // 
            save_select.Location = new Point(91, 564);
            save_select.Name = "save_select";
            save_select.Size = new Size(192, 38);
            save_select.TabIndex = 21;
            // 
            // label5
            // 
            label5.BackColor = Color.Transparent;
            label5.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label5.Location = new Point(15, 573);
            label5.Name = "label5";
            label5.Size = new Size(85, 22);
            label5.TabIndex = 20;
            label5.Text = "保存方式：";
            // 
            // label4
            // 
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label4.Location = new Point(298, 528);
            label4.Name = "label4";
            label4.Size = new Size(85, 22);
            label4.TabIndex = 18;
            label4.Text = "起订量 ≤：";
            // 
            // order_select
            // 
            order_select.Location = new Point(91, 519);
            order_select.Name = "order_select";
            order_select.Size = new Size(192, 38);
            order_select.TabIndex = 17;
            // 
            // label3
            // 
            label3.BackColor = Color.Transparent;
            label3.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label3.Location = new Point(15, 528);
            label3.Name = "label3";
            label3.Size = new Size(85, 22);
            label3.TabIndex = 16;
            label3.Text = "排序方式：";
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label2.Location = new Point(360, 489);
            label2.Name = "label2";
            label2.Size = new Size(10, 22);
            label2.TabIndex = 14;
            label2.Text = "-";
            // 
            // salecount_label
            // 
            salecount_label.BackColor = Color.Transparent;
            salecount_label.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            salecount_label.Location = new Point(196, 489);
            salecount_label.Name = "salecount_label";
            salecount_label.Size = new Size(87, 22);
            salecount_label.TabIndex = 12;
            salecount_label.Text = "商品销量：";
            // 
            // sleep_input
            // 
            sleep_input.Location = new Point(91, 482);
            sleep_input.Name = "sleep_input";
            sleep_input.Size = new Size(90, 32);
            sleep_input.TabIndex = 11;
            sleep_input.Text = "500";
            // 
            // sleep_label
            // 
            sleep_label.BackColor = Color.Transparent;
            sleep_label.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            sleep_label.Location = new Point(15, 489);
            sleep_label.Name = "sleep_label";
            sleep_label.Size = new Size(85, 22);
            sleep_label.TabIndex = 10;
            sleep_label.Text = "采集延迟：";
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label1.Location = new Point(360, 449);
            label1.Name = "label1";
            label1.Size = new Size(10, 22);
            label1.TabIndex = 8;
            label1.Text = "-";
            // 
            // price_label
            // 
            price_label.BackColor = Color.Transparent;
            price_label.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            price_label.Location = new Point(196, 449);
            price_label.Name = "price_label";
            price_label.Size = new Size(87, 22);
            price_label.TabIndex = 6;
            price_label.Text = "商品价格：";
            // 
            // page_input
            // 
            page_input.Location = new Point(91, 442);
            page_input.Name = "page_input";
            page_input.Size = new Size(90, 32);
            page_input.TabIndex = 5;
            page_input.Text = "1";
            // 
            // page_lblel
            // 
            page_lblel.BackColor = Color.Transparent;
            page_lblel.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            page_lblel.Location = new Point(15, 449);
            page_lblel.Name = "page_lblel";
            page_lblel.Size = new Size(85, 22);
            page_lblel.TabIndex = 4;
            page_lblel.Text = "采集页数：";
            // 
            // keyWordListtable
            // 
            keyWordListtable.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            keyWordListtable.Location = new Point(15, 90);
            keyWordListtable.Name = "keyWordListtable";
            keyWordListtable.Size = new Size(453, 346);
            keyWordListtable.TabIndex = 3;
            // 
            // tip_lable
            // 
            tip_lable.BackColor = Color.Transparent;
            tip_lable.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tip_lable.ForeColor = SystemColors.ControlDark;
            tip_lable.Location = new Point(15, 55);
            tip_lable.Name = "tip_lable";
            tip_lable.Size = new Size(400, 29);
            tip_lable.TabIndex = 2;
            tip_lable.Text = "已复制的关键词点击粘贴按钮（关键词一行一个）";
            // 
            // InputBtn
            // 
            InputBtn.BorderWidth = 1F;
            InputBtn.DefaultBorderColor = Color.FromArgb(22, 119, 255);
            InputBtn.ForeColor = Color.FromArgb(22, 119, 255);
            InputBtn.Location = new Point(121, 13);
            InputBtn.Name = "InputBtn";
            InputBtn.Size = new Size(110, 42);
            InputBtn.TabIndex = 1;
            InputBtn.Text = "手动输入关键词";
            InputBtn.Click += InputBtn_Click;
            // 
            // parseBtn
            // 
            parseBtn.BorderWidth = 1F;
            parseBtn.DefaultBorderColor = Color.FromArgb(22, 119, 255);
            parseBtn.ForeColor = Color.FromArgb(22, 119, 255);
            parseBtn.Location = new Point(15, 13);
            parseBtn.Name = "parseBtn";
            parseBtn.Size = new Size(100, 42);
            parseBtn.TabIndex = 0;
            parseBtn.Text = "粘贴关键词";
            parseBtn.Click += parseBtn_Click;
            // 
            // tablepanel
            // 
            tablepanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tablepanel.Controls.Add(datatable);
            tablepanel.Controls.Add(openBtn);
            tablepanel.Controls.Add(exportBtn);
            tablepanel.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tablepanel.Location = new Point(512, 12);
            tablepanel.Name = "tablepanel";
            tablepanel.Size = new Size(756, 775);
            tablepanel.TabIndex = 1;
            tablepanel.Text = "panel2";
            // 
            // datatable
            // 
            datatable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            datatable.Font = new Font("Microsoft Sans Serif", 9F);
            datatable.Location = new Point(15, 61);
            datatable.Name = "datatable";
            datatable.Size = new Size(741, 711);
            datatable.TabIndex = 35;
            datatable.Text = "table2";
            datatable.CellClick += datatable_CellClick;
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
            openBtn.Click += openBtn_Click;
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
            exportBtn.Click += exportBtn_Click;
            // 
            // KeyWordCollectionForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(tablepanel);
            Controls.Add(settingpanel);
            Name = "KeyWordCollectionForm";
            Size = new Size(1268, 786);
            settingpanel.ResumeLayout(false);
            tablepanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
