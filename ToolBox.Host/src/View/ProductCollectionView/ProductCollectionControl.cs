/*
 * Keeps a list of product links waiting to be collected and turns them into download tasks. Links
 * are imported from Excel and stored through ITaskService. GetTableData reloads them into the
 * table after every change, filtered by the site picked in SiteAndBangdanSelectControl. The three
 * collect buttons share one handler and tell the task type apart by their Tag. That handler builds
 * one child task per link, passes them to CreateTask and switches ProductMainViewControl to its
 * task list.
 */
using AntdUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Services;
using ToolBox.Host.View.Common;
using ToolBox.Host.View.ProductCollectionView.Dto;

namespace ToolBox.Host.View.ProductCollectionView
{
    /// <summary>
    /// 采集首页：选择站点/榜单，待采集链接（导入、移除、清空），按链接创建图片、视频、数据包任务
    /// </summary>
    public class ProductCollectionControl : UserControl
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly ITaskService _taskService;
        private readonly IProductCollectionService _productCollectionService;
        private readonly ILogger<ProductCollectionControl> _logger;
        /// <summary>
        /// Rows now shown in the table, and the holder of each row's check state. GetTableData
        /// builds new rows without copying IsCheck from the old ones.
        /// </summary>
        private List<TableProductData> _tableDataList = new List<TableProductData>();
        /// <summary>
        /// 当前站点（SiteEnum），0为全部
        /// </summary>
        private int _platformId = 0;
        private AntdUI.Label titlelabel;
        private AntdUI.Button siteButton;
        private AntdUI.Label siteLabel;
        private AntdUI.Button importButton;
        private AntdUI.Button deleteButton;
        private AntdUI.Button clearButton;
        private AntdUI.Button picButton;
        private AntdUI.Button videoButton;
        private AntdUI.Button packetButton;
        private AntdUI.Button taskListbutton;
        private AntdUI.Table table;
        private SiteAndBangdanSelectControl siteSelect;

        public ProductCollectionControl(IServiceProvider serviceProvider, ITaskService taskService,
            IProductCollectionService productCollectionService, ILogger<ProductCollectionControl> logger)
        {
            _serviceProvider = serviceProvider;
            _taskService = taskService;
            _productCollectionService = productCollectionService;
            _logger = logger;
            InitializeComponent();
            InitStyle();
            Dock = DockStyle.Fill;
        }

        private void InitStyle()
        {
            // 列顺序决定 table_CellClick 里的列号：0 选择，8 移除
            ColumnCollection columns = new ColumnCollection();
            columns.Add(new Column("IsCheck", "选择") { Width = "50" });
            columns.Add(new Column("Sort", "序号") { Width = "50" });
            columns.Add(new Column("Name", "商品名称"));
            columns.Add(new Column("PlatformName", "平台") { Width = "80" });
            columns.Add(new Column("Url", "商品链接"));
            columns.Add(new Column("Price", "价格") { Width = "80" });
            columns.Add(new Column("SaleNum", "销量") { Width = "80" });
            columns.Add(new Column("ShopName", "店铺") { Width = "120" });
            columns.Add(new Column("Operate", "操作") { Width = "60" });
            table.Columns = columns;
            table.CellClick += table_CellClick;
            table.EmptyHeader = true;

            // Each item pairs an enum's description with its numeric value; SiteSwitch receives
            // that value back as tag.
            siteSelect.InitData(
                Enum.GetValues(typeof(SiteEnum)).Cast<SiteEnum>().Select(x => new SelectItem(EnumExtensions.GetEnumDescription(typeof(SiteEnum), x), (int)x)).ToList(),
                Enum.GetValues(typeof(BangDanEnum)).Cast<BangDanEnum>().Select(x => new SelectItem(EnumExtensions.GetEnumDescription(typeof(BangDanEnum), x), (int)x)).ToList());
            siteSelect.SiteSwitchEvent += SiteSwitch;
            siteSelect.Hide();
        }

        /// <summary>
        /// 读取待采集链接，选了站点时只显示该站点的链接
        /// </summary>
        public async void GetTableData()
        {
            // Callers do not wait for this async void load, so the table fills in after they
            // return.
            var list = _platformId == 0 ? await _taskService.GetWaitRecordList() : await _taskService.GetWaitRecordList(x => x.PlatformId == _platformId);
            var sort = 0;
            // A null result becomes an empty list, which clears the table. Rows are numbered from
            // 1 in the order returned.
            _tableDataList = (list ?? new List<waitcollection_record>()).Select(x => new TableProductData
            {
                Id = x.Id,
                Sort = ++sort,
                Name = x.Name,
                PlatformId = x.PlatformId,
                PlatformName = x.PlatformName,
                Url = x.Url,
                ItemKey = ToolBox.Common.Utils.MatchItem((int)CollectionItemType.Unknow, x.Url),
                Price = x.Price,
                SaleNum = x.SaleNum,
                ShopName = x.ShopName
            }).ToList();
            table.DataSource = _tableDataList;
        }

