/*
 * Collects the goods of a list of shops and screens each item against limits the user sets. Shop
 * links or seller names come from the clipboard or an imported sheet; names are resolved to shop
 * links through the supplier service, and the list is shown in keyWordListtable and kept in
 * hyKeysList. On start, each unfinished shop is resolved to a member id and paged through GetData.
 * GetProduct fetches each offer's detail, GetFilterData screens it, and UpdateRowItem appends it
 * and stores it under the current task. The task id, the isStop flag and four filter lists are
 * shared by these steps, and an unfinished task is offered for restore when the control is built.
 */
using AntdUI;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Models.Response;
using ToolBox.Domain.Services;
using ToolBox.Host.Dtos.AliFenXiao;
using ToolBox.Host.View.Common;
using ToolBox.Host.View.UserInfo;
using File = System.IO.File;

namespace ToolBox.Host.View.AliFenXiaoView;

public partial class FilterShopLinkUserControl : UserControl
{
    /// <summary>
    /// Holds the login cookie under the key "ToolBox:AliUserCookie", which startBtn_Click reads
    /// before collecting and re-reads after showing the login dialog.
    /// </summary>
    private readonly IMemoryCache _cache;
    private IAliSupplierService _aliSupplierService;
    /// <summary>
    /// Task storage: finds the unfinished type-3 task, inserts and updates the task row, inserts
    /// one child row per collected item, and deletes a discarded task with its rows.
    /// </summary>
    private IAliproductTaskService _aliproductTaskService;
    /// <summary>
    /// Supplies the goods detail for each offer and the auth token checked by UserAuth.
    /// </summary>
    private readonly ISoltefenAPIService _soltefenAPIService;
    /// <summary>
    /// Refreshes the user info and answers the permission request made in UserAuth.
    /// </summary>
    private readonly IUserInfoService _userInfoService;
    /// <summary>
    /// Failures in almost every method are caught and written here instead of being raised to the
    /// caller.
    /// </summary>
    private ILogger<FilterShopLinkUserControl> logger;
    /// <summary>
    /// Current shop list. Set by paste, import or restore and bound to keyWordListtable as the same
    /// list object, so status changes made during collection land in both; start refuses to run
    /// when it is null or empty.
    /// </summary>
    private List<HyKeyWordDto> hyKeysList;
    /// <summary>
    /// Task row of the current run, created in startBtn_Click or restored in InitData; its Status
    /// is set to 1 when the shop loop ends.
    /// </summary>
    private aliproduct_task productTask = null;
    /// <summary>
    /// Zero means no task is active, and startBtn_Click then inserts a new one; ClearTaskData
    /// resets it to 0. Every stored item row carries this value as its TaskId.
    /// </summary>
    private int _taskId;
    /// <summary>
    /// Passed as the user id to the unfinished-task lookup and to each filter-word form's Init.
    /// </summary>
    private int userId = 0;

    /// <summary>
    /// 是否停止解析
    /// </summary>
    private bool isStop = false;
    
    /// <summary>
    /// 关键词解析总条数
    /// </summary>
    int totalCount = 0;

    /// <summary>
    /// 关键词解析成功条数
    /// </summary>
    int successCount = 0;

    /// <summary>
    /// 关键词解析失败条数
    /// </summary>
    int failCount { get;set; }

    /// <summary>
    /// Title words. Null or empty turns the title check off; GetFilterData drops blank entries from
    /// it on first use.
    /// </summary>
    List<string> filterTitleList = null;//过滤词

    /// <summary>
    /// Brand words, matched as substrings of the item's brand attribute; null or empty turns the
    /// brand check off.
    /// </summary>
    List<string> filterBrandList = null;//过滤词

    /// <summary>
    /// Cargo-number words, matched as substrings of the item's cargo-number attribute; null or
    /// empty turns that check off.
    /// </summary>
    List<string> filterCargonumList = null;//货号过滤词

    /// <summary>
    /// Category entries compared with the item's categoryId by exact match, loaded from
    /// SortSettingForm.
    /// </summary>
    List<string> filterCategoryList = null;//类目黑名单



