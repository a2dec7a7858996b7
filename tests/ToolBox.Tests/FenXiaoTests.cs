using System.Net;
using System.Windows.Forms;
using ApiServer;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using ToolBox.Common;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Host.Dtos.AliFenXiao;
using ToolBox.Host.View.AliFenXiaoView;
using Xunit;
using static ToolBox.Tests.HostApp;

namespace ToolBox.Tests;

/// <summary>
/// The 1688 distribution tabs against the stand-in server: each job from its buttons, behind the
/// paid-subscription gate (the account is marked paid in-process unless a test says otherwise).
/// </summary>
public class FenXiaoTests
{
    private const string Offer = "https://detail.1688.com/offer/";

    [Fact]
    public void Keyword_collection_gathers_each_keyword_within_the_price_bounds_and_exports_txt_and_xlsx()
    {
        using var env = new Env();
        var form = env.Show(env.App.Get<KeyWordCollectionForm>());
        env.App.Dialogs.On<PasteWordForm>(f => { Field<Control>(f, "txtUrls").Text = "T恤\r\n连衣裙"; Call(f, "startBtn_Click"); });
        Click(form, "InputBtn");
        Field<Control>(form, "minprice_input").Text = "19.9";
        Field<Control>(form, "sleep_input").Text = "600";
        Field<AntdUI.Radio>(form, "txt_radio").Checked = true;
        Field<AntdUI.Select>(form, "save_select").SelectedValue = 1;
        env.Cookie("__cn_logon__=true");
        Click(form, "startBtn");
        Until(() => Field<aliproduct_task>(form, "productTask")?.Status == 1);
        var rows = (List<AliItemResponseDto>)Field<AntdUI.Table>(form, "datatable").DataSource;
        Assert.Equal(new[] { "T恤 655012345679 25.50 640", "连衣裙 655087654321 48.00 356" }, rows.Select(r => $"{r.keyWord} {r.onlineKey} {r.price} {r.saleCount}"));
        Until(() => env.Tasks.GetProductList(Field<int>(form, "_taskId")).Count == 2);

        Click(form, "exportBtn");
        var txt = env.Export("关键词采集", 1).Single();
        Assert.Equal(new[] { Offer + "655012345679.html", Offer + "655087654321.html" }, File.ReadAllLines(txt));
        Field<AntdUI.Radio>(form, "csv_radio").Checked = true;
        Field<AntdUI.Select>(form, "save_select").SelectedValue = 0;
        Click(form, "exportBtn");
        var xlsx = EPPlusHelper.LoadExcel(env.Export("关键词采集", 2).Single(f => f.EndsWith(".xlsx")));
        Assert.Equal(new[] { "关键词", "T恤", "连衣裙" }, xlsx.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));

        // The next open shows the saved conditions and offers no finished task for resume.
        var again = ActivatorUtilities.CreateInstance<KeyWordCollectionForm>(env.App.Provider);
        Assert.Equal(new[] { "19.9", "600", "True" }, new[] { Field<Control>(again, "minprice_input").Text, Field<Control>(again, "sleep_input").Text, Field<AntdUI.Radio>(again, "txt_radio").Checked.ToString() });
        Assert.DoesNotContain(env.App.Dialogs.Seen, s => s.Contains("是否恢复"));

