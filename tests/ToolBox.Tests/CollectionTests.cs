/*
 * Runs the product collection flows against a StandInServer. Tests create tasks through the
 * collection home, the batch form or ITaskService directly. RunJobs then drives the download,
 * conversion and export jobs in turn until the task is exported. Results are checked in the task
 * records and in files under Utils.CurrPath, in folders per export kind, date and item key. Server
 * clears those folders first so files from earlier runs cannot satisfy an assertion. Some tests
 * point one endpoint at a LocalServer with a fixed answer to force failures or sparse items.
 */
using System.Reflection;
using System.Windows.Forms;
using ApiServer;
using Microsoft.Extensions.Caching.Memory;
using MiniExcelLibs;
using Quartz;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Services;
using ToolBox.Host.View.ProductCollectionView;
using ToolBox.Host.View.ProductCollectionView.Dto;
using ToolBox.Infrastructure.Quartz.Job;
using Xunit;
using static ToolBox.Tests.HostApp;

namespace ToolBox.Tests;

/// <summary>
/// 商品采集: tasks made from the collection home and the batch form behind the paid gate, run through
/// the three background jobs against the goods, category and schema stand-in, to the files on disk.
/// </summary>
public class CollectionTests
{
    /// <summary>
    /// Item links whose ids name the export folders checked below.
    /// </summary>
    private const string Ali = "https://detail.1688.com/offer/655012345678.html";
    private const string Taobao = "https://item.taobao.com/item.htm?id=712345678901";
    private const string Tmall = "https://detail.tmall.com/item.htm?id=698765432101";

    /// <summary>
    /// Picture and video exports go to a folder per kind, then today's date, then item key. The
    /// date is taken at each call.
    /// </summary>
    private static string Export(string kind, string key) => Path.Combine(Utils.CurrPath, kind, DateTime.Now.ToString("yyyy-MM-dd"), key);

    [Fact]
    public void A_picture_task_from_the_home_exports_the_pictures_chosen_in_its_settings()
    {
        using var server = Server();
        using var app = new HostApp(server);
        app.SignUp("13900000001", paid: true);
        var view = Home(app, Ali, Taobao);
        // The settings form is left with main, detail and jpg ticked and spec and png unticked,
        // then confirmed. The assertions below read those flags back from the task's saved config.
        app.Dialogs.On<DownloadPictureSettingForm>(form =>
        {
            ((CheckBox)Find(form, "speccheckbox")).Checked = false;
            ((CheckBox)Find(form, "pngcheckbox")).Checked = false;
            ((Button)Find(form, "okbutton")).PerformClick();
        });

        // The home's first child is its start page; it is replaced by the task list once the task
        // is made.
        Click(view.Controls[0], "picButton");
        Until(() => view.Controls[0] is TaskViewControl);

        var task = RunJobs(app);
        var config = task.Config.ToObject<ExportFileConfig>();
        Assert.True(config.downloadMainPic && config.downloadDescPic && config.downloadJpg && !config.downloadSpecPic && !config.downloadPng);
        Assert.Equal(new[] { "主图-1.jpg", "主图-2.jpg" }, Files(Export("导出图片", "655012345678"), "主图"));
        Assert.Equal(new[] { "详情图-1.jpg" }, Files(Export("导出图片", "655012345678"), "详情图"));
        // With spec unticked no spec folder is written, and Files returns an empty array.
        Assert.Empty(Files(Export("导出图片", "655012345678"), "规格图"));
        // t2.png is left out with the png format unticked.
        Assert.Equal(new[] { "主图-1.jpg" }, Files(Export("导出图片", "712345678901"), "主图"));
    }

    [Fact]
    public void A_video_task_from_the_batch_form_exports_the_items_video()
    {
        using var server = Server();
        using var app = new HostApp(server);
        app.SignUp("13900000002", paid: true);
        var list = app.Get<ProductMainViewControl>().TaskView;
        app.Dialogs.On<BatchCollectionForm>(form =>
        {
            ((RadioButton)Find(form, "videoradio")).Checked = true;
            // The link is pasted with a label before it, and the form still takes the task from
            // it.
            Find(form, "input").Text = "链接：" + Ali;
            ((Button)Find(form, "okbutton")).PerformClick();
        });

        Click(list, "createtaskbutton");
        // Two entries: the batch form and the success tip that follows it.
        Until(() => app.Dialogs.Seen.Count == 2);

        Assert.Equal(new[] { nameof(BatchCollectionForm), "✔ 提示\n已添加任务列表！" }, app.Dialogs.Seen);
        var task = RunJobs(app);
        Assert.Equal(((int)TaskType.视频, 1, 0), (task.Type, task.FinishCount, task.FailCount));
        var video = Path.Combine(Export("导出视频", "655012345678"), "女式纯棉短袖T恤 夏季宽松圆领上衣.mp4");
        // The exported video, named after the item title, matches the server's demo file byte for
        // byte.
        Assert.Equal(File.ReadAllBytes(Path.Combine(server.Store.DataDir, "files", "goods", "demo.mp4")), File.ReadAllBytes(video));
    }

