using Quartz;

namespace OBROVIK.Utility.Scheduler.Environment.Abstract
{
    /// <summary>
    /// A job run by the <see cref="IClusteredScheduler"/>; it names the scheduler it runs in.
    /// </summary>
    public interface IClusteredJob : IJob
    {
        /// <summary>The scheduler the job runs in.</summary>
        ClusteredSchedulerType Scheduler { get; }
    }
}
