using VELRITIX.Manager.Rule.Service.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using System.Threading.Tasks;

namespace VELRITIX.Manager.Rule.Scheduler
{
    /// <summary>
    /// <see cref="IJob"/> implementation for invoking the rule job
    /// </summary>
    public class RuleJob : IClusteredJob
    {

        /// <summary>
        /// A <see cref="ClusteredSchedulerType"/> enum value indicating the scheduler to be using
        /// for this <see cref="IJob"/> instance.
        /// </summary>
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.DeviceClusteredScheduler;

        /// <inheritdoc /> 
        public async Task Execute(IJobExecutionContext context)
        {
            // Services are resolved from the container on each run rather than injected, because
            // Quartz builds the job instance itself.
            IRuleService ruleService = IoC.Instance().Get<IRuleService>();
            var logger = IoC.Instance().Get<ILogger<IRuleService>>();
            logger.LogDebug("RuleJob:Execute()");
            try
            {
                // Any exception is caught and logged below and not rethrown, so a failed check
                // never faults the trigger and the next scheduled run still fires.
                await ruleService.CheckUnresolvedAlertInXHrsDys();
            }
            catch (System.Exception e)
            {
                logger.LogError("RuleJob:Execute(): Exception Message: " + e.Message);
                logger.LogError("RuleJob:Execute(): Exception Stack Trace: " + e.StackTrace);
                // The inner exception is logged whole, since the outer message alone often hides
                // the real cause.
                logger.LogError($"RuleJob:Execute(): Exception Inner Exception: {e.InnerException}");
            }
        }
    }
}
