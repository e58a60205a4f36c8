/*
 * Quartz job that the clustered scheduler fires for one-off and repeating polling schedules. It
 * reads the polling category and priority stored with the job and asks the polling service to
 * schedule a polling task for them.
 */
using VELRITIX.Manager.Polling.Service.Abstract;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using System;
using System.Threading.Tasks;


namespace VELRITIX.Manager.Polling.Scheduler
{
    public class PollingJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler { get => ClusteredSchedulerType.QuartzJob; }

        public async Task Execute(IJobExecutionContext context)
        {
            // The logger and the service are resolved from the IoC container on each run rather
            // than being injected.
            ILogger logger = IoC.Instance().Get<ILogger<PollingJob>>();

            if (context != null && context.JobDetail != null && context.JobDetail.JobDataMap != null)
            {
                IPollingService service = IoC.Instance().Get<IPollingService>();

                // Values are read by the literal keys "category" and "priority", which match
                // PollCategory and Priority in PollingSchedulerConstants, and the stored device
                // ids are not read here.
                PollingCategory category = (PollingCategory)Convert.ToInt32(context.JobDetail.JobDataMap.Get("category"));
                PollingPriority priority = (PollingPriority)Convert.ToInt32(context.JobDetail.JobDataMap.Get("priority"));
                string jobName = context?.Trigger?.JobKey?.Name;
                
                logger.LogDebug("Execute(). Polling job {jobName} of category {pollingCategory}{pollingPriority} is executing.", jobName, category, priority);

                // Account-counter polling is skipped here, so a job of that category only logs;
                // RecurringJob is the path that calls the account-counter handler.
                if (category != PollingCategory.AccountCounters)
                {
                    service.SchedulePollingTask(category, priority);
                }
            }
        }
    }
}
