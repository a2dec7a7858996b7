/*
 * Builds and starts a Quartz scheduler when constructed, then schedules every concrete IJob class
 * found in the ToolBox.Infrastructure assembly. The scheduler is created first and given the
 * injected job factory, so every fire gets its job instance from that factory instead of reusing
 * the instances made here. LoadJobs makes one throwaway instance per job class by reflection and
 * pairs it with the interval from JobParameterAttribute, or 60 seconds. The constructor then
 * schedules each class by its type.
 */
using System.Reflection;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;
using ToolBox.Domain.Services;

namespace ToolBox.Infrastructure.Quartz
{
    public class QuartzStart:IDomainService
    {
        /// <summary>
        /// Set by CreateSchedulerFactory. CreateJob uses it, so it must exist before any job is
        /// scheduled.
        /// </summary>
        IScheduler scheduler;

        IJobFactory _jobFactory;

        /// <summary>
        /// The job instances here only supply their type to CreateJob.
        /// </summary>
        List<(IJob job, int IntervalInSeconds)> jobs = new List<(IJob job, int IntervalInSeconds)>();

        public QuartzStart(IJobFactory jobFactory)
        {
            _jobFactory = jobFactory;
            // Waited for (on a pool thread, so a UI thread's context is not needed) before any job
            // is scheduled on it.
            Task.Run(() => CreateSchedulerFactory()).Wait();
            
            // LoadJobs has no await before its last line, so its whole scan finishes during this
            // call even though the returned task is not awaited.
            LoadJobs();

            if (jobs.Count > 0)
            {
                foreach (var item in jobs)
                {
                    CreateJob(item.job.GetType(), item.IntervalInSeconds);
                }

            }

        }
        public async Task CreateSchedulerFactory()
        {
            var schedulerFactory = new StdSchedulerFactory();
            scheduler = await schedulerFactory.GetScheduler();
            // Set before Start so that every fire resolves its job through the factory, which lets
            // job classes take constructor dependencies.
            scheduler.JobFactory = _jobFactory;
            await scheduler.Start();

        }
        /// <summary>
        /// 创建任务
        /// </summary>
        /// <param name="jobType"></param>
        /// <param name="intervalInSeconds">定时重复执行秒</param>
        /// <returns></returns>
        public async Task CreateJob(Type jobType,int intervalInSeconds)
        {
            //创建要触发的Job
            IJobDetail jobDetail = JobBuilder.Create(jobType)
                .WithIdentity(jobType.Name, jobType.Name + "Group")
                .Build();

            // Fires immediately, then repeats every intervalInSeconds seconds with no end. Job and
            // trigger identities come from the type name, in group "<Name>Group".
            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity(jobType.Name + "Trigger", jobType.Name + "Group")

                .StartNow()
                .WithSimpleSchedule(x => {
                    x.WithIntervalInSeconds(intervalInSeconds).RepeatForever();
                })
                .Build();
            
            await scheduler.ScheduleJob(jobDetail, trigger);

        }

        private async Task LoadJobs()
        {
            
            // The assembly is loaded by this name, so job classes that live in other assemblies
            // are not found.
            var jobTypes = System.Reflection.Assembly.Load("ToolBox.Infrastructure").GetTypes();
            foreach (var item in jobTypes)
            {
                if (typeof(IJob).IsAssignableFrom(item) && !item.IsInterface && !item.IsAbstract)
                {
                   
                    // Every job class needs a public parameterless constructor.
                    // Activator.CreateInstance throws without one, and the QuartzStart constructor
                    // then fails.
                    var job=(IJob)Activator.CreateInstance(item);
                    //获取执行间隔时间
                    var jobAttribute = item.GetCustomAttribute(typeof(JobParameterAttribute)) as JobParameterAttribute;
                    // Example: DownLoadPictureJob carries JobParameter(10) and gets 10, while a
                    // job class without the attribute gets 60.
                    jobs.Add((job, jobAttribute==null?60: jobAttribute.IntervalInSeconds));
                }
            }
            await Task.CompletedTask;
        }
    }


}
