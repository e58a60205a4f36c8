using VELRITIX.Manager.Rule.Scheduler.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using System;
using System.Collections.Generic;

namespace VELRITIX.Manager.Rule.Scheduler
{
    /// <summary>
    /// Class for scheduling <see cref="RuleJob"/>
    /// </summary>
    public class RuleScheduler : IRuleScheduler
    {
        /// <summary>
        /// Clustered Scheduler
        /// </summary>
        private IClusteredScheduler _scheduler;

        /// <summary>
        /// Lock object guarding the registration of the system level job
        /// </summary>
        private readonly object _lockObj = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleScheduler"/> class.
        /// </summary>
        /// <param name="clusteredScheduler">The clustered scheduler.</param>
        public RuleScheduler(IClusteredScheduler clusteredScheduler)
        {
            if (clusteredScheduler == null)
            {
                throw new ArgumentNullException(nameof(clusteredScheduler));
            }
            _scheduler = clusteredScheduler;
        }

        /// <summary>
        /// Method to schedule the 'Rule' job.
        /// </summary>
        /// <returns>Job Id</returns>
        public string ScheduleRuleJob()
        {
            // The system-level job record acts as a marker that this job was already registered,
            // so repeated calls do not schedule it again.
            var commonDataAccess = IoC.Instance().Get<ICommonDataAccess>();
            if (commonDataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.SystemLevelRuleJob) > 0)
            {
                // An empty string means the job was already registered and nothing new was
                // scheduled.
                return string.Empty;
            }

            // The count is checked again under the lock so that two callers who both passed the
            // first check add only one marker record.
            lock (_lockObj)
            {
                // The lock only guards this process; callers in other processes rely on the stored
                // count alone.
                if (commonDataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.SystemLevelRuleJob) <= 0)
                {
                    // The schedule type is CRON, but only a 15 minute repetition interval is given, so the
                    // clustered scheduler has to derive the timing from that interval.
                    var jobSchedule = new JobSchedule()
                    {
                        Type = ScheduleType.CRON,
                        RepetitionInterval = TimeSpan.FromMinutes(15)
                    };
                    var jobArguments = new JobArguments()
                    {
                        Arguments = new Dictionary<string, object>()
                    };
                    // The marker record is written only after this call succeeds, so if scheduling
                    // throws, a later call will try again.
                    var jobId = _scheduler.ScheduleJob<RuleJob>(jobArguments, jobSchedule);
                    var systemLevelQuartzJob = new SystemLevelQuartzJob
                    {
                        QuartzJobType = SystemLevelQuartzJobType.SystemLevelRuleJob
                    };
                    commonDataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob);
                    return jobId;
                }
            }

            return string.Empty;
        }
    }
}
