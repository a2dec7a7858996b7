/*
 * Converts downloaded products into target items for 数据包 tasks, one child per run. Each run loads
 * the first matching task and all its children, and claims the first downloadSuccess child through
 * the static queue. It then matches a category with TranSort, gets that category's schema from the
 * local cache or from the remote API, and calls TranProduct to build the target item. Failures at
 * each step mark the child packetTranedFail and raise the task's FailCount and FinishCount.
 * Afterwards the task status is recomputed from all child statuses and saved, and an exception is
 * logged and clears the queue.
 */
using Quartz;
using ToolBox.Domain.Entities;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Services;
using Microsoft.Extensions.Logging;
using System;
using ToolBox.Domain.Schema.Factory;
using System.Threading.Tasks;
using ToolBox.Domain.Schema.Fields;
using System.Collections.Concurrent;
using ToolBox.Common.Enums;

namespace ToolBox.Infrastructure.Quartz.Job
{
    /// <summary>
    /// Converts one 数据包 child per run. ExportPictureJob exports it once it reaches packetTraned.
    /// </summary>
    [JobParameter(2)]
    public class TranProductJob : IJob, IDomainService
    {
        /// <summary>
        /// The queue serves as a set of claimed child ids: Contains tests membership and TryDequeue
        /// removes from the front.
        /// </summary>
        private static ConcurrentQueue<int> taskIdQueue = new();
        private readonly ITranService _tranService;
        private readonly ITaskService _taskService;
        private readonly IDownloadService _downloadService;
        private readonly ISoltefenAPIService _soltefenAPIService;
        private readonly ILogger<TranProductJob> _logger;
        /// <summary>
        /// Execute relies on the services set by the other constructor; with this one they stay
        /// null.
        /// </summary>
        public TranProductJob() { }


