/*
 * Quartz-based scheduling contract: start the reserved sync job after a TimeSpan offset, returning
 * a bool, stop it, schedule preprint or upgrade jobs for a ReservedTask, and unschedule a named
 * job given an IJobExecutionContext.
 */
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using NetGW.Utility.DomainModel.ReservedTasks;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using NetGW.Utility.DomainModel.ReservedTasks;
using Quartz;
using System;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.DORDALIXSync
{
    public interface IReservedTaskScheduler
    {
        bool StartReservedSyncJob(TimeSpan firstStartOffset);

        void StopReservedSyncJob();

        void SchedulePreprintSyncJob(ReservedTask task);

        void ScheduleUpgradeSyncJob(ReservedTask task);

        Task<bool> UnscheduleJob(IJobExecutionContext context, string jobName);
    }
}