    [Fact]
    public void A_data_package_task_is_converted_to_the_shop_category_and_exported_from_the_template()
    {
        using var server = Server();
        using var app = new HostApp(server);
        app.SignUp("13900000003", paid: true);
        var view = Home(app, Ali);

        Click(view.Controls[0], "packetButton");
        Until(() => view.Controls[0] is TaskViewControl);

        var task = RunJobs(app);
        var tran = app.Get<ITranService>();
        var toItem = Wait(tran.GetToItem(x => x.ItemKey == "655012345678"));
        // The 1688 category comes from the category stand-in, a category-less title from sort.xlsx.
        Assert.Equal(("50000671", "50000671"), (toItem.SortKey, app.Get<ToolBox.Infrastructure.Services.TranService>().MatchSort("纯棉短袖T恤").Keys));
        var folder = Path.Combine(Utils.CurrPath, "导出数据包", "淘宝格式655012345678");
        // The export named .csv is read with MiniExcel as an XLSX workbook with a header row, and
        // holds a single row.
        var row = (IDictionary<string, object>)MiniExcel.Query(Directory.GetFiles(folder, "*.csv").Single(), true, excelType: ExcelType.XLSX).Single();
        Assert.Equal(("女式纯棉短袖T恤 夏季宽松圆领上衣", "50000671"), (row["title"], row["cid"].ToString()));
        // The row carries category properties and a description with image breaks. One .tbi file
        // is written per colour, and one picture lands in the desktop detail folder.
        Assert.Contains("20000:", (string)row["cateProps"]);
        Assert.Contains("<br class=\"img-brk\"/><br", (string)row["description"]);
        Assert.Equal(new[] { "白色.tbi", "黑色.tbi" }, Directory.GetFiles(folder, "*.tbi").Select(Path.GetFileName).OrderBy(x => x));
        Assert.Single(Directory.GetFiles(Path.Combine(folder, "电脑详情图")));
    }

    [Fact]
    public void A_failed_download_ends_its_child_and_task_and_the_next_task_still_runs()
    {
        using var server = Server();
        using var app = new HostApp(server);
        var tasks = app.Get<ITaskService>();
        // The first task has one link the server holds and two ids it does not. The second task
        // holds one known link and is the one RunJobs waits for.
        var first = tasks.CreateTask(Children(Ali, "https://detail.1688.com/offer/600000000001.html", "https://item.taobao.com/item.htm?id=700000000001"), 1);
        var next = tasks.CreateTask(Children(Taobao), 1);

        // Reaching export for the second task shows the first task's failed child did not hold up
        // the queue.
        var done = RunJobs(app, next.Id);

        Assert.Equal((int)TaskStatusEnum.exportSuccess, done.Status);
        Assert.Equal((int)TaskStatusEnum.exportSuccess, Wait(tasks.GetTaskList(x => x.Id == first.Id)).Single().Status);
        // Children keep their order: the known link exported, the unknown listing failed at
        // download, and the last still waiting for a page.
        Assert.Equal(new[] { TaskStatusEnum.exportSuccess, TaskStatusEnum.downloadFail, TaskStatusEnum.waitPage }.Cast<int>(),
            tasks.GetTaskDetailList(x => x.TaskId == first.Id).Select(x => x.Status));
        var list = app.Get<TaskViewControl>();
        // The table is filled asynchronously, so the row is polled; its counts split the three
        // children one each.
        list.GetTableData();
        TaskViewData row = null;
        Until(() => (row = (Field<AntdUI.Table>(list, "table").DataSource as List<TaskViewData>)?.SingleOrDefault(x => x.TaskId == first.Id)) != null);
        Assert.Equal((3, 1, 1, 1), (row.TotalCount, row.SuccessCount, row.FailCount, row.WaitCount));
    }

