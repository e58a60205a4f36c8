using System;
using System.Linq;
using System.Threading.Tasks;
using NetGW.Service.Gateway.DORDALIXSync.Jobs;
using NetGW.Utility.DomainModel.ReservedTasks;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using Quartz.Impl.Matchers;

namespace NetGW.Service.Gateway.DORDALIXSync
{
    /// <summary>
    /// Schedules the reserved task sync in the program's scheduler. The jobs a reserved task gets
    /// (preprint and upgrade sync) are not in the build, so no reserved task can be scheduled.
    /// </summary>
    public class ReservedTaskScheduler : IReservedTaskScheduler
    {
        /// <summary>
        /// How often the reserved tasks are pulled once the sync has started.
        /// </summary>
        private static readonly TimeSpan SyncInterval = TimeSpan.FromMinutes(15);

        private readonly IClusteredScheduler scheduler;

        public ReservedTaskScheduler(IClusteredScheduler scheduler)
        {
            this.scheduler = scheduler;
        }

        /// <summary>
        /// False when the sync is scheduled already.
        /// </summary>
        public bool StartReservedSyncJob(TimeSpan firstStartOffset)
        {
            if (scheduler.GetJobIds<ReservedTaskSyncJob>().Count > 0)
            {
                return false;
            }

            scheduler.ScheduleJob<ReservedTaskSyncJob>(new JobArguments(),
                new JobSchedule { Type = ScheduleType.Repetitive, JobStartTime = DateTime.UtcNow + firstStartOffset, RepetitionInterval = SyncInterval });
            return true;
        }

        public void StopReservedSyncJob()
        {
            scheduler.UnscheduleJobs<ReservedTaskSyncJob>(scheduler.GetJobIds<ReservedTaskSyncJob>());
        }

        public void SchedulePreprintSyncJob(ReservedTask task)
        {
            throw new NotSupportedException($"Reserved task {task.Id}: the preprint sync job is not in the build (it prints through a path 019's service does not have)");
        }

        public void ScheduleUpgradeSyncJob(ReservedTask task)
        {
            throw new NotSupportedException($"Reserved task {task.Id}: no part holds the upgrade sync job");
        }

        public async Task<bool> UnscheduleJob(IJobExecutionContext context, string jobName)
        {
            var key = (await context.Scheduler.GetJobKeys(GroupMatcher<JobKey>.AnyGroup())).FirstOrDefault(k => k.Name == jobName);
            return key != null && await context.Scheduler.DeleteJob(key);
        }
    }
}