    /// <summary>
    /// 构造
    /// </summary>
    public FilterShopLinkUserControl(IMemoryCache cache, 
                        IAliSupplierService aliSupplierService, 
                        ILogger<FilterShopLinkUserControl> _logger,
                        IAliproductTaskService aliproductTaskService,
                        ISoltefenAPIService soltefenAPIService,
                        IUserInfoService userInfoService)
    {
        // Must run first, since every later step reads or writes the controls it creates.
        InitializeComponent();
        // Fill docking makes the control take the whole area of its parent container.
        Dock = System.Windows.Forms.DockStyle.Fill;
        _cache = cache;
        _aliSupplierService = aliSupplierService;
        _aliproductTaskService = aliproductTaskService;                        
        _soltefenAPIService = soltefenAPIService;
        _userInfoService = userInfoService;
        logger = _logger;
        // The filter lists load on a thread-pool task, so the rest of the constructor does not
        // wait for them. A start made before they arrive finds the lists null, and the title,
        // brand, cargo and category checks then filter nothing.
        Task.Factory.StartNew(() =>
        {
            GetFilterListData();
        });
        
        // Restores the saved inputs and check boxes from shopLinkFilter.xml, the file
        // startBtn_Click writes before each run.
        InitSettingData();
        // Columns are added before InitData may assign a DataSource to either table.
        BindWordListTableHeader();
        BindDataTableHeader();
        // May open a modal prompt, so it runs after the tables are ready to show restored rows.
        InitData();
    }



    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        try
        {
            // Type 3 is the task type this control writes at start and the data type of its item
            // rows.
            var task = _aliproductTaskService.GetNotFinishTask(userId, 3);
            if (task != null && task.Id > 0)
            {
                // On OK the task is adopted; on any other answer ClearTaskData deletes it and its
                // rows, so the prompt is not offered again.
                if (AntdUI.Modal.open(FindForm(), "温馨提示", "是否恢复上次未完成采集数据？", TType.Info) == DialogResult.OK)
                {
                    // Keeping the id means a later start does not insert a new task, and new rows
                    // are added under this one.
                    _taskId = task.Id;
                    productTask = task;
                    var productList = _aliproductTaskService.GetProductList(task.Id);
                    // Rows are shown only when the task has both stored items and a saved shop
                    // list; otherwise the task is still adopted but both tables stay empty.
                    if (productList != null && productList.Count > 0 && !string.IsNullOrWhiteSpace(task.Data))
                    {
                        // Data is the shop list serialized when the task was inserted, so each
                        // restored shop carries the status it had at that moment, not its status
                        // when work stopped.
                        hyKeysList = JsonConvert.DeserializeObject<List<HyKeyWordDto>>(task.Data);
                        BindKeyWordList(hyKeysList);
                        var aliItems = new List<AliFilterDto>();
                        productList.ToList().ForEach(e =>
                        {
                            if (!string.IsNullOrWhiteSpace(e.ProductData))
                            {
                                // Each ProductData is the AliFilterDto JSON written by
                                // UpdateRowItem, so restored rows keep their stored id and result
                                // text.
                                var aliItem = JsonConvert.DeserializeObject<AliFilterDto>(e.ProductData);
                                if (aliItem != null)
                                {
                                    aliItems.Add(aliItem);
                                }
                            }
                        });
                        // Only rows that had a goods detail were stored, so rows marked as deleted
                        // or off shelf do not come back.
                        datatable.DataSource = aliItems;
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
            // The restore is abandoned on error and the control opens with whatever was bound
            // before the failure.
            logger.LogError("采集1688商品初始化数据出错:" + ex.Message, ex);
        }
    }

    /// <summary>
    /// 绑定关键词列表表头
    /// </summary>
    private void BindWordListTableHeader()
    {
        // The first argument of each column is the key read from the bound HyKeyWordDto rows.
        keyWordListtable.Columns.Add(new Column("id", "序号"));
        keyWordListtable.Columns.Add(new Column("name", "店铺链接"));
        // The numeric status stays hidden; BindKeyWordList turns it into the statusName text shown
        // in the next column.
        keyWordListtable.Columns.Add(new Column("status", "采集状态") { Visible = false });
        keyWordListtable.Columns.Add(new Column("statusName", "采集状态"));
    }


    /// <summary>
    /// 绑定数据表格表头
    /// </summary>
    private void BindDataTableHeader()
    {
        // EmptyHeader keeps the column headers visible while the table has no rows.
        datatable.EmptyHeader = true;
        datatable.BackColor = Color.White;
        datatable.Gap = 6;
        datatable.ClipboardCopy = true;
        datatable.CheckSize = 13;
        datatable.Columns.Add(new Column("id", "序号"));
        // Column order matters: datatable_CellClick opens the shop link for column index 1 and the
        // goods link for index 2, which these two columns occupy after the id column.
        datatable.Columns.Add(new Column("shopUrl", "店铺链接"));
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
        // statusName holds "√-" plus the pass text, or "×-" plus the reason from GetFilterData.
        datatable.Columns.Add(new Column("statusName", "执行结果"));
    }


    /// <summary>
    /// 获取过滤词
    /// </summary>
    private void GetFilterListData(int type = 0)
    {
        // type selects the list to reload: 0 for all, 1 title, 2 brand, 3 cargo number, 4
        // category.
        try
        {
            if (type == 0 || type == 1)
            {

                // The form is resolved and initialised but never shown here; GetWordList only
                // reads the words already stored for this user and kind.
                var modalForm = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
                if (modalForm != null)
                {
                    modalForm.Init(userId, (int)AliFilterEnum.Title, 3);
                    filterTitleList = modalForm.GetWordList();
                }
            }
            if (type == 0 || type == 2)
            {
                var modalForm = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
                if (modalForm != null)
                {
                    modalForm.Init(userId, (int)AliFilterEnum.Brand, 3);
                    filterBrandList = modalForm.GetWordList();
                }
            }

            if (type == 0 || type == 3)
            {
                var modalForm = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
                if (modalForm != null)
                {
                    modalForm.Init(userId, (int)AliFilterEnum.CargoNumber, 3);
                    filterCargonumList = modalForm.GetWordList();
                }
            }
            if (type == 0 || type == 4)
            {
                // The category list comes from the sort settings form, again without showing it.
                filterCategoryList = Program.ServiceProvider.GetRequiredService<SortSettingForm>().GetSortList();
            }

        }
        catch (Exception ex)
        {
            // A failure stops at the list being loaded, so lists assigned earlier keep their new
            // values and later ones keep their old values.
            logger.LogError("获取过滤词内容出错:" + ex.Message);
        }
    }
    


    /// <summary>
    /// 开始解析
    /// </summary>
    private async void startBtn_Click(object sender, EventArgs e)
    {
        // Login and permission come first; nothing else happens when UserAuth returns false.
        if (!await UserAuth(sender))
        {
            return;
        }
        if (hyKeysList == null || hyKeysList.Count == 0)
        {
            // A warning toast is shown and the button stays enabled.
            AntdUI.Message.warn(FindForm(), "链接不能为空", Font);
            return;
        }
        // Clears a stop left from the previous run, since the flag is only ever set by the stop
        // button.
        isStop = false;
        // Disabled while collecting and enabled again after the shop loop ends, or by GetData when
        // a stop is seen.
        startBtn.Enabled = false;
        // A new task is stored only when none is active. A restored or earlier task keeps its id.
        // productTask is set here or by the restore, and the completion update at the end depends
        // on it.
        if (_taskId == 0)
        {
            // Status 0 is what GetNotFinishTask looks for, so the task can be offered for restore
            // if the run does not reach its end.
            aliproduct_task task = new aliproduct_task();
            task.TaskType = 3;
            task.Createtime = DateTime.Now;
            task.Modifytime = DateTime.Now;
            task.Status = 0;            
            task.UserId = this.userId;
            // A snapshot of the shop list at this moment; later status changes are not written
            // back into Data.
            task.Data = JsonConvert.SerializeObject(hyKeysList);
            // The returned entity carries the id that every item row will reference.
            task = _aliproductTaskService.InsertProductTask(task);
            _taskId = task.Id;
            productTask = task;
        }
        var cookie = _cache.Get<string>("ToolBox:AliUserCookie");
        if (string.IsNullOrWhiteSpace(cookie))
        {
            // The login form is shown modally and the cookie is read again afterwards; if it is
            // still empty, the empty value is passed on to the page requests.
            Program.ServiceProvider.GetRequiredService<CheckLoginForm>().ShowDialog();
            cookie = _cache.Get<string>("ToolBox:AliUserCookie");
        }
        // Only non-blank inputs overwrite the defaults of FilterSetting. The object is saved so
        // InitSettingData can restore it, but GetFilterData reads the controls directly, so edits
        // made during a run apply to the next item.
        FilterSetting filterSetting = new FilterSetting();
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

        LocalSettingHelper<FilterSetting>.SaveSettingData("shopLinkFilter.xml", filterSetting);


        // One instance serves every page request of every shop in this run.
        SearchAliGoods aliGoods = new SearchAliGoods();
        // Iterates the list bound to the table, which is the hyKeysList object after a paste, an
        // import or a restore.
        var shops = (List<HyKeyWordDto>)keyWordListtable.DataSource;
        if (shops != null)
        {
            foreach (var item in shops)
            {
                //检查停止标记
                if (isStop)
                {
                    break;
                }
                // Finished shops (status 2) are skipped, so a second start in the same session
                // picks up only shops that did not finish.
                if (item.status != 2)
                {
                    item.status = 1;
                    item.statusName = "采集中";
                    int page = 1;
                    string domainUrl = GetUrlDomain(item.name);
                    var memberId = await _aliSupplierService.GetMemberIdByShopUrl(domainUrl);
                    // When no member id is found the shop is skipped but keeps status 1 and the
                    // text "采集中", so a later start tries it again.
                    if (!string.IsNullOrWhiteSpace(memberId))
                    {
                        // Each shop is collected to its last page before the next one starts, so
                        // the button and the task status below change once the collection ends.
                        await GetData(item, memberId, domainUrl, page, cookie, aliGoods);
                    }
                }
            }
            // Also reached after a stop breaks the loop, so a stopped run marks the task finished
            // too, and it is not offered for restore next time.
            startBtn.Enabled = true;
            if (_taskId > 0 && productTask != null)
            {
                productTask.Status = 1;
                productTask.Modifytime = DateTime.Now;
                _aliproductTaskService.UpdateProductTask(productTask);
            }
        }
    }

    /// <summary>
    /// 获取供应商商品并分析数据
    /// </summary>
    private async Task GetData(HyKeyWordDto keyWordDto, string memberId, string shopUrl, int page, string cookie, SearchAliGoods aliGoods)
    {
        try
        {
            // Called without await; one page of the shop's offer list is fetched using the member
            // id, page number and cookie.
            var responseData = aliGoods.GetShopProductListData(memberId, page, cookie);
            if (responseData != null)
            {
                if (responseData.offerList != null)
                {
                    foreach (var offerItem in responseData.offerList)
                    {
                        //检查停止标记
                        // A stop leaves the shop unfinished and requests no further page, so the
                        // next start collects the shop again.
                        if (isStop)
                        {
                            startBtn.Enabled = true;
                            return;
                        }
                        // Fields from the list page are a first fill; UpdateRowItem overwrites
                        // title, price, sales and minimum order from the goods detail when that
                        // detail exists.
                        AliFilterDto filterDto = new AliFilterDto();
                        filterDto.shopUrl = shopUrl;
                        filterDto.url = $"https://detail.1688.com/offer/{offerItem.id}.html";
                        filterDto.title = offerItem.subject;
                        filterDto.price = offerItem.price;
                        filterDto.saleCount = DataConvert.ToLong(offerItem.bookedCount);
                        filterDto.minOrderQuantity = DataConvert.ToInt(offerItem.quantityBegin);
                        // Awaited one at a time, so details are requested strictly in list order
                        // and a stop takes effect only between items.
                        await GetProduct(filterDto, offerItem, aliGoods, cookie);
                    }
                    // The shop is marked finished once its last page is processed, so a stop on a
                    // later page leaves it unfinished.
                    if (responseData.hasPage != 1)
                    {
                        keyWordDto.status = 2;
                        keyWordDto.statusName = "采集完成";
                    }
                }
                // hasPage equal to 1 means another page follows. This check also runs when
                // offerList is null, so an empty page still moves on to the next one.
                if (responseData.hasPage == 1)
                {
                    page++;
                    // Waits one second before each further page request.
                    Thread.Sleep(1000);
                    // Each further page adds one nested call, so a shop with five pages ends four
                    // calls deep; a stop inside a deeper call returns through all of them.
                    await GetData(keyWordDto, memberId, shopUrl, page, cookie, aliGoods);
                }
            }
        }
        catch (Exception ex)
        {
            // An error ends paging for this shop; the shop keeps status 1 and is not marked
            // finished.
            logger.LogError("获取供应商店铺商品出错:" + ex.Message, ex);
        }
    }


    /// <summary>
    /// Fetches one goods detail and passes it through screening to the table; a null detail still
    /// yields a row marked deleted or off shelf.
    /// </summary>
    public async Task GetProduct(AliFilterDto item, OfferListItem offerItem, SearchAliGoods aliGoods, string cookie)
    {
        try
        {

            // The detail is requested by offer id through the API service, with the app type set
            // to Ali.
            var goodsDetailData = await _soltefenAPIService.GetGoods((int)SysAppType.Ali, offerItem.id);
            var aliItem = GetFilterData(goodsDetailData);
            // A thrown request error is caught below and no row is added, while a null result adds
            // a row marked as deleted or off shelf.
            UpdateRowItem(item, aliItem);
        }
        catch (Exception ex)
        {
            logger.LogError("获取1688商品出错:" + ex.Message, ex);
        }
    }


    /// <summary>
    /// 分析数据
    /// </summary>
    /// <param name="data"></param>
    private GetTaoBaoGoodsDto GetFilterData(GetTaoBaoGoodsDto data)
    {
        // Checks run in a fixed order and the first one that fails sets filterState to 1 with a
        // reason and returns, so each item carries at most one reason. A null input is returned
        // unchanged as null.
        try
        {
            if (data != null)
            {
                int deliveryTime = DataConvert.ToInt(txt_deliveryTime.Text);
                // Only a positive delivery time is compared: with a limit of 72, an item promising
                // 96 hours is filtered and one reporting 0 passes.
                if (data.deliveryTime > 0 && data.deliveryTime > deliveryTime)
                {
                    data.filterState = 1;
                    data.filterResaon = "因发货时间不符被过滤";
                    return data;
                }
                decimal postFee = DataConvert.ToDecimal(txt_postFee.Text);
                // Postage is checked only when positive. A free-shipping item has it set to 0
                // first, so it passes any non-negative limit; that 0 is also what the table later
                // shows.
                if (data.PostageFee > 0)
                {
                    if (data.freeShipping)
                    {
                        data.PostageFee = 0;
                    }
                    // Example: postage 8 with a limit of 5 and no free shipping is filtered.
                    if (data.PostageFee > postFee)
                    {
                        data.filterState = 1;
                        data.filterResaon = "因运费不符被过滤";
                        return data;
                    }
                }
                if (!string.IsNullOrWhiteSpace(txt_minBatchNum.Text))
                {
                    int minBatchNum = DataConvert.ToInt(txt_minBatchNum.Text);
                    // A limit of 0 or less, or a missing sale info string, skips the check. With
                    // the default limit of 1, an item whose minimum order is 2 is filtered.
                    if (minBatchNum > 0 && !string.IsNullOrWhiteSpace(data.aliSaleInfo))
                    {
                        var saleInfo = JsonConvert.DeserializeObject<SaleInfo>(data.aliSaleInfo);
                        if (saleInfo != null && saleInfo.minOrderQuantity > minBatchNum)
                        {
                            data.filterState = 1;
                            data.filterResaon = "因起批量不符被过滤";
                            return data;
                        }
                    }
                }
                // Both bounds must be filled, min at least 0 and max above 0. The range is
                // inclusive: with 0 and 50, a price of 50 passes and 59.9 is filtered.
                if (!string.IsNullOrWhiteSpace(minprice_input.Text) && !string.IsNullOrWhiteSpace(maxprice_input.Text))
                {
                    decimal minPrice = DataConvert.ToDecimal(minprice_input.Text);
                    decimal maxPrice = DataConvert.ToDecimal(maxprice_input.Text);
                    if (minPrice >= 0 && maxPrice > 0)
                    {
                        // The item price is held as text and converted here before the comparison.
                        decimal currentPrice = DataConvert.ToDecimal(data.price);
                        if (currentPrice < minPrice || currentPrice > maxPrice)
                        {
                            data.filterState = 1;
                            data.filterResaon = "因价格不符被过滤";
                            return data;
                        }
                    }
                }
                // The sales and stock ranges follow the same rule as the price range, on whole
                // numbers.
                if (!string.IsNullOrWhiteSpace(minsale_input.Text) && !string.IsNullOrWhiteSpace(maxsale_input.Text))
                {
                    long minSale = DataConvert.ToLong(minsale_input.Text);
                    long maxSale = DataConvert.ToLong(maxsale_input.Text);
                    if (minSale >= 0 && maxSale > 0 && (data.saleCount < minSale || data.saleCount > maxSale))
                    {
                        data.filterState = 1;
                        data.filterResaon = "因销量不符被过滤";
                        return data;
                    }
                }
                if (!string.IsNullOrWhiteSpace(minnum_input.Text) && !string.IsNullOrWhiteSpace(maxnum_input.Text))
                {
                    int minNum = DataConvert.ToInt(minnum_input.Text);
                    int maxNum = DataConvert.ToInt(maxnum_input.Text);
                    if (minNum >= 0 && maxNum > 0 && (data.num < minNum || data.num > maxNum))
                    {
                        data.filterState = 1;
                        data.filterResaon = "因库存数不符被过滤";
                        return data;
                    }
                }
                // Runs only when the box is checked and the title is not blank; an item with an
                // empty title passes.
                if (chk_filtertitle.Checked && !string.IsNullOrWhiteSpace(data.title))
                {
                    if (filterTitleList != null && filterTitleList.Count > 0)
                    {
                        // Blank entries are removed from the shared field itself, so the pruning
                        // lasts for the rest of the session.
                        filterTitleList = filterTitleList.Where(e => !string.IsNullOrWhiteSpace(e)).ToList();
                        // Takes the first word, in list order, that occurs anywhere in the title.
                        var keyword = filterTitleList.Where(e => !string.IsNullOrWhiteSpace(e) && data.title.IndexOf(e) > -1).FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(keyword))
                        {
                            // Only the reason text is shortened, to 20 characters; the match
                            // itself uses the full word.
                            if (keyword.Length > 20)
                            {
                                keyword = keyword.Substring(0, 20);
                            }
                            data.filterState = 1;
                            data.filterResaon = "因标题含有“" + keyword + "”不符被过滤";
                            return data;
                        }
                    }
                }
                if (chk_filterbrand.Checked && data.attributes != null)
                {
                    // Only an attribute whose key is exactly "品牌" counts here, while UpdateRowItem
                    // shows any attribute whose key contains it.
                    var brand = data.attributes.Where(e => e.Key == "品牌").FirstOrDefault();
                    // Key is null when no attribute matched, which makes the brand check pass.
                    if (brand.Key != null && !string.IsNullOrWhiteSpace(brand.Value))
                    {
                        if (filterBrandList != null && filterBrandList.Count > 0)
                        {
                            filterBrandList = filterBrandList.Where(e => !string.IsNullOrWhiteSpace(e)).ToList();
                            var keyword = filterBrandList.Where(e => !string.IsNullOrWhiteSpace(e) && brand.Value.IndexOf(e) > -1).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(keyword))
                            {
                                data.filterState = 1;
                                data.filterResaon = "因品牌不符被过滤";
                                return data;
                            }
                        }
                    }
                }

                if (chk_filtercargonumber.Checked && data.attributes != null)
                {
                    // Same lookup as the brand check, on the exact key "货号".
                    var cargoNumber = data.attributes.Where(e => e.Key == "货号").FirstOrDefault();
                    if (cargoNumber.Key != null && !string.IsNullOrWhiteSpace(cargoNumber.Value))
                    {
                        if (filterCargonumList != null && filterCargonumList.Count > 0)
                        {
                            filterCargonumList = filterCargonumList.Where(e => !string.IsNullOrWhiteSpace(e)).ToList();
                            var keyword = filterCargonumList.Where(e => !string.IsNullOrWhiteSpace(e) && cargoNumber.Value.IndexOf(e) > -1).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(keyword))
                            {
                                data.filterState = 1;
                                data.filterResaon = "因货号不符被过滤";
                                return data;
                            }
                        }
                    }
                }
                // Category entries are keys of the category blacklist, compared with categoryId.
                if (chk_filtercategory.Checked && filterCategoryList != null && filterCategoryList.Contains(data.categoryId))
                {
                    data.filterState = 1;
                    data.filterResaon = "因类目“" + data.categoryName + "”不符被过滤";
                    return data;
                }
                if (chk_filterisonepase.Checked)
                {
                    // Runs only when the box is checked; an item without one-piece dropshipping
                    // support is filtered.
                    if (!data.isOnePsale)
                    {
                        data.filterState = 1;
                        data.filterResaon = "因非一件代发被过滤";
                        return data;
                    }
                }
                if (chk_filtersevenday.Checked)
                {
                    // Runs only when the box is checked; an item without seven-day no-reason
                    // returns is filtered.
                    if (!data.qtwlybt)
                    {
                        data.filterState = 1;
                        data.filterResaon = "因不支持7天无理由退货被过滤";
                        return data;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // After an error the item is returned with whatever filter state it had, which is
            // unfiltered unless a check had already returned.
            logger.LogError("过滤分析1688商品出错:" + ex.Message, ex);
        }
        return data;
    }

    /// <summary>
    /// 从粘贴板粘贴旺旺号
    /// </summary>
    private async void parseBtn_Click(object sender, EventArgs e)
    {
        try
        {
            // Only text content counts; the else branch handles a clipboard without text, while
            // whitespace-only text does nothing.
            if (Clipboard.ContainsText())
            {
                // Any entry with at least one dot-separated part is treated as a link, for example
                // "shop1.1688.com"; an entry without a dot, such as "seller_a", is treated as a
                // seller name.
                Regex regex = new Regex(@"^(?:http(s)?:\/\/)?[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:\/?#[\]@!\$&'\(\)\*\+,;=.]+$");
                var text = Clipboard.GetText();
                if (!string.IsNullOrWhiteSpace(text))
                {
                    //获取旺旺号列表
                    List<string> wangList = new List<string>();
                    // Single quotes are removed because names are wrapped in single quotes for the
                    // lookup. Line breaks (CRLF or a bare LF) and commas separate entries.
                    var links = text.Replace("'", "").Replace("\r\n", ",").Replace("\n", ",").Split(',');
                    if (links != null && links.Count() > 0)
                    {
                        var hyKeyWordDtos = new List<HyKeyWordDto>();
                        // Stays 0, so every pasted entry starts with a totalCount of 0.
                        var totalPage = 0;
                        foreach (var link in links)
                        {
                            if (!string.IsNullOrWhiteSpace(link))
                            {
                                if (regex.IsMatch(link))
                                {
                                    hyKeyWordDtos.Add(new HyKeyWordDto { name = link, status = 0, totalCount = totalPage });
                                }
                                else
                                {
                                    wangList.Add(link);
                                }
                            }
                        }
                        if (wangList.Count > 0)
                        {
                            // All names go in one request as a quoted, comma-joined string: a and
                            // b become "'a','b'".
                            var shopResponse = await _aliSupplierService.GetSupplierList(string.Join(",", wangList.Select(item => $"'{item}'")));
                            if (shopResponse != null && shopResponse.list != null)
                            {
                                foreach (var item in shopResponse.list)
                                {
                                    if (!string.IsNullOrWhiteSpace(item.wangpuUrl))
                                    {
                                        var shopUrlArr = item.wangpuUrl.Split('?');
                                        if (shopUrlArr != null && shopUrlArr.Length > 0)
                                        {
                                            var shopLink = shopUrlArr[0] + "/page/offerlist.htm";
                                            hyKeyWordDtos.Add(new HyKeyWordDto { name = shopLink, status = 0, totalCount = totalPage });
                                        }
                                    }
                                }
                            }
                            // Names with no exactly equal returned loginId are reported in one
                            // error toast; the found shops are still added.
                            var notFounds = wangList.Except(shopResponse?.list?.Select(p => p.loginId) ?? new List<string>()).ToList();
                            if (notFounds != null && notFounds.Count > 0)
                            {
                                AntdUI.Message.error(FindForm(), string.Join(",", notFounds) + "未获取到店铺链接", Font);
                            }
                        }
                        // Replaces the earlier list entirely. Rows already in the result table are
                        // kept, so ids of new rows continue the existing numbering.
                        hyKeysList = hyKeyWordDtos;
                        BindKeyWordList(hyKeyWordDtos);
                        // Discards any unfinished task so the next start inserts a fresh one for
                        // this list.
                        ClearTaskData();
                        return;
                    }
                }
            }
            else
            {
                // Shown when the clipboard holds no text at all.
                AntdUI.Message.error(FindForm(), "粘贴板内容为空，请复制选中关键词", Font);
            }
        }
        catch (Exception)
        {
            // The exception detail is not logged, and the user sees no message.
            logger.LogError("获取粘贴旺旺号或店铺链接出错");
        }
    }



    /// <summary>
    /// 绑定关键词列表
    /// </summary>
    /// <param name="list"></param>
    private void BindKeyWordList(List<HyKeyWordDto> list)
    {
        try
        {
            if(list != null)
            {
                foreach(var item in list)
                {
                    // An in-progress entry whose counts meet is promoted to finished, for example
                    // status 1 with 3/3 becomes 2, and startBtn_Click then skips it.
                    if(item.status == 1 && item.currentCount == item.totalCount)
                    {
                        item.status = 2;
                    }
                    if(item.status == 0)
                    {
                        item.statusName = "等待采集中";
                    }
                    else if(item.status == 1)
                    {
                        // For example, currentCount 2 and totalCount 5 show as "采集中2/5".
                        item.statusName = $"采集中{item.currentCount}/{item.totalCount}";
                    }
                    else if (item.status == 2)
                    {
                        item.statusName = "采集完成";
                    }
                }
            }
            // Assigned even when the list is null, which empties the table.
            keyWordListtable.DataSource = list;
        }
        catch (Exception ex)
        {
            logger.LogError("加载关键词列表出错:" + ex.Message, ex);
        }
    }

    /// <summary>
    /// 清除本地记录，并停止任务
    /// </summary>
    private void ClearTaskData()
    {
        try
        {
            // Reset at once, so a start made after this call inserts a new task regardless of when
            // the deletion below finishes.
            _taskId = 0;

            // The lookup runs on the calling thread, while the deletion runs on a thread-pool task
            // and is not awaited.
            var task = _aliproductTaskService.GetNotFinishTask(userId, 3);
            Task.Factory.StartNew(() =>
            {
                if (task != null && task.Id > 0)
                {
                    //清除上次未完成分析数据
                    _aliproductTaskService.DeleteTask(task);
                    // Item rows are deleted by data type 3, the value UpdateRowItem writes into
                    // every row.
                    _aliproductTaskService.DeleteProductList(3);
                }
            });

        }
        catch (Exception ex)
        {
            logger.LogError("清理上次采集任务数据出错:" + ex.Message, ex);
        }
    }

    /// <summary>
    /// 从本地导入店铺链接或旺旺号
    /// </summary>
    private void InputBtn_Click(object sender, EventArgs e)
    {
        OpenImportDialog();
    }

    /// <summary>
    /// 获取导入店铺链接或旺旺号
    /// </summary>
    public async void OpenImportDialog()
    {
        try
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The filter string offers spreadsheet, csv and txt files in one entry, and the file
            // is read into a table by EPPlusHelper.LoadExcel.
            dialog.InitialDirectory = @"c:\";
            dialog.Filter = "(excel、txt文件)|*.xls;*.xlsx;*.csv;*.txt;";
            dialog.RestoreDirectory = true;
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var dt = EPPlusHelper.LoadExcel(dialog.FileName);
                if(dt != null && dt.Rows.Count > 0)
                {
                    Regex regex = new Regex(@"^(?:http(s)?:\/\/)?[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:\/?#[\]@!\$&'\(\)\*\+,;=.]+$");
                    List<string> wangList = new List<string>();
                    var hyKeyWordDtos = new List<HyKeyWordDto>();
                    List<string> links = new List<string>();
                    // Column to read links from; 0 unless a header row points elsewhere.
                    int index = 0;
                    for(int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Header detection only looks at row 0, and only when the sheet has more
                        // than one column. If any cell contains "店铺链接" or ".1688.com", that column
                        // is used, and the row is skipped as a header unless that cell is itself a
                        // shop link. Single-column files always keep row 0 and read column 0.
                        if (dt.Rows[i].ItemArray.Length > 1 && i == 0)
                        {
                            var linkIndex = GetLinkIndex(dt.Rows[i].ItemArray);
                            if (linkIndex > -1)
                            {
                                index = linkIndex;
                                if (!DataConvert.ToString(dt.Rows[i].ItemArray[index]).Contains(".1688.com"))
                                {
                                    continue;
                                }
                            }
                        }
                        // Reads the chosen column of every kept row, so with a detected header at
                        // index 2 each later row contributes its third cell.
                        links.Add(dt.Rows[i].ItemArray[index].ToString());
                    }
                    if (links != null && links.Count > 0)
                    {
                        // Duplicates are removed here before classifying, unlike the paste path,
                        // which keeps them.
                        links = links.Distinct().ToList();
                        foreach (var link in links)
                        {
                            if (!string.IsNullOrWhiteSpace(link))
                            {
                                if (regex.IsMatch(link))
                                {
                                    // Classified with the same pattern as in parseBtn_Click, but
                                    // no totalCount is set here.
                                    hyKeyWordDtos.Add(new HyKeyWordDto { name = link, status = 0 });
                                }
                                else
                                {
                                    wangList.Add(link);
                                }
                            }
                        }
                        if(wangList.Count > 0)
                        {
                            // Unresolved names are handled as in parseBtn_Click: one request with
                            // quoted names, then the query part dropped and "/page/offerlist.htm"
                            // appended.
                            var shopResponse = await _aliSupplierService.GetSupplierList(string.Join(",", wangList.Select(item => $"'{item}'")));
                            if (shopResponse != null && shopResponse.list != null)
                            {
                                foreach (var item in shopResponse.list)
                                {
                                    if (!string.IsNullOrWhiteSpace(item.wangpuUrl))
                                    {
                                        var shopUrlArr = item.wangpuUrl.Split('?');
                                        if (shopUrlArr != null && shopUrlArr.Length > 0)
                                        {
                                            var shopLink = shopUrlArr[0] + "/page/offerlist.htm";
                                            hyKeyWordDtos.Add(new HyKeyWordDto { name = shopLink, status = 0 });
                                        }
                                    }
                                }
                            }
                            var notFounds = wangList.Except(shopResponse?.list?.Select(p => p.loginId) ?? new List<string>()).ToList();
                            if (notFounds != null && notFounds.Count > 0)
                            {
                                // Unresolved names are reported in a blocking message box, and
                                // import continues.
                                System.Windows.Forms.MessageBox.Show($"{string.Join(",", notFounds)}未获取到店铺链接");
                            }
                        }
                        hyKeysList = hyKeyWordDtos;
                    }
                    // Binds the result even when no link was read, which empties the shop table.
                    BindKeyWordList(hyKeyWordDtos);
                    // The count is of distinct raw entries, including names that found no shop:
                    // three rows with one duplicate report 2.
                    System.Windows.Forms.MessageBox.Show($"已导入{links.Count}条商品链接");
                    // As with paste, any unfinished task is discarded after an import.
                    ClearTaskData();
                }
            }
        }
        catch(Exception ex)
        {
            // The error is both logged and shown in a message box.
            logger.LogError("导入链接出错:" + ex.Message, ex);
            System.Windows.Forms.MessageBox.Show("导入链接出错:" + ex.Message);
        }
    }
    /// <summary>
    /// 获取链接列的索引
    /// </summary>
    /// <param name="cells"></param>
    /// <returns></returns>
    private int GetLinkIndex(object[] cells)
    {
        // Returns -1 when no cell matches, which leaves the caller reading column 0.
        int index = -1;
        if (cells != null)
        {
            int i = 0;
            foreach (var item in cells)
            {
                if (item != null)
                {
                    if (DataConvert.ToString(item).Contains("店铺链接") || DataConvert.ToString(item).Contains(".1688.com"))
                    {
                        index = i;
                    }
                }
                i++;
            }
        }
        return index;
    }
    public string GetUrlDomain(string shopurl)
    {
        string shopLink = shopurl;
        try
        {
            if (!string.IsNullOrWhiteSpace(shopurl))
            {
                string pattern = @"^(?:https?:\/\/)?(?:www\.)?([^\/:\n\r]+)";
                Match match = Regex.Match(shopurl, pattern);

                if (match.Success)
                {
                    string domain = match.Groups[1].Value; // 获取第一个捕获组的值，即域名  
                    if (!string.IsNullOrWhiteSpace(domain))
                    {
                        shopLink = "https://" + domain;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            logger.LogError("获取店铺链接域名出错,url" + shopurl + ":" + ex.Message, ex);
        }
        return shopLink;
    }

    /// <summary>
    /// 刷新表格
    /// </summary>
    /// <param name="item"></param>
    /// <param name="aliItem"></param>
    public void UpdateRowItem(AliFilterDto item, GetTaoBaoGoodsDto aliItem)
    {        
        // Appends to the list bound to the result table, creating it when the table is empty, so
        // restored rows and earlier runs stay in place.
        var data = (List<AliFilterDto>)datatable.DataSource;
        if(data == null)
        {
            data = new List<AliFilterDto>();
        }
        if (item != null && aliItem != null)
        {
            // Numbers rows one after another: with 10 rows already bound, the new row gets id 11.
            item.id = data.Count + 1;
            item.sellerLoginId = aliItem.SellerLoginId;
            item.title = aliItem.title;
            item.price = DataConvert.ToDouble(aliItem.price);
            item.saleCount = aliItem.saleCount;
            item.num = DataConvert.ToInt(aliItem.inventory);
            // When the reported inventory converts to 0, SKU quantities are summed instead: SKUs
            // holding 5 and 7 give 12.
            if(item.num == 0 && aliItem.skus != null && aliItem.skus.Count > 0)
            {
                item.num = aliItem.skus.Sum(e => DataConvert.ToInt(e.quantity));
            }
            item.postageFee = aliItem.PostageFee.ToString();
            item.isFeeShipping = aliItem.freeShipping ? "包邮" : "不包邮";
            if (aliItem.attributes != null)
            {
                // Takes the first attribute whose key contains "品牌"; a blank value leaves the
                // brand from earlier unchanged.
                var brand = aliItem.attributes.Where(e => e.Key.IndexOf("品牌") > -1).FirstOrDefault().Value;
                if (!string.IsNullOrWhiteSpace(brand))
                {
                    item.brand = brand;
                }
                var cargonumber = aliItem.attributes.Where(e => e.Key.IndexOf("货号") > -1).FirstOrDefault().Value;
                if (!string.IsNullOrWhiteSpace(cargonumber))
                {
                    item.cargonumber = cargonumber;
                }
            }
            item.isOnePsale = aliItem.isOnePsale ? "是" : "否";
            item.deliveryTime = aliItem.deliveryTime.ToString();
            item.qtwlybt = (aliItem.qtwlybt ? "是" : "否");
            item.categoryName = aliItem.categoryName;
            // The minimum order from sale info replaces the quantityBegin value set from the list
            // page.
            if (aliItem.aliSaleInfo != null)
            {
                var saleInfo = JsonConvert.DeserializeObject<SaleInfo>(aliItem.aliSaleInfo);
                if (saleInfo != null)
                {
                    item.minOrderQuantity = saleInfo.minOrderQuantity;
                }
            }
            // Mirrors the filter result: 0 passed, 1 filtered.
            item.status = aliItem.filterState;
            if (aliItem.filterState == 0)
            {
                item.statusName = "√-符合条件";
            }
            else
            {
                item.statusName = "×-" + aliItem.filterResaon;
            }
        }
        else
        {
            // A missing detail still produces a visible row, with status 1 and the deleted or
            // off-shelf text.
            item.status = 1;
            item.statusName = "×-商品已删除或下架";
        }
        data.Add(item);

        // Only rows that have a detail are stored under the task, so the restore in InitData
        // rebuilds these rows alone.
        if (aliItem != null)
        {
            aliproduct_taskchild productchild = new aliproduct_taskchild();
            productchild.OnlineKey = aliItem.itemId;            
            // The whole row is stored as JSON, which is exactly what InitData deserializes on
            // restore.
            productchild.ProductData = JsonConvert.SerializeObject(item);
            productchild.Createtime = DateTime.Now;
            productchild.DataType = 3;            
            productchild.TaskId = _taskId;
            _aliproductTaskService.InsertProductChildTask(productchild);
        }
        // The list is assigned again after every row, including the first time, when a new list
        // was created above.
        this.datatable.DataSource = data;
    }

    /// <summary>
    /// 过滤标题设置
    /// </summary>
    private void btn_title_Click(object sender, EventArgs e)
    {
        // Shows the word editor for titles, then reloads the list after it closes, so the change
        // applies to the next item screened, even during a run.
        var modalForm = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
        if (modalForm != null)
        {
            modalForm.Init(userId, (int)AliFilterEnum.Title, 3);
            modalForm.ShowDialog();
            filterTitleList = modalForm.GetWordList();
        }
    }

    /// <summary>
    /// 过滤品牌设置
    /// </summary>
    private void btn_brand_Click(object sender, EventArgs e)
    {
        // Same flow as the title editor for brand words: show the form, then replace
        // filterBrandList.
        var modalForm = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
        if (modalForm != null)
        {
            modalForm.Init(userId, (int)AliFilterEnum.Brand, 0);
            modalForm.ShowDialog();
            filterBrandList = modalForm.GetWordList();
        }
    }

    /// <summary>
    /// 过滤货号
    /// </summary>
    private void btn_cargonum_Click(object sender, EventArgs e)
    {
        // Same flow for cargo-number words; filterCargonumList is replaced after the dialog
        // closes.
        var modalForm = Program.ServiceProvider.GetRequiredService<SetFitlerWordForm>();
        if (modalForm != null)
        {            
            modalForm.Init(userId, (int)AliFilterEnum.CargoNumber, 0);
            modalForm.ShowDialog();
            filterCargonumList = modalForm.GetWordList();
        }
    }

    /// <summary>
    /// 过滤类目设置
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        // Shows the category settings and then reloads the category list used by GetFilterData.
        var modalForm = Program.ServiceProvider.GetRequiredService<SortSettingForm>();
        if (modalForm != null)
        {
            modalForm.ShowDialog();
            filterCategoryList = modalForm.GetSortList();
        }
    }

    /// <summary>
    /// 导出采集数据
    /// </summary>
    private async void exportBtn_Click(object sender, EventArgs e)
    {
        try
        {
            // The export also passes through the login and permission check, under this button's
            // text.
            if (!await UserAuth(sender))
            {
                return;
            }
            var data = datatable.DataSource;
            if (data != null)
            {
                var bindData = (List<AliFilterDto>)data;
                if (bindData != null)
                {
                    List<string[]> contentList = new List<string[]>();
                    // Fifteen headings in the same order as the values built below; the row id
                    // column is not exported.
                    List<string> headList = new List<string>() { "店铺链接","商品链接","旺旺号","标题","价格", "库存","运费","品牌","货号","一件代发", "发货时间", "七天无理由退换", "类目", "起批量", "执行结果" };
                    foreach (var item in bindData)
                    {

                        string[] items = new string[] {
                            item.shopUrl,
                            item.url,
                            item.sellerLoginId,
                            item.title,
                            DataConvert.ToString(item.price),
                            DataConvert.ToString(item.num),
                            DataConvert.ToString(item.postageFee),
                            DataConvert.ToString(item.brand),
                            DataConvert.ToString(item.cargonumber),
                            DataConvert.ToString(item.isOnePsale),
                            DataConvert.ToString(item.deliveryTime),
                            DataConvert.ToString(item.qtwlybt),
                            DataConvert.ToString(item.categoryName),
                            DataConvert.ToString(item.minOrderQuantity),
                            DataConvert.ToString(item.statusName)
                        };
                        contentList.Add(items);
                    }
                    // The folder sits under the application base directory and is the same one
                    // openBtn_Click opens.
                    string path = AppDomain.CurrentDomain.BaseDirectory + @"导出数据\店铺商品过滤";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // The file is named by the time to the second (yyyyMMddHHmmss), so two exports
                    // within one second target the same name.
                    EPPlusHelper.ExpropToExcel(path + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx", headList, contentList);
                    AntdUI.Message.success(FindForm(), "导出成功,请点击“打开文件位置”查看", Font);
                }
            }
            else
            {
                // Shown only when the table has never had a DataSource; an empty list still
                // exports a sheet with headings only.
                AntdUI.Message.error(FindForm(), "表格数据为空，请采集数据后再导出", Font);
            }
        }
        catch (Exception ex)
        {
            logger.LogError("导出采集数据出错:" + ex.Message, ex);
        }
    }

    /// <summary>
    /// 打开文件位置
    /// </summary>
    private void openBtn_Click(object sender, EventArgs e)
    {
        string path = AppDomain.CurrentDomain.BaseDirectory + @"导出数据\店铺商品过滤";
        if (!Directory.Exists(path))
        {
            // The folder is created first, so the shell has a folder to open even before any
            // export.
            Directory.CreateDirectory(path);
        }
        // UseShellExecute lets the shell open the folder path in its default viewer.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path) { UseShellExecute = true });
    }


    /// <summary>
    /// 采集-停止
    /// </summary>
    private void stopBtn_Click(object sender, EventArgs e)
    {
        // Only sets the flag; the loops notice it at their next check, which is after the current
        // detail request returns.
        isStop = true;
    }

    /// <summary>
    /// 初始化配置信息
    /// </summary>
    private void InitSettingData()
    {
        try
        {
            // Reads the values saved by startBtn_Click; when nothing is saved, the designer
            // defaults remain.
            var filterSetting = LocalSettingHelper<FilterSetting>.GetSettingData("shopLinkFilter.xml");
            if (filterSetting != null)
            {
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
            logger.LogError("初始化配置出错:" +  ex.Message, ex);
        }
    }

    private async Task<bool> UserAuth(object sender)
    {
        //验证是否开通
        string btnStr = ((AntdUI.Button)sender).Text;
        var authToken = await _soltefenAPIService.GetAuthToken();
        if (string.IsNullOrEmpty(authToken))
        {
            // With no token the login form is shown; after OK the token is fetched again and false
            // is returned if it is still empty.
            if (Program.ServiceProvider.GetRequiredService<UserLoginForm>().ShowDialog() == DialogResult.OK)
            {
                authToken = await _soltefenAPIService.GetAuthToken();
                if (string.IsNullOrEmpty(authToken)) return false;
            }                
        }
        // Reached when the login form was closed without OK, which shows the login warning.
        if (string.IsNullOrEmpty(authToken))
        {
            AntdUIMessageBox.ModalShow(this, "提示", "请登录之后再进行操作！", TType.Warn);
            return false;
        }
        // The user info is refreshed before permission is asked for this function.
        await _userInfoService.GetUserInfoAsync();
        var requestDto = new UserOperationRecordRequest()
        {
            SaleProductType = 2,
            FunName = "1688店铺过滤" + "/" + btnStr
        };
        var permission = await _userInfoService.GetPermission(requestDto);
        // A null answer is treated like being logged out.
        if(permission == null)
        {
            AntdUIMessageBox.ModalShow(this, "提示", "请登录之后再进行操作！", TType.Warn);
            return false;
        }
        if (permission != null && !permission.Success)
        {
            // A refusal shows the server's error message and blocks the action.
            AntdUIMessageBox.ModalShow(this, "提示", permission.ErrorMessage, TType.Error);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 单击单元格
    /// </summary>
    private void datatable_CellClick(object sender, TableClickEventArgs e)
    {
        var record = e.Record as AliFilterDto;
        if (record != null)
        {
            // Indexes follow BindDataTableHeader: 1 is the shop link and 2 the goods link; clicks
            // on other columns do nothing.
            if (e.ColumnIndex == 1 && !string.IsNullOrEmpty(record.shopUrl))
            {
                // Opens the link through the shell, which hands it to the default browser.
                Process.Start(new ProcessStartInfo(record.shopUrl) { UseShellExecute = true });
            }
            else if (e.ColumnIndex == 2 && !string.IsNullOrEmpty(record.url))
            {
                Process.Start(new ProcessStartInfo(record.url) { UseShellExecute = true });
            }
        }        
    }

    private delegate void BindTableDataCall(AliFilterDto item, GetTaoBaoGoodsDto aliItem);

    private delegate void SetProgressDelegate();
}
