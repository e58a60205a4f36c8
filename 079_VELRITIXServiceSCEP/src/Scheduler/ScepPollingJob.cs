/*
 * Defines the Quartz job that the clustered scheduler fires for SCEP polling. Each run asks the
 * SCEP service to schedule a polling task, and the Scheduler property assigns the job to the SCEP
 * scheduler task handler type.
 */
using System.Threading.Tasks;
using VELRITIX.Service.SCEP.Services;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;

namespace VELRITIX.Service.SCEP.Scheduler
{
    /// <summary>
    /// Quartz.NET client Job for SCEP related jobs
    /// </summary>
    public class ScepPollingJob : IClusteredJob, IJob
    {
        public ClusteredSchedulerType Scheduler
        {
            get
            {
                // This value decides which clustered scheduler type runs the job.
                return ClusteredSchedulerType.ScepSchedulerTaskHandler;
            }
        }

        public async Task Execute(IJobExecutionContext context)
        {
            // The service is resolved from the container on every run, so the job keeps no state
            // between firings.
            var scepService = IoC.Instance().Get<ISCEPService>();
            scepService.ScheduleScepPollingTask();
        }
    }
}