        // Keywords pasted on bare LF lines, with a page count that is no number; a stop pressed while
        // the first keyword's goods are shown ends the run before the third keyword.
        Field<Control>(form, "page_input").Text = "3页";
        Paste(form, "T恤\n连衣裙\n打底衫");
        var keywords = Field<List<HyKeyWordDto>>(form, "hyKeysList");
        Assert.Equal(new[] { "T恤", "连衣裙", "打底衫" }, keywords.Select(k => k.name));
        StopAfter(form, 0, env.Server);
        Click(form, "startBtn");
        Until(() => keywords[1].status == 2);
        rows = (List<AliItemResponseDto>)Field<AntdUI.Table>(form, "datatable").DataSource;
        Assert.Equal(new[] { "T恤 655012345679", "连衣裙 655087654321" }, rows.Select(r => $"{r.keyWord} {r.onlineKey}"));
        Assert.Equal(0, keywords[2].status);
    }

    [Fact]
    public void Link_filter_imports_the_link_column_runs_three_workers_through_the_filters_and_exports()
    {
        using var env = new Env();
        var control = env.Show(env.App.Get<AliLinksFilterControl>());
        var sheet = Path.Combine(env.Temp, "links.xlsx");
        EPPlusHelper.ExpropToExcel(sheet, new List<string> { "序号", "商品链接" },
            new[] { "655012345678", "655012345679", "655087654321", "600000000001" }.Select((id, i) => new[] { (i + 1).ToString(), Offer + id + ".html" }).ToList());
        env.App.Dialogs.On("DialogForm", f => PickFile(f, sheet));
        Click(control, "InputBtn");
        Field<Control>(control, "txt_tasknum").Text = "3";
        Field<Control>(control, "txt_minBatchNum").Text = "2";
        Field<AntdUI.Checkbox>(control, "chk_filtersevenday").Checked = true;
        Click(control, "startBtn");
        Until(() => Field<int>(control, "successCount") == 4);
        var expected = new[] { "√-符合条件", "×-因非7天无理由退货不符被过滤", "×-因发货时效不符被过滤", "×-商品已删除或下架" };
        Assert.Equal(expected, ((List<AliFilterDto>)Field<AntdUI.Table>(control, "datatable").DataSource).Select(r => r.statusName));
        Until(() => env.Tasks.GetNotFinishTask(0, 1) == null);

        Click(control, "exportBtn");
        var rows = EPPlusHelper.LoadExcel(env.Export("链接过滤分析", 1).Single()).Rows.Cast<System.Data.DataRow>();
        Assert.Equal(new[] { "执行结果" }.Concat(expected), rows.Select(r => (string)r[13]));
    }

    /// <summary>
    /// Without a 1688 cookie the start asks for the login (CheckLoginForm); the cookie it stores is
    /// the session the dropship advice needs. A second run after a new paste handles each link once, also
    /// when its start is clicked twice.
    /// </summary>
    [Fact]
    public void Dropship_analysis_signs_in_to_1688_fills_the_advice_filters_by_channel_and_exports_every_row()
    {
        using var env = new Env();
        var control = env.Show(env.App.Get<AliConsignFilterControl>());
        env.App.Dialogs.On<CheckLoginForm>(f => Confirm(f, "__cn_logon__=true; cookie2=abc"));
        Paste(control, Offer + "655012345678.html\n" + Offer + "655087654321.html\n" + Offer + "600000000001.html");
        Field<AntdUI.SelectMultiple>(control, "cmb_md").SelectedValue = new object[] { "抖音" };
        Field<Control>(control, "txt_time").Text = "1";
        Field<Control>(control, "txt_minBatchNum").Text = "5";
        Click(control, "startBtn");
        Until(() => Field<int>(control, "successCount") == 3);
        Assert.Equal("__cn_logon__=true;cookie2=abc", env.App.Get<IMemoryCache>().Get<string>("ToolBox:AliUserCookie"));
        var rows = (List<AliFilterDto>)Field<AntdUI.Table>(control, "datatable").DataSource;
        Assert.Equal(new[] { "淘宝(菜鸟),抖音 1280 √-符合条件", "拼多多 356 ×-因未支持抖音面单被过滤", "  ×-商品已删除或下架" }, rows.Select(r => $"{r.cipherTextChannelList} {r.orderCnt30d} {r.statusName}"));

        Click(control, "exportBtn");
        Assert.Equal(4, EPPlusHelper.LoadExcel(env.Export("链接代发分析", 1).Single()).Rows.Count);

        Paste(control, Offer + "655012345678.html\n" + Offer + "655087654321.html");
        Click(control, "startBtn");
        Click(control, "startBtn");
        Until(() => Field<int>(control, "successCount") >= 2);
        HostApp.Pump(1500);
        Assert.Equal(2, Field<int>(control, "successCount"));
        Assert.Equal(2, env.Tasks.GetProductList(Field<int>(control, "_taskId")).Count);
    }

    /// <summary>
    /// A cookie without a signed-in session gets the safety check's address; the check page's x5sec,
    /// handed back through ValidCaptchaForm, makes the one retry go through. Closing the check, stopping
    /// and starting again brings it back, and its cookie still handles the offer once.
    /// </summary>
    [Fact]
    public void Dropship_analysis_retries_an_offer_once_with_the_cookie_of_the_safety_check()
    {
        using var env = new Env();
        var control = env.Show(env.App.Get<AliConsignFilterControl>());
        env.Cookie("cna=guest");
        Paste(control, Offer + "655012345678.html");
        Field<Control>(control, "txt_minBatchNum").Text = "5";
        Click(control, "startBtn");
        ValidCaptchaForm captcha = null;
        Until(() => (captcha = Application.OpenForms.OfType<ValidCaptchaForm>().FirstOrDefault(f => Source(f)?.Contains("/captcha") == true)) != null);
        Assert.Null(((List<AliFilterDto>)Field<AntdUI.Table>(control, "datatable").DataSource).Single().h48_rate);
        captcha.Close();
        Click(control, "stopBtn");
        Click(control, "startBtn");
        Until(() => captcha.Visible);
        var page = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Source(captcha));
        Confirm(captcha, System.Text.RegularExpressions.Regex.Match(page, @"x5sec=\w+").Value);
        Until(() => Field<int>(control, "successCount") >= 1);
        HostApp.Pump(1500);
        Assert.Equal(1, Field<int>(control, "successCount"));
        Assert.Single(env.Tasks.GetProductList(Field<int>(control, "_taskId")));
        var row = ((List<AliFilterDto>)Field<AntdUI.Table>(control, "datatable").DataSource).Single();
        Assert.Equal("96% √-符合条件", row.h48_rate + " " + row.statusName);
        Assert.False(captcha.Visible);
    }

    /// <summary>
    /// Wangwang ids go through the supplier stand-in; the category dialog's choice is the category
    /// blacklist (not the brand list).
    /// </summary>
    [Fact]
    public void Shop_filter_collects_each_shop_of_a_wangwang_id_or_link_filters_and_exports()
    {
        using var env = new Env();
        var control = env.Show(env.App.Get<FilterShopLinkUserControl>());
        Paste(control, "杭州棉语服饰\r\nhttps://qunshang88.1688.com");
        Until(() => (Field<AntdUI.Table>(control, "keyWordListtable").DataSource as List<HyKeyWordDto>)?.Count == 2);
        env.App.Dialogs.On<SortSettingForm>(f => { Node(f, "连衣裙").Checked = true; Call(f, "startBtn_Click"); });
        Call(control, "button1_Click");
        Field<Control>(control, "txt_deliveryTime").Text = "100";
        Field<Control>(control, "txt_postFee").Text = "10";
        Field<Control>(control, "txt_minBatchNum").Text = "5";
        Field<AntdUI.Checkbox>(control, "chk_filtercategory").Checked = true;
        Field<AntdUI.Checkbox>(control, "chk_filterbrand").Checked = true;
        Field<AntdUI.Checkbox>(control, "chk_filtersevenday").Checked = true;
        env.Cookie("__cn_logon__=true");
        Click(control, "startBtn");
        Until(() => Field<aliproduct_task>(control, "productTask")?.Status == 1);
        var rows = (List<AliFilterDto>)Field<AntdUI.Table>(control, "datatable").DataSource;
        Assert.Equal(new[] { "https://qunshang88.1688.com 655087654321 ×-因类目“连衣裙”不符被过滤",
            "https://shop1mianyu.1688.com 655012345678 √-符合条件", "https://shop1mianyu.1688.com 655012345679 ×-因不支持7天无理由退货被过滤" }, rows.Select(r => $"{r.shopUrl} {MatchLinkUrl.GetLink(r.url).onlinekey} {r.statusName}"));

        Click(control, "exportBtn");
        Assert.Equal(4, EPPlusHelper.LoadExcel(env.Export("店铺商品过滤", 1).Single()).Rows.Count);

        // Pasted again on bare LF lines, with a sales minimum and a stock maximum.
        Paste(control, "杭州棉语服饰\nhttps://qunshang88.1688.com");
        Fill(control, ("minsale_input", "500"), ("maxnum_input", "2000"));
        Click(control, "startBtn");
        Until(() => rows.Count == 6 && Field<AntdUI.Button>(control, "startBtn").Enabled);
        Assert.Equal(new[] { "×-因销量不符被过滤", "×-因库存数不符被过滤", "×-因不支持7天无理由退货被过滤" }, rows.Skip(3).Select(r => r.statusName));

        // A stop pressed while the first shop's goods are read ends the run: the next shop waits if it
        // was not reached, or stays unfinished if its list was being read.
        foreach (var (shops, statuses) in new[] { ("https://shop1mianyu.1688.com\r\nhttps://qunshang88.1688.com", "采集完成,等待采集中"), ("https://qunshang88.1688.com\r\nhttps://shop1mianyu.1688.com", "采集完成,采集中") })
        {
            Paste(control, shops);
            var stopped = StopAfter(control, rows.Count, env.Server);
            Click(control, "startBtn");
            Until(() => stopped() && Field<AntdUI.Button>(control, "startBtn").Enabled);
            Assert.Equal(statuses, string.Join(",", ((List<HyKeyWordDto>)Field<AntdUI.Table>(control, "keyWordListtable").DataSource).Select(s => s.statusName)));
        }

        // A stop while a shop's second page of offers is read leaves that shop unfinished.
        var offers = (Newtonsoft.Json.Linq.JArray)env.Server.Store.Data("offers.json");
        for (var i = 0; i < 22; i++)
        {
            offers.Add(new Newtonsoft.Json.Linq.JObject { ["id"] = "6559000000" + i.ToString("00"), ["memberId"] = "b2b-2207654321c3d4e" });
        }
        Paste(control, "https://qunshang88.1688.com");
        var stop = StopAfter(control, rows.Count + 20, env.Server);
        Click(control, "startBtn");
        Until(() => stop() && Field<AntdUI.Button>(control, "startBtn").Enabled);
        Assert.Equal("采集中", ((List<HyKeyWordDto>)Field<AntdUI.Table>(control, "keyWordListtable").DataSource).Single().statusName);
    }

    /// <summary>
    /// With the supplier service out of reach, the shop links of a paste and of an imported file are
    /// still listed and the wangwang ids are reported as not found.
    /// </summary>
    [Fact]
    public void Shop_filter_lists_the_shop_links_of_a_paste_or_import_when_the_supplier_lookup_fails()
    {
        using var env = new Env();
        env.Server.Stop();
        var control = env.Show(env.App.Get<FilterShopLinkUserControl>());
        string Shops() => string.Join(",", (Field<AntdUI.Table>(control, "keyWordListtable").DataSource as List<HyKeyWordDto>)?.Select(s => s.name) ?? new string[0]);
        Paste(control, "杭州棉语服饰\r\nhttps://qunshang88.1688.com");
        Until(() => Shops() == "https://qunshang88.1688.com");
        var file = Path.Combine(env.Temp, "shops.txt");
        File.WriteAllLines(file, new[] { "广州裙裳工厂", "https://shop1mianyu.1688.com" });
        env.App.Dialogs.On("DialogForm", f => PickFile(f, file));
        Click(control, "InputBtn");
        Until(() => env.App.Dialogs.Seen.Contains("已导入2条商品链接"), () => string.Join(" | ", env.App.Dialogs.Seen));
        Assert.Equal("https://shop1mianyu.1688.com", Shops());
        Assert.Contains("广州裙裳工厂未获取到店铺链接", env.App.Dialogs.Seen);
        // A sheet without a header row: its first row, a shop link, is imported with the rest.
        File.WriteAllLines(file = Path.Combine(env.Temp, "shops.csv"), new[] { "1,https://shop1mianyu.1688.com", "2,https://qunshang88.1688.com" });
        Click(control, "InputBtn");
        Until(() => Shops() == "https://shop1mianyu.1688.com,https://qunshang88.1688.com", Shops);
    }

    /// <summary>The dropship tab's title button edits the list its analysis loads (page type 1).</summary>
    [Fact]
    public void Blacklist_words_are_saved_per_page_and_come_back_on_the_next_open()
    {
        using var env = new Env();
        var control = env.Show(env.App.Get<AliConsignFilterControl>());
        env.App.Dialogs.On<SetFitlerWordForm>(f => { Field<Control>(f, "txtUrls").Text = "连衣裙\r\n打底衫"; Call(f, "startBtn_Click"); });
        Click(control, "btn_title");
        Assert.Equal(new[] { "连衣裙", "打底衫" }, Field<List<string>>(control, "filterTitleList"));
        string shown = null;
        env.App.Dialogs.On<SetFitlerWordForm>(f => { shown = Field<Control>(f, "txtUrls").Text; f.Close(); });
        Click(control, "btn_title");
        Assert.Equal("连衣裙\r\n打底衫", shown);
        var next = ActivatorUtilities.CreateInstance<AliConsignFilterControl>(env.App.Provider);
        Until(() => Field<List<string>>(next, "filterTitleList")?.Count == 2);
    }

    [Fact]
    public void Category_blacklist_searches_selects_inverts_exports_imports_and_saves()
    {
        using var env = new Env();
        var form = env.App.Get<SortSettingForm>();
        var tree = Field<TreeView>(form, "treeView1");
        Assert.Equal(new[] { "女装", "鞋靴" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        string Checked() => string.Join(",", All(tree.Nodes).Where(n => n.Checked).Select(n => n.Text));

        Field<Control>(form, "txt_key").Text = "连衣裙";
        Call(form, "btn_search_Click");
        Assert.Equal(System.Drawing.Color.Blue, Node(form, "连衣裙").ForeColor);
        Field<AntdUI.Checkbox>(form, "chk_filtertitle").Checked = true;
        Assert.Equal("女装,女式T恤,连衣裙,鞋靴,女鞋", Checked());
        Call(form, "btn_cancel_Click");
        Node(form, "连衣裙").Checked = true;
        Call(form, "btn_fx_Click");
        Assert.Equal("女装,女式T恤,鞋靴,女鞋", Checked());

        var file = Path.Combine(env.Temp, "sorts.dat");
        env.App.Dialogs.On("DialogForm", f => PickFile(f, file));
        Call(form, "btn_export_Click");
        Assert.Equal(new[] { "10166", "1038378" }, JsonConvert.DeserializeObject<FilterSortExport>(File.ReadAllText(file)).Top);
        Call(form, "btn_cancel_Click");
        Call(form, "btn_import_Click");
        Assert.Equal("女装,女式T恤,鞋靴,女鞋", Checked());

        Call(form, "startBtn_Click");
        var next = env.App.Get<SortSettingForm>();
        Assert.Equal(new[] { "10166", "127380009", "1038378", "127384001" }, next.GetSortList());
        Assert.Equal("女装,女式T恤,鞋靴,女鞋", string.Join(",", All(Field<TreeView>(next, "treeView1").Nodes).Where(n => n.Checked).Select(n => n.Text)));
    }

    /// <summary>Opening the tabs offers each unfinished task (Status 0) once; a finished one is not offered.</summary>
    [Fact]
    public void Each_tab_offers_its_unfinished_task_for_resume_when_it_opens()
    {
        using var env = new Env();
        var keywords = JsonConvert.SerializeObject(new[] { new HyKeyWordDto { name = "T恤", status = 1, currentCount = 1, totalCount = 2 } });
        var shops = JsonConvert.SerializeObject(new[] { new HyKeyWordDto { name = "https://qunshang88.1688.com", status = 1, currentCount = 1, totalCount = 2 } });
        var row = JsonConvert.SerializeObject(new AliFilterDto { url = Offer + "655012345678.html", statusName = "√-符合条件" });
        foreach (var (type, status, data, child) in new[] { (0, 0, keywords, JsonConvert.SerializeObject(new AliItemResponseDto { title = "女式纯棉短袖T恤" })),
                     (1, 0, "", row), (2, 1, "", row), (3, 0, shops, row) })
        {
            var task = env.Tasks.InsertProductTask(new aliproduct_task { TaskType = type, Status = status, Data = data, Createtime = DateTime.Now, Modifytime = DateTime.Now });
            env.Tasks.InsertProductChildTask(new aliproduct_taskchild { TaskId = task.Id, DataType = type, ProductData = child, Createtime = DateTime.Now });
        }
        var tabs = env.Show(env.App.Get<FenXiaoTabsControl>());
        for (var i = 1; i < 4; i++)
        {
            Field<AntdUI.Tabs>(tabs, "tabs1").SelectedIndex = i;
        }
        Assert.Equal(3, env.App.Dialogs.Seen.Count(s => s.Contains("是否恢复上次未完成")));
        Assert.Equal(new[] { 1, 1, 0, 1 }, new Control[] { env.App.Get<KeyWordCollectionForm>(), env.App.Get<AliLinksFilterControl>(), env.App.Get<AliConsignFilterControl>(), env.App.Get<FilterShopLinkUserControl>() }
            .Select(c => (Field<AntdUI.Table>(c, "datatable").DataSource as System.Collections.IList)?.Count ?? 0));

        // A restored keyword or shop task is marked finished when its next run ends.
        env.Cookie("__cn_logon__=true");
        Click(env.App.Get<KeyWordCollectionForm>(), "startBtn");
        Click(env.App.Get<FilterShopLinkUserControl>(), "startBtn");
        Until(() => env.Tasks.GetNotFinishTask(0, 0) == null && env.Tasks.GetNotFinishTask(0, 3) == null);
    }

    /// <summary>
    /// A link or dropship task resumed when its tab opens holds the rows analysed before: a start counts
    /// them toward the total and ends at once, storing none of them again, and marks the task finished.
    /// </summary>
    [Fact]
    public void A_resumed_link_or_dropship_task_ends_at_its_start_with_each_row_stored_once()
    {
        using var env = new Env();
        env.Cookie("__cn_logon__=true");
        foreach (var type in new[] { 1, 2 })
        {
            var task = env.Tasks.InsertProductTask(new aliproduct_task { TaskType = type, Data = "", Createtime = DateTime.Now, Modifytime = DateTime.Now });
            foreach (var id in new[] { "655012345678", "655087654321" })
            {
                var row = JsonConvert.SerializeObject(new AliFilterDto { url = Offer + id + ".html", statusName = "√-符合条件" });
                env.Tasks.InsertProductChildTask(new aliproduct_taskchild { TaskId = task.Id, DataType = type, OnlineKey = id, ProductData = row, Createtime = DateTime.Now });
            }
            var control = env.Show(type == 1 ? (Control)env.App.Get<AliLinksFilterControl>() : env.App.Get<AliConsignFilterControl>());
            Click(control, "startBtn");
            Until(() => Field<int>(control, "successCount") == 2 && Field<Control>(control, "lbl_state").Text == "执行完成");
            Assert.Equal("2", Field<Control>(control, "lbl_totalcount").Text);
            Assert.Equal(2, env.Tasks.GetProductList(task.Id).Count);
            Until(() => env.Tasks.GetNotFinishTask(0, type) == null);
        }
    }

    /// <summary>A sheet without a header row: its first row, an offer link, is imported with the rest.</summary>
    [Fact]
    public void Link_and_dropship_analyses_import_a_sheet_without_header_from_its_first_row()
    {
        using var env = new Env();
        var sheet = Path.Combine(env.Temp, "links.csv");
        File.WriteAllLines(sheet, new[] { "1," + Offer + "655012345678.html", "2," + Offer + "655087654321.html" });
        env.App.Dialogs.On("DialogForm", f => PickFile(f, sheet));
        foreach (var control in new Control[] { env.App.Get<AliLinksFilterControl>(), env.App.Get<AliConsignFilterControl>() }.Select(env.Show))
        {
            Click(control, "InputBtn");
            Assert.Equal(new[] { Offer + "655012345678.html", Offer + "655087654321.html" }, ((List<AliFilterDto>)Field<AntdUI.Table>(control, "datatable").DataSource).Select(r => r.url));
        }
    }

    /// <summary>
    /// The link analysis on three offers, run again after each change: the dress offer meets each check in
    /// the order they run (bounds included, a blank blacklist word skipped), the other two pass them all.
    /// The blacklists are set through their forms.
    /// </summary>
    [Fact]
    public void Link_filter_rejects_the_offer_that_breaks_each_check_with_its_reason()
    {
        using var env = new Env();
        var control = env.Show(env.App.Get<AliLinksFilterControl>());
        void Words(string button, string words)
        {
            env.App.Dialogs.On<SetFitlerWordForm>(f => { Field<Control>(f, "txtUrls").Text = words; Call(f, "startBtn_Click"); });
            Click(control, button);
        }
        Action Off(string name) => () => Field<AntdUI.Checkbox>(control, name).Checked = false;
        Fill(control, ("txt_deliveryTime", "96"), ("txt_postFee", "5"), ("txt_minBatchNum", "2"), ("minprice_input", "10"), ("maxprice_input", "47.99"), ("minnum_input", "1000"));
        foreach (var name in new[] { "chk_filtertitle", "chk_filterbrand", "chk_filtercargonumber", "chk_filtercategory", "chk_filterisonepase" })
        {
            Field<AntdUI.Checkbox>(control, name).Checked = true;
        }
        Words("btn_title", "\r\n连衣裙");
        Words("btn_brand", "裙裳");
        Words("btn_cargonum", "QS-");
        env.App.Dialogs.On<SortSettingForm>(f => { Node(f, "连衣裙").Checked = true; Call(f, "startBtn_Click"); });
        Click(control, "button1");
        foreach (var (change, result) in new (Action, string)[]
                 {
                     (() => { }, "×-因运费不符被过滤"),
                     (() => Fill(control, ("txt_postFee", "8")), "×-因起批量不符被过滤"),
                     (() => Fill(control, ("txt_minBatchNum", "3")), "×-因价格不符被过滤"),
                     (() => Fill(control, ("maxprice_input", "48")), "×-因库存数不符被过滤"),
                     (() => Fill(control, ("minnum_input", "300")), "×-因标题含有“连衣裙”不符被过滤"),
                     (Off("chk_filtertitle"), "×-因品牌不符被过滤"),
                     (Off("chk_filterbrand"), "×-因货号不符被过滤"),
                     (Off("chk_filtercargonumber"), "×-因类目“连衣裙”不符被过滤"),
                     (Off("chk_filtercategory"), "×-因非一件代发不符被过滤"),
                     (Off("chk_filterisonepase"), "√-符合条件"),
                 })
        {
            change();
            Assert.Equal(new[] { "√-符合条件", "√-符合条件", result }, Run(control, "655012345678", "655012345679", "655087654321"));
        }
    }

    /// <summary>
    /// The dropship analysis on three offers, run again after each change, through the checks after the
    /// channel: the publish range includes its start only, the order count its minimum.
    /// </summary>
    [Fact]
    public void Dropship_analysis_rejects_the_offer_that_breaks_each_check_with_its_reason()
    {
        using var env = new Env();
        var control = env.Show(env.App.Get<AliConsignFilterControl>());
        env.Cookie("__cn_logon__=true");
        Field<AntdUI.SelectMultiple>(control, "cmb_md").SelectedValue = new object[] { "拼多多", "淘宝(菜鸟)" };
        var range = Field<AntdUI.DatePickerRange>(control, "publishRange");
        range.Value = new[] { new DateTime(2024, 3, 18), new DateTime(2024, 5, 2) };
        Fill(control, ("txt_time", "1"), ("minorder_input", "357"), ("txt_minBatchNum", "2"), ("minprice_input", "10"), ("maxprice_input", "47.99"));
        Field<AntdUI.Checkbox>(control, "chk_filterisonepase").Checked = true;
        foreach (var (change, second, third) in new (Action, string, string)[]
                 {
                     (() => { }, "×-因发布时间不符被过滤", "×-因代发订单数不符被过滤"),
                     (() => { range.Value = new[] { new DateTime(2024, 3, 18), new DateTime(2024, 5, 3) }; Fill(control, ("minorder_input", "356")); }, "√-符合条件", "×-因起批量不符被过滤"),
                     (() => Fill(control, ("txt_minBatchNum", "3")), "√-符合条件", "×-因价格不符被过滤"),
                     (() => Fill(control, ("maxprice_input", "48")), "√-符合条件", "×-因不包邮被过滤"),
                     (() => Field<AntdUI.Checkbox>(control, "chk_filterisonepase").Checked = false, "√-符合条件", "√-符合条件"),
                 })
        {
            change();
            Assert.Equal(new[] { "√-符合条件", second, third }, Run(control, "655012345678", "655012345679", "655087654321"));
        }
    }

    /// <summary>An account without a paid subscription is refused at every start and export; nothing runs.</summary>
    [Fact]
    public void Every_start_and_export_is_refused_for_an_unpaid_account()
    {
        using var env = new Env(paid: false);
        var controls = new Control[] { env.App.Get<KeyWordCollectionForm>(), env.App.Get<AliLinksFilterControl>(), env.App.Get<AliConsignFilterControl>(), env.App.Get<FilterShopLinkUserControl>() };
        Paste(controls[1], Offer + "655012345678.html");
        foreach (var control in controls.Select(env.Show))
        {
            Click(control, "startBtn");
            Until(() => env.App.Dialogs.Seen.Count(s => s.Contains("没有操作权限，请充值续订")) == Array.IndexOf(controls, control) * 2 + 1);
            Click(control, "exportBtn");
            Until(() => env.App.Dialogs.Seen.Count(s => s.Contains("没有操作权限，请充值续订")) == Array.IndexOf(controls, control) * 2 + 2);
        }
        Assert.Equal(8, env.App.Dialogs.Seen.Count);
        Assert.All(new[] { 0, 1, 2, 3 }, type => Assert.Null(env.Tasks.GetNotFinishTask(0, type)));
        Assert.False(Directory.Exists(Env.ExportDir));
        Assert.Equal("等待解析", ((List<AliFilterDto>)Field<AntdUI.Table>(controls[1], "datatable").DataSource).Single().statusName);
    }

    private static IEnumerable<TreeNode> All(TreeNodeCollection nodes) =>
        nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

    private static TreeNode Node(Form form, string text) => All(Field<TreeView>(form, "treeView1").Nodes).Single(n => n.Text == text);

    /// <summary>Pastes text from the clipboard with the control's paste button.</summary>
    private static void Paste(Control control, string text)
    {
        Clipboard.SetText(text);
        Click(control, "parseBtn");
        HostApp.Pump(300);
    }

    /// <summary>
    /// Once the tab's table shows a row past the first rows, holds the stand-in's answers and posts a
    /// click of the stop button that lets them go, so the stop comes while the run waits for the
    /// server; tells whether it has.
    /// </summary>
    private static Func<bool> StopAfter(Control control, int rows, StandInServer server)
    {
        var stopped = false;
        var table = Field<AntdUI.Table>(control, "datatable");
        table.Controls[0].Invalidated += (s, e) =>
        {
            if (!stopped && (table.DataSource as System.Collections.IList)?.Count > rows)
            {
                stopped = true;
                Monitor.Enter(server.Store);
                control.BeginInvoke(new Action(() => { Click(control, "stopBtn"); Monitor.Exit(server.Store); }));
            }
        };
        return () => stopped;
    }

    /// <summary>Pastes the offers' links, runs the tab's analysis and returns each row's result.</summary>
    private static string[] Run(Control control, params string[] offers)
    {
        Paste(control, string.Join("\n", offers.Select(id => Offer + id + ".html")));
        Click(control, "startBtn");
        Until(() => Field<int>(control, "successCount") == offers.Length);
        return ((List<AliFilterDto>)Field<AntdUI.Table>(control, "datatable").DataSource).Select(r => r.statusName).ToArray();
    }

    /// <summary>Pastes cookies into the WebView2 stand-in of a form and confirms them.</summary>
    private static void Confirm(Form form, string cookies)
    {
        Until(() => Source(form) != null);
        var page = Field<WebView2>(form, "webView").Controls[0];
        page.Controls.OfType<TextBox>().Single(t => t.Multiline).Text = cookies;
        page.Controls.OfType<System.Windows.Forms.Button>().Single().PerformClick();
    }

    private static string Source(Form form) => Field<WebView2>(form, "webView").CoreWebView2?.Source;

    /// <summary>Names a file in an open or save dialog and confirms it.</summary>
    private static void PickFile(Form dialog, string path)
    {
        dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
        dialog.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
    }

    /// <summary>
    /// The stand-in server, the Host's services pointed at it and a signed-up account (paid unless told
    /// otherwise); the settings and exports the tabs write are removed.
    /// </summary>
    private sealed class Env : IDisposable
    {
        public static readonly string ExportDir = AppDomain.CurrentDomain.BaseDirectory + "导出数据";

        private static readonly string SettingDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting");

        private readonly StandInServer _server = new StandInServer();

        private readonly Form _window = new Form { Width = 1300, Height = 850 };

        public Env(bool paid = true)
        {
            Clean();
            _server.Start();
            App = new HostApp(_server);
            App.SignUp("13900001688", paid);
            Directory.CreateDirectory(Temp);
        }

        public HostApp App { get; }

        public StandInServer Server => _server;

        public IAliproductTaskService Tasks => App.Get<IAliproductTaskService>();

        public string Temp { get; } = Path.Combine(Path.GetTempPath(), "fenxiao-" + Guid.NewGuid().ToString("N"));

        public void Cookie(string cookie) => App.Get<IMemoryCache>().Set("ToolBox:AliUserCookie", cookie);

        /// <summary>Puts a tab's view in a shown window, as MainForm does.</summary>
        public T Show<T>(T control) where T : Control
        {
            _window.Controls.Clear();
            _window.Controls.Add(control);
            _window.Show();
            return control;
        }

        /// <summary>The files of an export folder once there are count of them.</summary>
        public string[] Export(string folder, int count)
        {
            var dir = Path.Combine(ExportDir, folder);
            Until(() => Directory.Exists(dir) && Directory.GetFiles(dir).Length == count);
            return Directory.GetFiles(dir);
        }

        private static void Clean()
        {
            if (Directory.Exists(ExportDir))
            {
                Directory.Delete(ExportDir, true);
            }
            foreach (var name in new[] { "KeyWordSetting", "aliLinkFilterSetting", "ConsignFilterSetting", "shopLinkFilter", "0_FilterSort", "Title", "Title_代发分析", "Brand", "Brand_代发分析", "CargoNumber", "CargoNumber_代发分析" })
            {
                File.Delete(Path.Combine(SettingDir, name + ".xml"));
            }
        }

        public void Dispose()
        {
            App.Dispose();
            _server.Dispose();
            Clean();
            Directory.Delete(Temp, true);
        }
    }
}
