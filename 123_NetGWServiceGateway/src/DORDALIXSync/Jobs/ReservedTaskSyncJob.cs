/*
 * Pulls the current reserved tasks from a remote client and reconciles them with the locally saved
 * copies. A task with no stored copy is saved and scheduled. A task whose stored copy differs
 * under ReservedTaskEqualityComparer has its old preprint and upgrade jobs unscheduled, is saved
 * over, and is scheduled again. Tasks equal to their stored copy are left as they are, and stored
 * tasks missing from the pull are not touched here. Execute reruns the whole reconciliation after
 * a failure, up to three tries.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Service.Gateway.DORDALIXSync.Jobs.ReservedJobs.Helpers;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using NetGW.Utility.DomainModel.ReservedTasks;
using Quartz;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.DORDALIXSync.Jobs
{
    public class ReservedTaskSyncJob : IClusteredJob
    {
        private readonly IReservedTaskClient reservedTaskClient;
        private readonly IReservedTaskDataAccess dataAccess;
        private readonly IReservedTaskConfiguratonDataAccess configuration;
        private readonly IEqualityComparer<ReservedTask> taskComparer;
        private readonly IReservedTaskScheduler scheduler;
        private readonly ILogger<ReservedTaskSyncJob> logger;

        public ReservedTaskSyncJob()
        {
            var ioc = IoC.Instance();
            reservedTaskClient = ioc.GetRequiredService<IReservedTaskClient>();
            dataAccess = ioc.GetRequiredService<IReservedTaskDataAccess>();
            configuration = ioc.GetRequiredService<IReservedTaskConfiguratonDataAccess>();
            // This comparer alone decides what counts as a changed task, and so whether its jobs
            // are torn down and rebuilt.
            taskComparer = new ReservedTaskEqualityComparer();
            scheduler = ioc.GetRequiredService<IReservedTaskScheduler>();
            logger = ioc.GetRequiredService<ILogger<ReservedTaskSyncJob>>();
        }

        public ClusteredSchedulerType Scheduler =>
            ClusteredSchedulerType.Tasks;

        /// <summary>
        /// Trace: try 0 fails, attempt becomes 1, wait 30 s; try 1 fails, 2, wait; try 2 fails, 3,
        /// wait, loop ends. A success breaks out at once with no wait, while a third failure still
        /// waits 30 s before returning. The logged attempt number starts at 0.
        /// </summary>
        public async Task Execute(IJobExecutionContext context)
        {
            int attempt = 0;
            while (attempt < 3)
            {
                try
                {
                    await ExecuteImpl(context);
                    break;
                }
                catch (Exception ex)
                {
                    logger.SecureLogError(ex, $"Unexpected error occured, attempt: {attempt}");
                }

                attempt++;
                await Task.Delay(TimeSpan.FromSeconds(30));
            }
        }

        private async Task ExecuteImpl(IJobExecutionContext context)
        {
            var reservedTasks = await reservedTaskClient.PullReservedTasks();
            logger.SecureLogDebug($"Processing reserved tasks: {reservedTasks:json-hidden}");

            foreach (var task in reservedTasks.ReservedTasks)
            {
                // The lookup by id is what separates a new task from a known one.
                var scheduledTask = dataAccess.GetReservedTaskById(task.Id);
                if (scheduledTask is null)
                {
                    logger.SecureLogDebug($"New reserved task found (Id = {task.Id})");

                    // Saved before scheduling, so the next pull finds a stored copy and does not
                    // treat the task as new again.
                    dataAccess.SaveOrUpdateReservedTask(task);

                    if (task.EnabledPreprinting())
                    {
                        scheduler.SchedulePreprintSyncJob(task);
                    }
                    else
                    {
                        scheduler.ScheduleUpgradeSyncJob(task);
                    }
                }
                else if (!taskComparer.Equals(scheduledTask, task))
                {
                    logger.SecureLogDebug($"The reserved task is changed:",
                        $"\tOld task: {scheduledTask:json-hidden}",
                        $"\tNew task: {task:json-hidden}");

                    // Both names are looked up by the stored task's id; a null or empty name means
                    // there is no job of that type to remove and the call is skipped.
                    var oldPreprintJobToUnschedule = dataAccess.GetJobNameForReservedTask(scheduledTask.Id, ReservedTaskJobType.SyncPreprint);
                    var oldUpgradeJobToUnschedule = dataAccess.GetJobNameForReservedTask(scheduledTask.Id, ReservedTaskJobType.SyncUpgrade);

                    if (oldPreprintJobToUnschedule?.Length > 0)
                    {
                        await scheduler.UnscheduleJob(context, oldPreprintJobToUnschedule);
                    }

                    if (oldUpgradeJobToUnschedule?.Length > 0)
                    {
                        await scheduler.UnscheduleJob(context, oldUpgradeJobToUnschedule);
                    }

                    // Saved only after the old jobs are unscheduled, so the next pull compares
                    // against this version.
                    dataAccess.SaveOrUpdateReservedTask(task);

                    // The new task's preprint flag, not the old one's, chooses which job starts
                    // the chain.
                    if (task.EnabledPreprinting())
                    {
                        scheduler.SchedulePreprintSyncJob(task);
                    }
                    else
                    {
                        scheduler.ScheduleUpgradeSyncJob(task);
                    }
                }
            }
        }
    }
}
