/*
 * Runs as a Quartz job that picks one non-link export task that is waiting or already downloaded,
 * exports the first ready child of that task, and saves both records. Execute chooses the task and
 * the child and guards the child's id through a static queue. It then dispatches by task type to
 * ExportPic (main, spec and description pictures), ExportPacket (pictures plus an Excel sheet
 * built from converted properties) or ExportVideo. Each export method sets the child's status;
 * Execute counts the child in FinishCount, saves it, and marks the task exportSuccess once no
 * child is still waiting. Each run exports at most one child, so a task is drained over repeated
 * runs.
 */
using Quartz;
using System;
using ToolBox.Domain.Services;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using ToolBox.Domain.Entities;
using ToolBox.Common;
using System.Text.RegularExpressions;
using ToolBox.Common.Enums;
using System.Collections.Concurrent;

namespace ToolBox.Infrastructure.Quartz.Job
{

    [JobParameter(3)]
    public class ExportPictureJob : IJob, IDomainService
    {
        private readonly IProductCollectionService _productCollectionService;
        private readonly ITaskService _taskService;
        private IDownloadService _downloadService;
        private ITranService _tranService;
        private ILogger<ExportPictureJob> _logger;
        /// <summary>
        /// Static, so the ids are shared by every instance of this job in the process; it holds the
        /// ids of children being exported so that another run skips them.
        /// </summary>
        private static ConcurrentQueue<int> taskIdQueue = new();
        private readonly object _locker = new object();
        /// <summary>
        /// Leaves the five service and logger fields null; Execute relies on them, so it needs the
        /// constructor below.
        /// </summary>
        public ExportPictureJob()
        {

        }