        /// <summary>
        /// 站点（1）按站点筛选链接；榜单（2）显示所选榜单，列出全部链接
        /// </summary>
        private void SiteSwitch(int type, int tag)
        {
            // Example: type 1 with tag 3 filters to PlatformId 3 and shows SiteEnum 3's
            // description. Type 2 with tag 3 shows all links and BangDanEnum 3's description.
            _platformId = type == 1 ? tag : 0;
            siteLabel.Text = type == 1 ? EnumExtensions.GetEnumDescription(typeof(SiteEnum), tag) : EnumExtensions.GetEnumDescription(typeof(BangDanEnum), tag);
            GetTableData();
        }

        private void siteButton_Click(object sender, EventArgs e)
        {
            // isShow tracks the open state, and each click flips it. The panel is placed from
            // siteButton's height and location, then brought in front so the table does not cover
            // it.
            siteSelect.isShow = !siteSelect.isShow;
            siteSelect.ControlLocation(0, siteButton.Height, siteButton.Left, siteButton.Top);
            siteSelect.Visible = siteSelect.isShow;
            siteSelect.BringToFront();
        }

        private async void table_CellClick(object sender, TableClickEventArgs e)
        {
            if (e.Record is not TableProductData record)
            {
                return;
            }
            // Column 0 flips the row's check; assigning the same list again makes the table
            // redraw.
            if (e.ColumnIndex == 0)
            {
                record.IsCheck = !record.IsCheck;
                table.DataSource = _tableDataList;
            }
            else if (e.ColumnIndex == 8)
            {
                // Column 8 deletes only this record, then reloads.
                await _taskService.DeleteByIds(new List<int> { record.Id });
                GetTableData();
            }
        }

        /// <summary>
        /// 从Excel导入链接，已在列表中的链接不再添加
        /// </summary>
        private async void importButton_Click(object sender, EventArgs e)
        {
            var path = Utils.OpenImportDialog();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            try
            {
                var records = new List<waitcollection_record>();
                // Distinct drops repeats inside the file, and WaitFirst skips links already
                // stored, with one query per link. Example: five links, one repeated and one
                // already stored, give four distinct links and three inserts, reported as 3.
                foreach (var url in _productCollectionService.Import(path).Distinct())
                {
                    if (await _taskService.WaitFirst(x => x.Url == url) == null)
                    {
                        // The platform id is derived from the link itself. Its name is that id's
                        // SiteEnum description.
                        var platformId = ToolBox.Common.Utils.GetSysId(url);
                        records.Add(new waitcollection_record { Url = url, PlatformId = platformId, PlatformName = EnumExtensions.GetEnumDescription(typeof(SiteEnum), platformId) });
                    }
                }
                await _taskService.BatchInsertWaitRecord(records);
                GetTableData();
                AntdUIMessageBox.MessageShow(this, $"已导入{records.Count}条链接", TType.Success);
            }
            catch (Exception ex)
            {
                // A failure in reading, checking or inserting ends here. It is logged, and the
                // user is asked to pick an Excel file containing links.
                _logger.LogError(ex, "导入链接出错");
                AntdUIMessageBox.ModalShow(this, "提示", "导入失败，请选择含有商品链接的Excel文件！", TType.Error);
            }
        }

        private async void deleteButton_Click(object sender, EventArgs e)
        {
            // Only checked rows are deleted; with nothing checked the id list is empty.
            await _taskService.DeleteByIds(_tableDataList.Where(x => x.IsCheck).Select(x => x.Id).ToList());
            GetTableData();
        }

        private async void clearButton_Click(object sender, EventArgs e)
        {
            await _taskService.DeleteAllBySql();
            GetTableData();
        }

        /// <summary>
        /// 采集勾选的链接（未勾选时为列表中的全部链接），按钮的 Tag 为任务类型；图片任务先选择要下载的图片
        /// </summary>
        private async void collectButton_Click(object sender, EventArgs e)
        {
            // With nothing checked, every row shown under the current filter is collected. An
            // empty table stops with a prompt to import.
            var records = _tableDataList.Any(x => x.IsCheck) ? _tableDataList.Where(x => x.IsCheck).ToList() : _tableDataList;
            if (records.Count == 0)
            {
                AntdUIMessageBox.ModalShow(this, "提示", "请先导入商品链接！", TType.Warn);
                return;
            }
            var mainView = _serviceProvider.GetRequiredService<ProductMainViewControl>();
            // The task list page's UserAuth decides whether the user may start; false creates
            // nothing.
            if (!await mainView.TaskView.UserAuth(sender))
                return;
            // Tag holds the boxed int set in InitializeComponent for each button wired to this
            // handler.
            var type = (int)((AntdUI.Button)sender).Tag;
            ExportFileConfig config = null;
            // Only the picture task asks for settings; for video and data packets config stays
            // null.
            if (type == (int)TaskType.产品或数据)
            {
                var settingForm = _serviceProvider.GetRequiredService<DownloadPictureSettingForm>();
                settingForm.SetInput(ToolBox.Common.Utils.CurrPath);
                settingForm.ShowDialog();
                // Any dialog result other than 2 cancels.
                if (settingForm.result != 2)
                    return;
                config = new ExportFileConfig
                {
                    downloadMainPic = settingForm.mainPicChecked,
                    downloadSpecPic = settingForm.specChecked,
                    downloadDescPic = settingForm.descChecked,
                    downloadMobilePic = settingForm.mobileChecked,
                    addWhiteSpace = settingForm.addWhiteChecked,
                    downloadJpg = settingForm.jpgChecked,
                    downloadJpeg = settingForm.jpegChecked,
                    downloadPng = settingForm.pngChecked,
                    downloadGif = settingForm.gifChecked,
                    downloadBmp = settingForm.bmpChecked
                };
            }
            // Each selected link becomes one waiting child task with the button's task type.
            var children = records.Select(x => new item_taskchild
            {
                ItemUrl = x.Url, Name = x.Name, ItemKey = x.ItemKey, SysId = Utils.MatchItemSysId(x.Url), Type = type,
                CreateTime = DateTime.Now.ToString(), ModifyTime = DateTime.Now.ToString(), Status = (int)itemStatusEnum.waiting
            }).ToList();
            _taskService.CreateTask(children, type, 0, config);
            mainView.SwitchView(2);
        }