        public TranProductJob(ITranService tranService, ITaskService taskService, IDownloadService downloadService, ISoltefenAPIService soltefenAPIService, ILogger<TranProductJob> logger)
        {
            _tranService = tranService;
            _taskService = taskService;
            _downloadService = downloadService;
            _soltefenAPIService = soltefenAPIService;
            _logger = logger;
        }
        /// <summary>
        /// Returns without saving anything when no task matches or when the first eligible child is
        /// already claimed.
        /// </summary>
        public async Task Execute(IJobExecutionContext context)
        {
            try
            {

                // Same status filter as ExportPictureJob, limited to 数据包 tasks.
                var task = await _taskService.TaskFirstOrDefaultAsync(x => x.Type != (int)ExportTypeEnum.link && (x.Status == (int)TaskStatusEnum.downloadSuccess || x.Status == (int)TaskStatusEnum.wait || x.Status == (int)TaskStatusEnum.waitPage) && x.Type == (int)TaskType.数据包);
                if (task == null) return;
             
                // The full list is kept so that the status counts at the end see every child, not
                // only the eligible ones.
                var allTaskChildList = _taskService.GetTaskDetailList(x => x.TaskId == task.Id);

                // Only 数据包 children with a source item and Status downloadSuccess are converted;
                // children in other states are only counted at the end.
                var taskChildList = allTaskChildList.Where(x => x.FromItemId > 0 && x.Type == (int)TaskType.数据包 && x.Status == (int)TaskStatusEnum.downloadSuccess);


                if (taskChildList != null && taskChildList.Count() > 0)
                {
                    // The list is known to be non-empty here, so item is not null.
                    var item = taskChildList.FirstOrDefault(); //取第一个
                    // The static queue, shared across instances, keeps an overlapping run from
                    // converting the same child twice.
                    if (taskIdQueue.Contains(item.Id))
                    {
                        return;

                    }
                    else
                    {
                        taskIdQueue.Enqueue(item.Id);
                    }
                    // The source item is looked up by the child's FromItemId; if none is found,
                    // the child ends below with 未找到商品.
                    var fromItem = await _downloadService.GetFromItem(x => x.Id == item.FromItemId);
                    if (fromItem != null)
                    {
                        // TranSort picks the target category; a result without a SortKey ends the
                        // child with 未匹配到类目.
                        var sort = await _tranService.TranSort(fromItem!); //匹配类目
                        if (sort != null && !string.IsNullOrEmpty(sort.SortKey))
                        {

                            string schema = string.Empty;
                            //避免重复请求，var sort
                            var sortSchema = await _tranService.SchemaFirstOrDefaultAsync(x => x.SortKey == sort.SortKey);
                            // A cached schema row with a value is reused; otherwise the schema is
                            // fetched from the API and stored, so later children of the same
                            // category skip the request.
                            if (sortSchema == null || string.IsNullOrEmpty(sortSchema.Value))
                            {
                                var result = await _soltefenAPIService.GettaoBaoSchemaData(sort.SortKey);
                                
                                if (result!=null&&result.Data != null)
                                {
                                    // The API data is cached in its string form, tagged with the
                                    // child's SysId.
                                    schema = result.Data.ToString()!;
                                    await _tranService.SavePropSchemaAsync(new sort_schema()
                                    {
                                        SortKey = sort.SortKey,
                                        CreateTime = DateTime.Now,
                                        ModifyTime = DateTime.Now,
                                        Value = schema,
                                        SysId = item.SysId

                                    });
                                }
                                else
                                {
                                    // A child whose conversion fails counts as both failed and
                                    // finished.
                                    task.FailCount++;
                                    task.FinishCount++;
                                    item.Status = (int)TaskStatusEnum.packetTranedFail;
                                    item.FailReason = "未获取到类目属性";
                                    // When result itself is null, the child still fails but
                                    // nothing is logged.
                                    if (result != null)
                                    {
                                        _logger.LogError("转换任务出错 >> TranProductJob ：" + result!.Msg);
                                    }

                                }

                            }
                            else
                            {
                                schema = sortSchema.Value;
                            }
                            // An empty schema here means the API call above returned no data and
                            // the child is already marked failed, so conversion is skipped.
                            if (!string.IsNullOrEmpty(schema))
                            {
                                var importList = SchemaReader.ReadXmlForMap(schema);
                                // If the schema yields no list, the child keeps Status 1 and is
                                // picked again on a later run.
                                if (importList != null)
                                {
                                    // TranProduct returns an error text and the new target item;
                                    // success needs a non-null item with a positive Id and an
                                    // empty error.
                                    var (err, toTtem) = await _tranService.TranProduct(importList, item.FromItemId,sort);
                                    if (toTtem != null && toTtem.Id > 0 && string.IsNullOrEmpty(err))
                                    {
                                        // ToItemId links the child to the converted item, which
                                        // ExportPacket later reads through GetToItem.
                                        item.ToItemId = toTtem.Id;
                                        // FinishCount is not raised on success. It is raised
                                        // later, when the export handles this child.
                                        item.Status = (int)TaskStatusEnum.packetTraned;

                                    }
                                    else
                                    {
                                        task.FailCount++;
                                        task.FinishCount++;
                                        item.Status = (int)TaskStatusEnum.packetTranedFail;
                                    }
                                }

                            }

                        }
                        else
                        {
                            item.Status = (int)TaskStatusEnum.packetTranedFail;
                            item.FailReason = "未匹配到类目";
                            task.FailCount++;
                            task.FinishCount++;
                        }

                        // Saves the child whichever branch ran, including the case where its
                        // status was left unchanged.
                        _taskService.UpdateTaskChild(item);
                        
                    }
                    else
                    {
                        item.Status = (int)TaskStatusEnum.packetTranedFail;
                        item.FailReason = "未找到商品";
                        task.FailCount++;
                        task.FinishCount++;
                        _taskService.UpdateTaskChild(item);
                    }
                }


                // item belongs to this list, so this run's status change is already included in
                // the counts.
                var waitCount = allTaskChildList.Count(x => x.Status == (int)TaskStatusEnum.WaitTran);
                // These counts are over all children of the task, so children already finished in
                // earlier runs are included.
                var exportFailCount = allTaskChildList.Count(x => x.Status == (int)TaskStatusEnum.exportFail);
                var tranFailCount = allTaskChildList.Count(x => x.Status == (int)TaskStatusEnum.packetTranedFail);
                var exportFinishCount = allTaskChildList.Count(x => x.Status == (int)TaskStatusEnum.exportSuccess);
                // The checks run in order, and a later match overwrites an earlier one, except that a
                // task whose children all failed conversion stays packetTranedFail. For example,
                // with 2 packetTranedFail and 3 exportSuccess, checks two and three match, and the
                // result is exportSuccess.
                if (tranFailCount == allTaskChildList.Count() && allTaskChildList.Count > 0)
                {
                    task.Status = (int)TaskStatusEnum.packetTranedFail;
                }
                // Matches when every child is either packetTranedFail or exportSuccess, checked as
                // tranFailCount equal to the total minus exportFinishCount.
                if(task.Status != (int)TaskStatusEnum.packetTranedFail && tranFailCount== allTaskChildList.Count() - exportFinishCount&& allTaskChildList.Count > 0)
                {
                    task.Status = (int)TaskStatusEnum.packetTraned;
                }
                // Matches only when every child is WaitTran, exportFail, packetTranedFail or
                // exportSuccess, so a task with any child still downloadSuccess or packetTraned
                // keeps its current status.
                if (task.Status != (int)TaskStatusEnum.packetTranedFail && waitCount + exportFailCount + tranFailCount + exportFinishCount == allTaskChildList.Count()&& allTaskChildList.Count > 0)
                {
                    task.Status = (int)TaskStatusEnum.exportSuccess;
                }

                // Saves the counters and the status changed in this run.
                _taskService.UpdateNoTracking(task);
                taskIdQueue.TryDequeue(out int id);
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                // An exception skips the saves that come after it, so changes from this run that
                // were not yet saved are lost.
                _logger.LogError(ex, "数据包转换商品异常：");
                 // Emptying the queue keeps no child id blocked after an error.
                 while (taskIdQueue.TryDequeue(out _)) { }
            }
        }
    }
}