        public ExportPictureJob(IProductCollectionService productCollectionService, ITaskService taskService, IDownloadService downloadService, ITranService tranService, ILogger<ExportPictureJob> logger)
        {
            _productCollectionService = productCollectionService;
            _taskService = taskService;
            _downloadService = downloadService;
            _tranService = tranService;
            _logger = logger;
        }
        public async Task Execute(IJobExecutionContext context)
        {
            // Only the first matching task is used, so a task stays the target of every run until
            // its status leaves these three values.
            var task = await _taskService.TaskFirstOrDefaultAsync(x => x.Type != (int)ExportTypeEnum.link && (x.Status == (int)TaskStatusEnum.downloadSuccess || x.Status == (int)TaskStatusEnum.wait || x.Status == (int)TaskStatusEnum.waitPage));
            item_taskchild? item = null;
            try
            {
                // Returning here leaves the method before UpdateTask, so nothing is saved when no
                // task matches.
                if (task == null) return;
                // The filter below keeps children that have a source item and either finished
                // downloading (except 数据包 children) or had their packet converted.
                var allTaskChildList = _taskService.GetTaskDetailList(x => x.TaskId == task.Id);


                //循环只处理已经完成转换及正在导出的和导出失败的产品
                var taskChildList = allTaskChildList.Where(x => x.FromItemId > 0 && ((x.Status == (int)TaskStatusEnum.downloadSuccess && x.Type != (int)TaskType.数据包) || x.Status == (int)TaskStatusEnum.packetTraned));
                ExportFileConfig? config = null;
                if (!string.IsNullOrEmpty(task.Config))
                {
                    // Config holds a serialized ExportFileConfig. When it is empty, config stays
                    // null, and the export methods then download every picture kind (ExportPic) or
                    // name videos by title (ExportVideo).
                    config = task.Config.ToObject<ExportFileConfig>();
                }

                if (taskChildList!=null&&taskChildList.Count() > 0)
                {
                    // Only this first ready child is exported in this run; the rest wait for later
                    // runs.
                    item = taskChildList.FirstOrDefault();
                    var id = item!.Id;
                    lock (_locker)
                    {
                        // If another run already holds this id, the method returns at once without
                        // saving the task or the child.
                        if (taskIdQueue.Contains(item.Id))
                        {
                            return;
                        }
                        else
                        {
                            taskIdQueue.Enqueue(item.Id);
                        }
                    }

                    // A task type other than these three leaves the child's status unchanged, yet
                    // the child is still counted and saved below.
                    if (task!.Type == (int)TaskType.产品或数据)
                    {

                        // ExportPic has no catch of its own. An exception skips the child status
                        // change and the child save, and goes to the catch below, which ends the
                        // child as ExportFail.
                        await ExportPic(item, task, config);
                    }
                    else if (task.Type == (int)TaskType.数据包)
                    {
                        // ExportPacket catches its own exceptions and sets exportFail, so a
                        // failure there still reaches the count and the save below.
                        await ExportPacket(item, task, config);
                    }
                    else if(task.Type == (int)TaskType.视频)
                    {
                        // ExportVideo has no catch of its own, so a throw from its lookup or
                        // download goes to the catch below.
                        await ExportVideo(item, task, config);
                    }
                    // This is counted whether the child ended as exportSuccess or exportFail.
                    task.FinishCount++;
                    _taskService.UpdateTaskChild(item);
                    // TryDequeue removes whichever id is at the head of the queue; the value
                    // written into id is not used afterwards.
                    taskIdQueue.TryDequeue(out id);
                }

                // item comes from the same list, so its status set above is already seen here. The
                // task becomes exportSuccess once no child waits for download, conversion or export:
                // failed children end their task too, so it no longer holds the jobs' first match.
                var pendingChild = allTaskChildList.FirstOrDefault(x => x.Status == (int)TaskStatusEnum.wait || x.Status == (int)TaskStatusEnum.downloadSuccess || x.Status == (int)TaskStatusEnum.packetTraned);
                // For example, children in exportSuccess, exportFail and exportSuccess leave
                // pendingChild null, so the task ends as exportSuccess. A single child still in
                // wait keeps the task open for the next run.
                if (pendingChild == null)
                {
                    //标记导出完成
                    task!.Status = (int)TaskStatusEnum.exportSuccess;
                }

            }
            catch (Exception ex)
            {
                // The task is still saved after this block, so an error ends this run but not the
                // task.
                _logger.LogError(ex, "导出任务出错");
                // Empties the whole static queue, not only this child's id, so ids held by other
                // runs are released too.
                while (taskIdQueue.TryDequeue(out _)) { }
                // A child whose export threw (its status not yet set) ends as ExportFail, so it
                // is not picked first again on every run.
                if (item != null && item.Status != (int)TaskStatusEnum.exportSuccess && item.Status != (int)TaskStatusEnum.exportFail)
                {
                    item.Status = (int)TaskStatusEnum.exportFail;
                    // Counts the failed child the same way as one that finished in the export
                    // method.
                    task!.FinishCount++;
                    _taskService.UpdateTaskChild(item);
                }
            }

            // Saves the task's FinishCount and status after a normal run or a caught exception,
            // but not after either early return above.
            _taskService.UpdateTask(task!);

        }


