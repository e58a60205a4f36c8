/*
 * Schedules two daily cluster-wide jobs and records each one in a system-level job table through
 * ICommonDataAccess, which is how later calls find them. The cleanup job carries the storage
 * period and export flag and is added on every ScheduleAuditJob call. RemoveAuditJob looks up the
 * recorded cleanup job by type, unschedules it and deletes its row. The e-mail job is added only
 * when no row of its type exists yet. Scheduling and removal errors are logged and swallowed, so
 * callers get no signal of failure.
 */
namespace VELRITIX.Service.AuditLog.Scheduler
{
    using System;
    using System.Collections.Generic;
    using VELRITIX.Service.AuditLog.Scheduler.Abstract;
    using Microsoft.Extensions.Logging;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.DataAccess.Data.Common.Model;
    using OBROVIK.Utility.DomainModel.AuditLog;
    using OBROVIK.Utility.Scheduler.Environment.Abstract;
    using OBROVIK.Utility.Scheduler.Environment.Models;

    /// <summary>
    /// Schedules jobs for log clean up.
    /// </summary>
    public class AuditLogScheduler : IAuditLogScheduler
    {
        /// <summary>
        /// Clustered Scheduler instance
        /// </summary>
        private IClusteredScheduler clusteredScheduler;

        /// <summary>
        /// Common data access handle for all common database operations
        /// </summary>
        private ICommonDataAccess commonDataAccess;

        /// <summary>
        /// Logger instance
        /// </summary>
        private ILogger<AuditLogScheduler> logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditLogScheduler" /> class.
        /// </summary>
        /// <param name="clusteredScheduler">Clustered scheduler instance</param>
        /// <param name="commonDataAccess">Common data access instance</param>
        /// <param name="logger">Logger instance</param>
        public AuditLogScheduler(IClusteredScheduler clusteredScheduler, ICommonDataAccess commonDataAccess, ILogger<AuditLogScheduler> logger)
        {
            // clusteredScheduler and commonDataAccess are required; the logger is stored without a
            // check, and every public method writes to it first.
            if (clusteredScheduler == null)
            {
                throw new ArgumentNullException(nameof(clusteredScheduler));
            }

            if (commonDataAccess == null)
            {
                throw new ArgumentNullException(nameof(commonDataAccess));
            }

            this.clusteredScheduler = clusteredScheduler;
            this.commonDataAccess = commonDataAccess;
            this.logger = logger;
        }

        /// <summary>
        /// Removes the audit jobs.
        /// </summary>
        public void RemoveAuditJob()
        {
            this.logger.LogDebug("RemoveAuditJob(): Removing audit job from Quartz and SystemLevelQuartz table");
            try
            {
                // With no recorded cleanup job, nothing is unscheduled or removed.
                var job = this.commonDataAccess.GetSystemLevelQuartzJob(SystemLevelQuartzJobType.AuditClearQuartzJob);
                if (job is not null)
                {
                    // The job is unscheduled before its row is deleted, so if unscheduling throws,
                    // the row remains and a later call can find the job again.
                    this.clusteredScheduler.UnscheduleJob<AuditLogJob>(job.QuartzJobID);
                    this.commonDataAccess.RemoveSystemLevelQuartzJob(job.QuartzJobType);
                }
            }
            catch (Exception exception)
            {
                this.logger.LogError($"RemoveAuditJob(): Audit job removal failed with exception {exception.ToString()} ");
            }
        }

        /// <summary>
        /// Schedules the audit job.
        /// </summary>
        /// <param name="settings">The settings. <see cref="AuditLogSettings"/> /> </param>
        public void ScheduleAuditJob(AuditLogSettings settings)
        {
            this.logger.LogDebug("ScheduleAuditJob(): Scheduling new audit log cleanup job");

            // The first run comes five minutes after the call, in UTC, and then repeats daily;
            // scheduling at 14:00 UTC gives a first run at 14:05 UTC.
            JobSchedule schedule = new JobSchedule() { Type = ScheduleType.RepeatEveryDay, JobStartTime = DateTime.UtcNow.AddMinutes(5) };

            // The job receives the storage period and export flag as arguments under the
            // AuditSchedulerConstants keys.
            var jobParams = new Dictionary<string, object>()
            {
                { AuditSchedulerConstants.StoragePeriod, settings.StoragePeriod },
                { AuditSchedulerConstants.ExportOnDelete, settings.ExportLogBeforeCleanUp }
            };
            JobArguments jobArguments = new JobArguments() { Arguments = jobParams };
            try
            {
                // The job is scheduled first so its returned ID can be stored; RemoveAuditJob
                // later passes that stored ID to UnscheduleJob.
                var quartzJobId = this.clusteredScheduler.ScheduleJob<AuditLogJob>(jobArguments, schedule);
                SystemLevelQuartzJob systemLevelQuartzJob = new SystemLevelQuartzJob() { QuartzJobID = quartzJobId, QuartzJobType = SystemLevelQuartzJobType.AuditClearQuartzJob, Timestamp = DateTime.UtcNow };
                this.commonDataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob);
            }
            catch (Exception ex)
            {
                this.logger.LogWarning($"ScheduleAuditJob(): Schedule audit log cleanup job failed with exception {ex.ToString()}");
            }
        }

        /// <summary>
        /// Gets a value indicating whether [audit log cleanup enabled].
        /// </summary>
        public bool IsAuditLogCleanupEnabled()
        {
            // The answer comes from the job table alone; the scheduler itself is not queried.
            return this.commonDataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.AuditClearQuartzJob) > 0;
        }

        /// <summary>
        /// Schedule Daily audit log email <see cref="AuditLogEmailJob" />
        /// </summary>
        public void ScheduleDailyEmail()
        {
            this.logger.LogDebug("ScheduleDailyEmail(): Scheduling audit log email job"); 
            // This check keeps repeated activations from adding a second e-mail job as long as its
            // row exists.
            if (this.IsAuditLogEmailEnabled())
            {
                this.logger.LogDebug("ScheduleDailyEmail(): Audit log email job is created");
                return;
            }

            var today = DateTime.Today;
            // The start time is built from the local date, unlike the UTC-based cleanup start: a
            // call at any time on a given day gives 01:00 local time on the next day, and the job
            // then repeats daily.
            var next = today.AddDays(1).AddHours(1);
            JobSchedule schedule = new JobSchedule() { Type = ScheduleType.RepeatEveryDay, JobStartTime = next };

            var jobParams = new Dictionary<string, object>();
            JobArguments jobArguments = new JobArguments() { Arguments = jobParams };
            try
            {
                var quartzJobId = this.clusteredScheduler.ScheduleJob<AuditLogEmailJob>(jobArguments, schedule);
                // The row is stored under WeeklyAuditLogEmail, the same type
                // IsAuditLogEmailEnabled counts, so both must use one type for the existence check
                // to work.
                SystemLevelQuartzJob systemLevelQuartzJob = new SystemLevelQuartzJob() { QuartzJobID = quartzJobId, QuartzJobType = SystemLevelQuartzJobType.WeeklyAuditLogEmail, Timestamp = DateTime.UtcNow };
                this.commonDataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob); ;
            }
            catch (Exception ex)
            {
                this.logger.LogWarning($"ScheduleAuditJob(): Schedule audit log cleanup job failed with exception {ex.ToString()}");
            }
        }

        /// <summary>
        /// Counts rows of the e-mail job type; any count above zero means the job was already
        /// recorded.
        /// </summary>
        private bool IsAuditLogEmailEnabled()
        {
            return this.commonDataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.WeeklyAuditLogEmail) > 0;
        }
    }
}