        /// <summary>
        /// 打开采集任务列表
        /// </summary>
        private void taskListbutton_Click(object sender, EventArgs e)
        {
            // View 2 is the task list in ProductMainViewControl.SwitchView.
            _serviceProvider.GetRequiredService<ProductMainViewControl>().SwitchView(2);
        }

        private void InitializeComponent()
        {
            titlelabel = new AntdUI.Label();
            siteButton = new AntdUI.Button();
            siteLabel = new AntdUI.Label();
            importButton = new AntdUI.Button();
            deleteButton = new AntdUI.Button();
            clearButton = new AntdUI.Button();
            picButton = new AntdUI.Button();
            videoButton = new AntdUI.Button();
            packetButton = new AntdUI.Button();
            taskListbutton = new AntdUI.Button();
            table = new AntdUI.Table();
            siteSelect = new SiteAndBangdanSelectControl();
            SuspendLayout();
            titlelabel.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold);
            titlelabel.Location = new Point(20, 16);
            titlelabel.Size = new Size(120, 30);
            titlelabel.Text = "商品采集";
            siteButton.Location = new Point(150, 14);
            siteButton.Size = new Size(120, 34);
            siteButton.Text = "选择站点/榜单";
            siteButton.Click += siteButton_Click;
            siteLabel.Location = new Point(280, 16);
            siteLabel.Size = new Size(200, 30);
            siteLabel.Text = "全部站点";
            importButton.Location = new Point(20, 60);
            importButton.Size = new Size(100, 36);
            importButton.Text = "导入链接";
            importButton.Click += importButton_Click;
            deleteButton.Location = new Point(130, 60);
            deleteButton.Size = new Size(100, 36);
            deleteButton.Text = "删除选中";
            deleteButton.Click += deleteButton_Click;
            clearButton.Location = new Point(240, 60);
            clearButton.Size = new Size(100, 36);
            clearButton.Text = "清空列表";
            clearButton.Click += clearButton_Click;
            picButton.Location = new Point(360, 60);
            picButton.Size = new Size(100, 36);
            picButton.Type = AntdUI.TTypeMini.Primary;
            picButton.Tag = (int)TaskType.产品或数据;
            picButton.Text = "下载图片";
            picButton.Click += collectButton_Click;
            videoButton.Location = new Point(470, 60);
            videoButton.Size = new Size(100, 36);
            videoButton.Type = AntdUI.TTypeMini.Primary;
            videoButton.Tag = (int)TaskType.视频;
            videoButton.Text = "下载视频";
            videoButton.Click += collectButton_Click;
            packetButton.Location = new Point(580, 60);
            packetButton.Size = new Size(100, 36);
            packetButton.Type = AntdUI.TTypeMini.Primary;
            packetButton.Tag = (int)TaskType.数据包;
            packetButton.Text = "导出数据包";
            packetButton.Click += collectButton_Click;
            taskListbutton.Location = new Point(700, 60);
            taskListbutton.Size = new Size(120, 36);
            taskListbutton.Text = "采集任务列表";
            taskListbutton.Click += taskListbutton_Click;
            table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            table.Location = new Point(20, 110);
            table.Size = new Size(960, 470);
            table.BackColor = Color.White;
            BackColor = Color.White;
            Controls.Add(siteSelect);
            Controls.Add(titlelabel);
            Controls.Add(siteButton);
            Controls.Add(siteLabel);
            Controls.Add(importButton);
            Controls.Add(deleteButton);
            Controls.Add(clearButton);
            Controls.Add(picButton);
            Controls.Add(videoButton);
            Controls.Add(packetButton);
            Controls.Add(taskListbutton);
            Controls.Add(table);
            Name = "ProductCollectionControl";
            Size = new Size(1000, 600);
            ResumeLayout(false);
        }
    }
}
