using VELRITIX.Service.DataCleaner.Service.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using System.Threading.Tasks;

namespace VELRITIX.Service.DataCleaner.Scheduler
{
    /// <summary>
    /// Data cleanup quartz job.
    /// </summary>
    public class DataCleanerJob : IClusteredJob
    {
        /// <summary>
        /// Gets the scheduler.
        /// </summary>
        /// <value>
        /// The scheduler.
        /// </value>
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.DataCleanup;

        /// <summary>
        /// Called by the <see cref="IScheduler" /> when a <see cref="ITrigger" />
        /// fires that is associated with the <see cref="IJob" />.
        /// </summary>
        public async Task Execute(IJobExecutionContext context)
        {
            // Dependencies are resolved from the container on every run, because the scheduler
            // creates this job itself rather than through constructor injection.
            var logger = IoC.Instance().Get<ILogger<DataCleanerJob>>();

            IDataCleanerService service = IoC.Instance().Get<IDataCleanerService>();

            // The job only queues a task; the deletions themselves run when the task manager
            // executes its operations.
            int? taskId = await service.CreateDataCleanupTaskFromJob();

            // The task id is null when task creation returned no id.
            logger.LogDebug($"Execute(). Daily Data Cleanup task created with task id {taskId}.");
        }
    }
}
