using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Models.Request;
using ToolBox.Domain.Schema.Factory;
using ToolBox.Domain.Services;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Infrastructure.Data.DbContexts;
using ToolBox.Infrastructure.Quartz.Job;
using Xunit;

namespace ToolBox.Tests;

public class InfrastructureTests
{
    [Fact]
    public void AddInfrastructure_registers_every_service_and_job()
    {
        using var app = new TestApp(upgrade: false);
        foreach (var type in new[] { typeof(ITaskService), typeof(IDownloadService), typeof(ITranService), typeof(ISysSortService),
            typeof(IUserInfoService), typeof(ISoltefenAPIService), typeof(IUpgradeAppService), typeof(IUpgradeDbService),
            typeof(IGetProductCallBackService), typeof(IAliSupplierService), typeof(IAliproductTaskService), typeof(IProductCollectionService),
            typeof(DownLoadPictureJob), typeof(TranProductJob), typeof(ExportPictureJob) })
        {
            Assert.NotNull(app.Get(type));
        }
    }

    [Fact]
    public async Task UpgradeDb_creates_every_table_and_a_second_run_keeps_the_rows()
    {
        using var app = new TestApp(upgrade: false);
        var context = app.Get<ToolBoxDbContext>();
        var tables = typeof(ToolBoxDbContext).GetProperties().Where(p => p.PropertyType.Name == "DbSet`1").ToList();
        Assert.ThrowsAny<Exception>(() => ((IQueryable<object>)tables[0].GetValue(context)).ToList());

        Assert.True(app.Get<IUpgradeDbService>().UpgradeDb("", ""));
        // Reading every entity selects each of its columns.
        foreach (var table in tables)
        {
            Assert.Empty(((IQueryable<object>)table.GetValue(context)).ToList());
        }
        var tasks = app.Get<ITaskService>();
        var task = tasks.CreateItemTask(new item_task { Type = 1, CreateTime = DateTime.Now });

        Assert.True(app.Get<IUpgradeDbService>().UpgradeDb("", ""));
        Assert.NotNull(await tasks.TaskFirstOrDefaultAsync(x => x.Id == task.Id));
    }

    [Fact]
    public async Task CreateTask_writes_the_task_and_one_child_per_link()
    {
        using var app = new TestApp();
        var tasks = app.Get<ITaskService>();
        var urls = new[] { "https://item.taobao.com/item.htm?id=1", "https://detail.1688.com/offer/2.html" };
        var children = urls.Select(url => new item_taskchild { ItemUrl = url, ItemKey = "", SysId = Utils.GetSysId(url), Type = 1, CreateTime = DateTime.Now.ToString() }).ToList();

        var task = tasks.CreateTask(children, (int)TaskType.产品或数据, 0, new ExportFileConfig { downloadMainPic = true });

        var saved = await tasks.TaskFirstOrDefaultAsync(x => x.Id == task.Id);
        Assert.Equal((2, 0, 0), (saved.TotalCount, saved.FinishCount, saved.Status));
        Assert.True(saved.Config.ToObject<ExportFileConfig>().downloadMainPic);
        Assert.Equal(urls, app.Get<ITaskService>().GetTaskDetailList(x => x.TaskId == task.Id).Select(x => x.ItemUrl));
    }

    [Fact]
    public async Task Wait_records_are_deleted_by_id_and_all_at_once()
    {
        using var app = new TestApp();
        var tasks = app.Get<ITaskService>();
        await tasks.BatchInsertWaitRecord(new[] { "a", "b", "c" }.Select(name => new waitcollection_record { Name = name }).ToList());
        var ids = (await tasks.GetWaitRecordList()).Select(x => x.Id).ToList();

        Assert.Equal(2, await tasks.DeleteByIds(new List<int> { ids[0], ids[0], ids[2] }));
        Assert.Equal(new[] { "b" }, (await tasks.GetWaitRecordList()).Select(x => x.Name));
        Assert.Equal(1, await tasks.DeleteAllBySql());
        Assert.Empty(await tasks.GetWaitRecordList());
    }

    private const string Schema = @"<itemRule>
  <field id=""catProp"" name=""类目属性"" type=""complex""><fields>
    <field id=""p-20000"" name=""品牌"" type=""singleCheck"">
      <rules><rule name=""requiredRule"" value=""true""/></rules>
      <options><option displayName=""其他"" value=""3""/><option displayName=""Acme"" value=""111""/></options>
    </field>
    <field id=""p-13021751"" name=""货号"" type=""input""/>
    <field id=""p-20608"" name=""风格"" type=""input""><rules><rule name=""requiredRule"" value=""false""/></rules></field>
  </fields></field>
  <field id=""saleProp"" name=""销售属性"" type=""complex""><fields>
    <field id=""p-1627207"" name=""颜色分类"" type=""multiCheck""><options><option displayName=""红色"" value=""28320""/></options></field>
  </fields></field>
</itemRule>";

    [Fact]
    public async Task A_downloaded_item_is_converted_along_the_category_schema()
    {
        using var app = new TestApp();
        var goods = new GetTaoBaoGoodsDto
        {
            title = "T", price = "9.90", images = new List<string> { "http://127.0.0.1:1/a.jpg" },
            attributes = new Dictionary<string, string> { ["品牌"] = "Acme", ["产地"] = "上海" },
            skus = new[] { "红色", "蓝色" }.Select((color, i) => new TaoteSku { skuId = i.ToString(), price = "9.9", quantity = 5,
                specs = new List<TaoteSpecs> { new TaoteSpecs { spec_key = "颜色", spec_value = color } } }).ToList()
        };
        var fromItem = (await app.Get<IDownloadService>().DownloadItem("100", "https://item.taobao.com/item.htm?id=100", 3, goods, 2)).FromItem;
        var tran = app.Get<ITranService>();

        var (err, toItem) = await tran.TranProduct(SchemaReader.ReadXmlForMap(Schema), fromItem.Id, new SortDataDto { SortKey = "50000" });

        Assert.Equal("", err);
        var properties = await tran.GetToPropertyList(x => x.ToItemId == toItem.Id);
        Assert.Equal(new[] { "p-20000=111", "p-13021751=-1", "p-1627207=28320", "p-1627207=-1002/蓝色" },
            properties.Select(p => $"{p.PropertyKey}={p.Value}" + (p.Remark == null ? "" : "/" + p.Remark)));
    }

    [Fact]
    public async Task A_failed_request_reaches_the_callers_as_no_data_and_no_permission()
    {
        using var server = new LocalServer(request => (500, ""));
        using var app = new TestApp(appConfig: new Dictionary<string, string> { ["AccountApiUrl"] = server.Url, ["SchemaApiUrl"] = server.Url });
        var api = app.Get<ISoltefenAPIService>();

        Assert.Null(await api.GetGoods(7, "1"));
        Assert.Null(await api.GettaoBaoSchemaData("1"));
        Assert.Null(await api.GetUserFwOrderAsync(new UserFwOrderRequest { SaleProductType = 1 }));
        Assert.Equal("", await api.GetPublicIPAddressAsync());
        var permission = await app.Get<IUserInfoService>().GetPermission(new UserOperationRecordRequest { SaleProductType = 1 });
        Assert.False(permission.Success);
    }
}