    [Fact]
    public void The_task_list_takes_in_the_last_day_of_a_range_and_shows_the_newest_first()
    {
        // Built without a server; the test only lists tasks it creates itself.
        using var app = new HostApp();
        var tasks = app.Get<ITaskService>();
        var made = Enumerable.Range(0, 3).Select(i => tasks.CreateTask(Children(Taobao), 1)).ToList();
        var list = app.Get<TaskViewControl>();
        var picker = Field<AntdUI.DatePickerRange>(list, "datePickerRange");
        // Task ids in the table's current order, or null before the table is filled.
        List<int> Shown() => (Field<AntdUI.Table>(list, "table").DataSource as List<TaskViewData>)?.Select(x => x.TaskId).ToList();

        // A range ending today, as the picker gives it (dates at midnight), holds today's tasks.
        picker.Value = new[] { DateTime.Today, DateTime.Today };
        // The private handler is called directly with the picker's value.
        Call(list, "datePickerRange_ValueChanged", picker, new AntdUI.DateTimesEventArgs(picker.Value));
        // A range whose two ends are both today at midnight still takes in the three tasks created
        // today, so the last day counts whole.
        Until(() => Shown()?.Count == 3, () => Shown()?.Count);

        // Clearing the range lets the whole list show. The three tasks then get creation times out
        // of id order, the third the latest and the second the earliest.
        picker.Value = null;
        foreach (var (task, day) in made.Zip(new[] { new DateTime(2024, 1, 9, 8, 0, 0), new DateTime(2023, 12, 31, 8, 0, 0), new DateTime(2024, 1, 10, 8, 0, 0) }, (t, d) => (t, d)))
        {
            task.CreateTime = day;
            tasks.UpdateTask(task);
        }
        list.GetTableData();
        // Newest first goes by creation time, not by id.
        var newestFirst = new[] { made[2].Id, made[0].Id, made[1].Id };
        Until(() => Shown()?.SequenceEqual(newestFirst) == true, () => string.Join(",", Shown() ?? new List<int>()));
    }

    [Fact]
    public void A_data_package_task_whose_every_child_fails_conversion_ends_failed()
    {
        using var server = Server();
        // The schema endpoint answers 500 with an empty body to every request, so the one child
        // fails conversion.
        using var schema = new LocalServer(request => (500, ""));
        using var app = new HostApp(server, new Dictionary<string, string> { ["AppConfig:SchemaApiUrl"] = schema.Url });
        var children = Children(Taobao);
        children[0].Type = (int)TaskType.数据包;
        var task = app.Get<ITaskService>().CreateTask(children, (int)TaskType.数据包);

        var done = RunJobs(app, task.Id);

        // The task ends packetTranedFail with its child counted both finished and failed. RunJobs
        // used all its rounds, since the status never became exportSuccess.
        Assert.Equal(((int)TaskStatusEnum.packetTranedFail, 1, 1), (done.Status, done.FinishCount, done.FailCount));
    }

    [Fact]
    public void An_item_answered_without_a_price_or_pictures_is_still_stored()
    {
        // The goods endpoint answers every request with only an item id and a title.
        using var goods = new LocalServer(request => (200, "{\"itemId\":\"655000000002\",\"title\":\"女式针织开衫\"}"));
        using var app = new HostApp(settings: new Dictionary<string, string> { ["AppConfig:GoodsApiUrl"] = goods.Url });
        var tasks = app.Get<ITaskService>();
        var task = tasks.CreateTask(Children("https://detail.1688.com/offer/655000000002.html"), 1);

        // Only the download job runs, resolved from the provider as RunJobs resolves it.
        Wait(Task.Run(() => ((IJob)app.Provider.GetService(typeof(DownLoadPictureJob))).Execute(null)));

        var child = tasks.GetTaskDetailList(x => x.TaskId == task.Id).Single();
        Assert.Equal((int)TaskStatusEnum.downloadSuccess, child.Status);
        var item = Wait(app.Get<IDownloadService>().GetFromItem(x => x.Id == child.FromItemId));
        // The missing price reads as 0.
        Assert.Equal(("女式针织开衫", 0m), (item.Title, item.FromItemPrice));
    }