        /// <summary>
        /// 导出数据包
        /// </summary>
        /// <param name="item"></param>
        /// <param name="task"></param>
        /// <returns></returns>
        private async Task ExportPacket(ToolBox.Domain.Entities.item_taskchild item, item_task task, ExportFileConfig config)
        {
            //获取当前商品的类目属性中的信息及主营属性中的信息

            try
            {





                // If no converted item is found, toItem!.Id throws below and the catch at the end
                // marks the child exportFail.
                var descItem = await _downloadService.GetDescPic(x => x.FromItemId == item.FromItemId); //获取详情图

                var propertyList = await _downloadService.GetPropertyList(x => x.FromItemId == item.FromItemId); //获取SKU属性
                var fromItem = await _downloadService.GetFromItem(x => x.Id == item.FromItemId);
                var toItem = await _tranService.GetToItem(x => x.Id == item.ToItemId);

                var toPropertyList = await _tranService.GetToPropertyList(x => x.ToItemId == toItem!.Id); //转换后的属性信息
                                                                                                          //组装详情图片路径
                List<string> descPathList = new List<string>();
                if (descItem != null)
                {
                    if (descItem != null && !string.IsNullOrEmpty(descItem.PcDesc))
                    {
                        // Captures imagUrl either from the text between <img ...> and </img> or
                        // from the src attribute of an img tag, ignoring case and matching across
                        // lines.
                        Regex imgRegex = new Regex(@"(?is)<img[^>]*?>(?<imagUrl>.*?)</img>|<img[^>]*?src=\""(?<imagUrl>.*?)\""");
                        MatchCollection imgMatches = imgRegex.Matches(descItem.PcDesc);
                        if (imgMatches != null && imgMatches.Count > 0)
                        {

                            for (var i = 0; i < imgMatches.Count; i++)
                            {
                                var imageUrl = imgMatches[i].Groups["imagUrl"].Value;
                                var id = Guid.NewGuid();
                                // Each file gets a fresh GUID name, so paths do not collide and
                                // IndexOf further down finds each path's own position.
                                var newfileName = id.ToString() ;
                                var path = ToolBox.Common.Utils.GetPath(ExportTypeEnum.packet, task.Id, 1, PicTypeEnum.descPic, newfileName, item.ItemKey!,"" );

                                // Only images that downloaded successfully are added to the
                                // description HTML built below.
                                var isSuccess = await _productCollectionService.DownloadImageAsync(imageUrl, path, null);
                                if(isSuccess)
                                {
                                    descPathList.Add(path);
                                }

                            }
                        }
                    }

                }

                if (propertyList != null && propertyList.Count() > 0)
                {

                    foreach (var property in propertyList.Where(x => x.IsSell == 1))
                    {
                        // Spec images are saved under their property value as the file name; their
                        // download results are not checked.
                        await _productCollectionService.DownloadImageAsync(property.Url, ToolBox.Common.Utils.GetPath(ExportTypeEnum.packet, task.Id, 1, PicTypeEnum.specPic, property.Value, item.ItemKey!), null);
                    }
                }


                var cateproStr = string.Empty;
                foreach (to_property property in toPropertyList.FindAll(x => x.IsSell == 0))
                {
                    // For a PropertyKey such as p-1627207 with Value 28341, this appends
                    // 1627207:28341; to cateProps. Keys without p- are skipped, while a p-
                    // followed by no digits still matches and yields an empty id.
                    Regex regexId = new Regex("p-(?<id>[0-9]*)");
                    var mId = regexId.Match(property.PropertyKey);
                    if (mId.Success && mId.Groups["id"].Success)
                    {
                        cateproStr += $"{mId.Groups["id"].Value}:{property.Value};";
                    }
                }
                string pic = $"<div id=\"offer-template-0\"></div><p>";
                foreach (var descPath in descPathList)
                {
                    // alt numbers the images from 0 in list order. Every image gets a fixed width
                    // of 789 and height of 1441, capped at 100% width.
                    var picTemp = $"<img src=\"{descPath}\" alt=\"详情{descPathList.IndexOf(descPath)}.jpg\" width=\"789\" height=\"1441\" style=\"max-width:100%\"/><br class=\"img-brk\"/>";

                    pic += picTemp;
                    pic += "<br class=\"img-brk\" />";
                }

                pic += "</p>";

                var skuproStr = string.Empty;
                var saleList = toPropertyList.FindAll(x => x.IsSell == 1);
                var cpvStr = string.Empty;//自定义属性值
                foreach (var property in saleList)
                {
                    Regex regexId = new Regex("p-(?<id>[0-9]*)");

                    var mId = regexId.Match(property.PropertyKey);
                    if (mId.Success && mId.Groups["id"].Success)
                    {
                        // Sale properties produce the same id:value; pairs as cateProps, but they
                        // go to skuProps.
                        skuproStr += $"{mId.Groups["id"].Value}:{property.Value};";
                        if(!string.IsNullOrEmpty(property.Remark))
                        {
                            // A property with a Remark is also added to inputCustomCpv as
                            // id:value:remark;, for example 1627207:28341:red;.
                            cpvStr += $"{mId.Groups["id"].Value}:{property.Value}:{property.Remark};";
                                }
                            }
                }

                // Keys name the template's fields. Fields not taken from the items are left empty
                // or fixed, with 1 for stuff_status and 0 for auctionIncrement. A missing source
                // item makes fromItem! throw, which the catch turns into exportFail.
                var model = new Dictionary<string, object>
                    {
                        { "title", fromItem!.Title! },
                        { "cid", toItem!.SortKey!},
                        { "stuff_status", "1"},
                        { "state", toItem.ProvinceName! },
                        { "city", toItem.CityName! },
                        { "price", toItem.ItemPrice! },
                        { "auctionIncrement", "0" },
                        { "num", toItem.Num! },
                        { "validThru", "" },
                        { "freightPayer", "" },
                        { "postFee", "" },
                        { "emsFee", "" },
                        { "expressFee", "" },
                        { "hasInvoice", "" },
                        { "hasWarranty", "" },
                        { "approveStatus", "" },
                        { "description", pic },
                        { "cateProps", cateproStr },
                        { "picture", "" },
                        { "video", "" },
                        { "skuProps", skuproStr },
                        { "inputPids", "" },
                        { "inputValues", "" },
                        { "outerId", "" },
                        { "numId", "" },
                        { "userName", "" },
                        { "itemWeight", "" },
                        { "inputCustomCpv", cpvStr },
                        { "features", "" },

                    };

                //生成excel
                var temaPath = AppDomain.CurrentDomain.BaseDirectory + "\\Assets\\ProductCollection\\ExcelTemplate\\template1.xlsx";


                // The Excel file goes to the path built with 1, while the .csv check looks at the
                // path built with 2.
                var outputPath = ToolBox.Common.Utils.GetPath(ExportTypeEnum.packet, task.Id, 1, PicTypeEnum.none, "", item.ItemKey!);
                //1.保存excel文件,判断是否存在csv文件，不存在才生成excel
                if (!Utils.HasFilesWithExtension(ToolBox.Common.Utils.GetPath(ExportTypeEnum.packet, task.Id, 2, PicTypeEnum.none, "", item.ItemKey!), ".csv"))
                {
                    // When any .csv already exists there, no Excel file is written, yet the child
                    // still ends as exportSuccess.
                    _productCollectionService.SaveAsByTemplate(outputPath, temaPath, model);
                }




                item.Status = (int)TaskStatusEnum.exportSuccess;

            }
            catch (Exception ex)
            {
                // Any exception from the lookups, downloads or Excel save ends here, so
                // ExportPacket never throws to Execute.
                item.Status = (int)TaskStatusEnum.exportFail;
                _logger.LogError(ex, "导出数据包错误");
            }


        }

        /// <summary>
        /// 导出图片
        /// </summary>
        /// <param name="item"></param>
        /// <param name="task"></param>
        /// <returns></returns>
        private async Task ExportPic(ToolBox.Domain.Entities.item_taskchild item, item_task task, ExportFileConfig config)
        {

            // These three lookups are independent of config; config only decides which kinds of
            // pictures are downloaded below.
            var mainPic = await _downloadService.GetMainPicList(x => x.FromItemId == item.FromItemId); //获取主图
            var propertyList = await _downloadService.GetPropertyList(x => x.FromItemId == item.FromItemId); //获取SKU属性
            var descItem = await _downloadService.GetDescPic(x => x.FromItemId == item.FromItemId); //获取详情图



            if (mainPic != null && mainPic.Count() > 0)
            {

                // A null config downloads every kind of picture; otherwise each kind follows its
                // own flag.
                if (config == null || (config != null && config.downloadMainPic))
                {
                    foreach (var pic in mainPic)
                    {

                        // Files are numbered from 1 in the item's picture order, for example 主图-1 and
                        // 主图-2 (the rows may come back in another order).
                        var newFileName = $"主图-{pic.PicIndex + 1}";

                        await _productCollectionService.DownloadImageAsync(pic.Url, ToolBox.Common.Utils.GetPath(ExportTypeEnum.pic, task.Id, 1, PicTypeEnum.mainPic, newFileName, item.ItemKey!, pic.Url), config);
                    }
                }


            }

            if (propertyList != null && propertyList.Count() > 0)
            {
                if (config == null || (config != null && config.downloadSpecPic))
                {
                    var saleProperties = propertyList.Where(x => x.IsSell == 1);
                    foreach (var property in saleProperties)
                    {
                        // Spec pictures of sale properties are named by the property value, and
                        // the URL is passed along to GetPath.
                        await _productCollectionService.DownloadImageAsync(property.Url, ToolBox.Common.Utils.GetPath(ExportTypeEnum.pic, task.Id, 1, PicTypeEnum.specPic, property.Value, item.ItemKey!, property.Url), config);

                    }
                }
            }


            if (descItem != null && !string.IsNullOrEmpty(descItem.PcDesc))
            {

                // Uses the same two-form img pattern as ExportPacket.
                Regex imgRegex = new Regex(@"(?is)<img[^>]*?>(?<imagUrl>.*?)</img>|<img[^>]*?src=\""(?<imagUrl>.*?)\""");
                MatchCollection imgMatches = imgRegex.Matches(descItem!.PcDesc!);
                if (imgMatches != null && imgMatches.Count > 0)
                {
                    if (config == null || (config != null && config.downloadDescPic))
                    {
                        for (var i = 0; i < imgMatches.Count; i++)
                        {

                            // Description files are numbered from 1 in the order their tags appear
                            // in PcDesc, for example 详情图-1 and 详情图-2.
                            var name = $"详情图-{i + 1}";
                            var imageUrl = imgMatches[i].Groups["imagUrl"].Value;

                            await _productCollectionService.DownloadImageAsync(imageUrl, ToolBox.Common.Utils.GetPath(ExportTypeEnum.pic, task.Id, 1, PicTypeEnum.descPic, name, item.ItemKey!, imageUrl), config);
                        }
                    }

                }





            }

            // No download result in this method is checked, so the child ends as exportSuccess
            // even if every download failed.
            item.Status = (int)TaskStatusEnum.exportSuccess;
        }



        private async Task ExportVideo(ToolBox.Domain.Entities.item_taskchild item, item_task task, ExportFileConfig config)
        {
            // Only the source item is read. A missing item and an empty videoUrl both lead to the
            // failure branch below.
            var data = await _downloadService.GetFromItem(x => x.Id == item.FromItemId);
            if (data != null && !string.IsNullOrEmpty(data.videoUrl))
            {
                string title = data.Title!;
                // videoSelect 2 names the file by the item key. Any other value, or a null config,
                // keeps the item title.
                if (config != null && config.videoSelect == 2)
                {
                    title = data.ItemKey!;
                }
                // The video is fetched through DownloadImageAsync without passing config, and its
                // boolean result alone decides the child's status.
                var isSuccess = await _productCollectionService.DownloadImageAsync(data.videoUrl, ToolBox.Common.Utils.GetPath(ExportTypeEnum.video, task.Id, 1, PicTypeEnum.none, title, item.ItemKey!, ""));
                if(isSuccess)
                {
                    item.Status = (int)TaskStatusEnum.exportSuccess;
                }
                else
                {
                    item.Status = (int)TaskStatusEnum.exportFail;
                }
            }
            else
            {
                // Only this branch records a FailReason; a failed download above leaves the reason
                // unset.
                item.Status = (int)TaskStatusEnum.exportFail;
                item.FailReason = "该商品没有视频或未下载到视频地址";
            }
        }
    }
}
