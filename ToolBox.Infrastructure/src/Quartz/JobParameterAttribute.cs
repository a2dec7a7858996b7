/*
 * Attribute that sets how often, in seconds, QuartzStart fires a job class; classes without it run
 * every 60 seconds.
 */
using System;

namespace ToolBox.Infrastructure.Quartz
{
    [AttributeUsage(AttributeTargets.Class)]
    public class JobParameterAttribute:Attribute
    {
        /// <summary>
        /// 定时执行(秒)
        /// </summary>
        public int IntervalInSeconds { get; }
        public JobParameterAttribute(int intervalInSeconds) {
            IntervalInSeconds = intervalInSeconds;
        }
    }
}
