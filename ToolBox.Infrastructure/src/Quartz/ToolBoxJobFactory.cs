/*
 * Quartz job factory that asks the dependency injection container for a new job of the fired type
 * on each trigger, and disposes disposable jobs when Quartz returns them. Each job type must be
 * registered, because GetRequiredService throws otherwise.
 */
using Microsoft.Extensions.DependencyInjection;
using Quartz;
using Quartz.Spi;
namespace ToolBox.Infrastructure.Quartz
{
    public class ToolBoxJobFactory : IJobFactory
    {
        private readonly IServiceProvider _serviceProvider;
        public ToolBoxJobFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public IJob NewJob(TriggerFiredBundle bundle, IScheduler scheduler)
        {
            //根据类型获取service
            return _serviceProvider.GetRequiredService(bundle.JobDetail.JobType) as IJob;
        }

        public void ReturnJob(IJob job)
        {
           //释放

            (job as IDisposable)?.Dispose();
        }
    }
}
