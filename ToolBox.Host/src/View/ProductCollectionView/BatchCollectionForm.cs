/*
 * Collects product URLs typed or pasted into a multiline box and turns them into one collection
 * task. Each edit of the box rewrites it so that only the URLs remain, one per line. On confirm,
 * the URLs are matched again, each becomes a waiting child item whose type comes from the checked
 * radio button, and all of them are passed together to the task service.
 */
using AntdUI;
using Microsoft.Extensions.Logging;
using ToolBox.Common;
using ToolBox.Common.Enums;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Services;
using ToolBox.Host.View.Common;

namespace ToolBox.Host.View.ProductCollectionView
{
    public partial class BatchCollectionForm : AntdUI.Window
    {
        private readonly ITaskService _taskService;
        private readonly IProductCollectionService _productCollectionService;
        private readonly ILogger<BatchCollectionForm> _logger;
        public BatchCollectionForm(ITaskService taskService, IProductCollectionService productCollectionService, ILogger<BatchCollectionForm> logger)
        {
            // InitializeComponent has to run first, because InitStyle sets properties on the
            // controls it creates.
            InitializeComponent();
            InitStyle();
            this._taskService = taskService;
            this._productCollectionService = productCollectionService;
            this._logger = logger;
        }

        private void InitStyle()
        {
            windowBar1.BackColor = Color.White;

            // Checking the picture radio gives the dialog a selection to start with.
            picradio.Checked = true;
            this.StartPosition = FormStartPosition.CenterParent;
            desclabel.BackColor = picradio.BackColor = packradio.BackColor = videoradio.BackColor = Color.White;
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            try
            {
                var url = input.Text;
                string pattern = @"https?://[^\s]+?(?=\s|$|https?://)";
                var matches = System.Text.RegularExpressions.Regex.Matches(url, pattern);
                // No match means the text holds no URL, so a warning is shown and the dialog stays
                // open.
                if (matches == null || matches.Count == 0)
                {
                    AntdUIMessageBox.ModalShow(this, "提示", "请输入链接！", TType.Warn);
                    return;
                }
                var itemsChild = new List<item_taskchild>();
                // 数据包 goes with the pack radio and is used when neither the picture nor the video
                // radio is checked.
                int exportType = (int)TaskType.数据包;
                if (picradio.Checked)
                {
                    exportType = (int)TaskType.产品或数据;
                }
                else if (videoradio.Checked)
                {
                    exportType = (int)TaskType.视频;
                }
                foreach (System.Text.RegularExpressions.Match match in matches)
                {
                    // Every child gets the same type and starts as waiting. The timestamps use the
                    // current culture's date format.
                    itemsChild.Add(new item_taskchild()
                    {
                        ItemUrl = match.Value,
                        ItemKey = ToolBox.Common.Utils.MatchItem((int)CollectionItemType.Unknow, match.Value),
                        SysId = Utils.MatchItemSysId(match.Value),
                        CreateTime = DateTime.Now.ToString(),
                        ModifyTime = DateTime.Now.ToString(),
                        Type = exportType,
                        Status = (int)itemStatusEnum.waiting
                    });
                }

                // All URLs go into a single CreateTask call, so one batch produces one task.
                _taskService.CreateTask(itemsChild, exportType, 0, null);
            }
            catch (Exception ex)
            {
                // On any exception the success message and Close are skipped, and the dialog stays
                // open with its text.
                _logger.LogError(ex, "添加任务异常");
                AntdUIMessageBox.ModalShow(this, "提示", "添加任务失败！", TType.Error);
                return;
            }
            AntdUIMessageBox.ModalShow(this, "提示", "已添加任务列表！", TType.Success);
            this.Close();
        }
        /// <summary>
        /// 过滤手动输入的文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void input_TextChanged(object sender, EventArgs e)
        {
            string txt = input.Text; // 获取输入框内容
            string pattern = @"https?://[^\s]+?(?=\s|$|https?://)";
            var matches = System.Text.RegularExpressions.Regex.Matches(txt, pattern);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                sb.AppendLine(match.Value);
            }
            input.Text = sb.ToString(); // 更新输入框的内容
        }

    }
}
