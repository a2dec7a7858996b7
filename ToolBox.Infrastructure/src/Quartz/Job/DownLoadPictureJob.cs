/*
 * Runs on a Quartz schedule and moves one pending task forward per run. It picks the first waiting
 * task that is not a link export, downloads each of its registered child items, and sets the
 * task's status from the results. A static queue of task ids is shared by every instance, so a run
 * that finds its task still held by an earlier run returns at once. Goods data is fetched from the
 * external API for the Vip and Tao sources only, passed to the download service, and each child is
 * saved as succeeded, failed or Doing. The task is saved last, then an id is taken off the queue,
 * on success or error.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Quartz;
using System.Collections.Concurrent;
using ToolBox.Common.Enums;
using ToolBox.Domain.Enum;
using ToolBox.Domain.Models.Dto;
using ToolBox.Domain.Services;
using TaskStatus = ToolBox.Domain.Enum.TaskStatus;

namespace ToolBox.Infrastructure.Quartz.Job
{
    /// <summary>
    /// QuartzStart reads this value and fires the job every 10 seconds.
    /// </summary>
    [JobParameter(10)]
    public class DownLoadPictureJob : IJob,IDomainService
    {

        /// <summary>
        /// 正在执行的任务Id
        /// </summary>
        static ConcurrentQueue<int> taskIds = new ConcurrentQueue<int>();
        private readonly ITaskService _taskService;
        private readonly ILogger<DownLoadPictureJob> _logger;
        private readonly ITranService _tranService;
        private readonly IDownloadService _downloadService;
        private readonly IProductCollectionService _productCollectionService;
        private readonly ISoltefenAPIService _soltefenAPIService;
        public DownLoadPictureJob(ITaskService taskService,
                                  ILogger<DownLoadPictureJob> logger,
                                  ITranService tranService,
                                  IDownloadService downloadService,
                                  IProductCollectionService productCollectionService, 
                                  ISoltefenAPIService soltefenAPIService,
                                  IGetProductCallBackService getProductCallBackService) { 
          _taskService=taskService;
          _logger=logger;
          _tranService=tranService;
          _downloadService=downloadService;
          _productCollectionService=productCollectionService;
          _soltefenAPIService=soltefenAPIService;
        }
        /// <summary>
        /// QuartzStart creates an instance through this constructor only to read its type. That
        /// instance holds no services, so Execute returns at once when _taskService is null.
        /// </summary>
        public DownLoadPictureJob() { 
        
        }

        public async Task Execute(IJobExecutionContext context)
        {
            if( _taskService == null) return ;
            // Only the first match is taken, so a run handles at most one task and other waiting
            // tasks are left for later runs.
            var task = await _taskService.TaskFirstOrDefaultAsync(x => x.Type != (int)ExportTypeEnum.link && ( x.Status == (int)TaskStatusEnum.wait||x.Status==(int)TaskStatusEnum.waitPage));
            if (task != null )
            {
                // A task whose id is still queued from an unfinished run is left alone, so an
                // overlapping run does not start it again.
                if (taskIds.Contains(task.Id) || task.Status == (int)TaskStatus.WaitCollected)
                    return;

                taskIds.Enqueue(task.Id);
                try
                {
                    var taskChildList = _taskService.GetTaskDetailList(x => x.TaskId == task.Id);
                    foreach (var item in taskChildList)
                    {
                        // Children already past Register are not handled again, but they still
                        // count in the final status check below.
                        if (item.Status == (int)TaskChildStatus.Register)
                        {
                            DownloadItemDto downloadItemDto = null;

                            // Only Vip and Tao children are downloaded. For any other source
                            // downloadItemDto stays null, and the child falls into the failure
                            // branch, where it becomes Doing.
                            if (item.SysId == (int)ApiSource.Vip||item.SysId==(int)ApiSource.Tao)
                            {
                                // Vip items are looked up with the Ali app type, while Tao items
                                // use their own SysId.
                                var goods=await _soltefenAPIService.GetGoods(item.SysId==(int)ApiSource.Vip?(int)SysAppType.Ali:item.SysId, item.ItemKey);
                                if (goods == null)
                                {
                                   _logger.LogInformation("获取淘宝商品接口无数据："+item.ItemKey);
                                }
                                if (goods != null)
                                {
                                    // A video child is downloaded only when the goods carry a main
                                    // video. Without one it is handled as a failed download.
                                    if(item.Type == (int)TaskType.视频)
                                    {
                                        if (!string.IsNullOrEmpty(goods.MainVedio))
                                            downloadItemDto= await _downloadService.DownloadItem(item.ItemKey, item.ItemUrl, item.Type, goods, item.SysId);

                                    }
                                    else 
                                        downloadItemDto = await _downloadService.DownloadItem(item.ItemKey, item.ItemUrl, item.Type, goods, item.SysId);
                                }
                           
                            }

                            // A missing result, a missing source item or a source item id of 0 all
                            // count as a failed download.
                            if (downloadItemDto == null || downloadItemDto.FromItem==null||downloadItemDto.FromItem.Id == 0)
                            {
                                //下载资源失败
                                if (item.SysId == (int)ApiSource.Vip)
                                {
                                    // Only Vip failures are final: the child is marked failed and
                                    // counted as both failed and finished on the task. Children
                                    // from other sources go to Doing.
                                    item.Status = (int)TaskChildStatus.DownLoadFail;
                                    task.FailCount++;
                                    task.FinishCount++;
                               
                                 }
                                else
                                {
                                    item.Status = (int)TaskChildStatus.Doing;
                                }
                            
                            }
                            else
                            {
                                await _downloadService.GetFromItem(x => x.Id == downloadItemDto.FromItem.Id);
                                item.Status = (int)TaskChildStatus.DownLoadSuccess;
                                // The child keeps the id of the downloaded source item.
                                item.FromItemId = downloadItemDto.FromItem.Id;
                            
                            }
                            // Each handled child is saved at once, so progress made before a later
                            // child throws is kept.
                            _taskService.UpdateTaskChild(item);
                       
                        }
                    }
                    // The task becomes DownLoad only when it has children and every one of them is
                    // DownLoadSuccess. For example, 3 children with 2 succeeded and 1 Doing leave
                    // the task Doing, and so does a task with no children.
                    if (taskChildList.Count > 0 && taskChildList.FirstOrDefault(x=>x.Status != (int)TaskChildStatus.DownLoadSuccess) == null)
                    {
                        task.Status = (int)TaskStatus.DownLoad;
                    }
                    else {

                        task.Status = (int)TaskStatus.Doing;
                    }

               
                    _taskService.UpdateTask(task);
                    // Takes an id off the shared queue so the task can be picked up again, then
                    // logs that id.
                    taskIds.TryDequeue(out var finishedTaskId);
                    _logger.LogInformation($"{finishedTaskId}任务执行完成");
                }
                catch
                {
                    // The task id is released after an error too, so a later run takes the task again.
                    taskIds.TryDequeue(out _);
                    throw;
                }

            }
        }
    }
}