    [Fact]
    public void MatchItem_reads_the_item_id_of_a_link_of_each_site()
    {
        var links = new Dictionary<string, string>
        {
            [Ali] = "655012345678", [Taobao] = "712345678901", [Tmall] = "698765432101",
            ["https://mobile.yangkeduo.com/goods.html?goods_id=123456"] = "123456", ["https://item.jd.com/100012043978.html"] = "100012043978",
            ["https://product.dangdang.com/29123456.html"] = "29123456", ["https://www.vvic.com/item/661234"] = "661234",
            ["https://shop.mogu.com/detail/1mabc2"] = "1mabc2", ["https://example.com/item/1"] = ""
        };

        // With type Unknow, MatchItem tells the site from the URL; an unknown site yields an empty
        // string.
        Assert.Equal(links.Values, links.Keys.Select(url => Utils.MatchItem((int)CollectionItemType.Unknow, url)));
        // With type 2 the id query parameter is taken whatever the host.
        Assert.Equal("9", Utils.MatchItem(2, "https://a.example/x?id=9"));
    }

    [Fact]
    public void The_start_buttons_refuse_an_unpaid_account_and_show_why()
    {
        using var server = Server();
        using var app = new HostApp(server);
        app.SignUp("13900000004");
        var view = Home(app, Ali);

        // The home's video button and the list's create button each add one refusal: one message
        // after the first click, two after the second.
        foreach (var (control, button) in new[] { (view.Controls[0], "videoButton"), ((Control)view.TaskView, "createtaskbutton") })
        {
            Click(control, button);
            Until(() => app.Dialogs.Seen.Count == (button == "videoButton" ? 1 : 2));
        }

        // Only the refusals opened: neither the batch form nor the picture settings.
        Assert.All(app.Dialogs.Seen, text => Assert.Contains("没有操作权限，请充值续订", text));
        // No task was created.
        Assert.Empty(Wait(app.Get<ITaskService>().GetTaskList(x => x.Id > 0)));
    }

    private static StandInServer Server()
    {
        var server = new StandInServer();
        server.Start();
        // Only the folders of the two item keys these tests export are cleared.
        foreach (var key in new[] { "655012345678", "712345678901" })
        {
            foreach (var dir in new[] { Export("导出图片", key), Export("导出视频", key), Path.Combine(Utils.CurrPath, "导出数据包", "淘宝格式" + key) })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }
        return server;
    }

    /// <summary>The collection home listing the given links as pending.</summary>
    private static ProductMainViewControl Home(HostApp app, params string[] urls)
    {
        // Stores the links as pending records, then switches to view 1 so the start page lists
        // them.
        Wait(app.Get<ITaskService>().BatchInsertWaitRecord(urls.Select(url => new waitcollection_record { Url = url }).ToList()));
        var view = app.Get<ProductMainViewControl>();
        view.SwitchView(1);
        HostApp.Pump(300);
        return view;
    }

    /// <summary>
    /// Each child's key and site id are worked out from its link; the type is 1 and the time is
    /// stored as text.
    /// </summary>
    private static List<item_taskchild> Children(params string[] urls) => urls.Select(url => new item_taskchild
    {
        ItemUrl = url, ItemKey = Utils.MatchItem(0, url), SysId = ToolBox.Host.Utils.MatchItemSysId(url), Type = 1, CreateTime = DateTime.Now.ToString()
    }).ToList();

    /// <summary>Runs the three jobs, resolved as the job factory resolves them, until the task (the last one when no id is given) is exported.</summary>
    private static item_task RunJobs(HostApp app, int taskId = 0)
    {
        var tasks = app.Get<ITaskService>();
        item_task task = null;
        // Runs up to 30 rounds. Each round runs download, conversion and export once, in that
        // order, each on a pool thread and waited for, then rereads the task. A task that ends in
        // any status other than exportSuccess uses all 30 rounds and is returned as last read.
        for (var round = 0; round < 30 && task?.Status != (int)TaskStatusEnum.exportSuccess; round++)
        {
            foreach (var job in new[] { typeof(DownLoadPictureJob), typeof(TranProductJob), typeof(ExportPictureJob) })
            {
                Wait(Task.Run(() => ((IJob)app.Provider.GetService(job)).Execute(null)));
            }
            // With no id given, the last task in the list's order is taken.
            task = Wait(tasks.GetTaskList(x => x.Id > 0)).Last(x => taskId == 0 || x.Id == taskId);
        }
        return task;
    }

    private static string[] Files(string folder, string kind)
    {
        var dir = Path.Combine(folder, kind);
        // A missing folder yields an empty array rather than throwing.
        return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x).ToArray() : new string[0];
    }
}
