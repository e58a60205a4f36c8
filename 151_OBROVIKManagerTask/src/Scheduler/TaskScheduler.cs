/*
 * Turns task schedules into clustered scheduler jobs of type TaskJob, each carrying the task id
 * under the task id argument. It removes them again by searching the stored jobs for that id.
 * One-off and recurring schedules both go through Schedule, which builds the arguments and returns
 * the scheduler's job id. A task may own several jobs, and UnscheduleTask removes all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Manager.Task.Constants;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;

namespace OBROVIK.Manager.Task.Scheduler
{
    /// <summary>
    /// <see cref="ITaskScheduler"/> on the clustered scheduler; every job is a <see cref="TaskJob"/>.
    /// </summary>
    public class TaskScheduler : ITaskScheduler
    {
        private readonly IClusteredScheduler scheduler;
        private readonly ILogger<ITaskScheduler> logger;

        public TaskScheduler(IClusteredScheduler scheduler, ILogger<ITaskScheduler> logger)
        {
            this.scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));
            this.logger = logger;
        }

        /// <inheritdoc />
        public string ScheduleTask(int taskId, DateTime startTime)
        {
            // A start in the past is moved to now, so the single run still happens: a start of
            // 10:00 UTC requested at 10:05 UTC becomes 10:05.
            var start = startTime.ToUniversalTime();
            if (start < DateTime.UtcNow)
                start = DateTime.UtcNow;

            return Schedule(taskId, new JobSchedule { Type = ScheduleType.Single, JobStartTime = start });
        }

        /// <inheritdoc />
        public string ScheduleRecurringTask(int taskId, DateTime startTime, RecurringTaskSettings settings)
        {
            // Without recurring settings the task runs once, with the clamping done by
            // ScheduleTask.
            if (settings == null)
                return ScheduleTask(taskId, startTime);

            // Unlike the single run, a recurring start time is passed on unchanged, even when it
            // lies in the past.
            var schedule = new JobSchedule { JobStartTime = startTime.ToUniversalTime() };
            switch (settings.Frequency)
            {
                case RecurringTaskScheduleType.Weekly:
                    schedule.Type = ScheduleType.Weekly;
                    schedule.DayOfWeeks = settings.DaysOfWeek;
                    break;
                // For days of month 15 and 20 the job runs on the 15th; a null list gives day 0.
                case RecurringTaskScheduleType.Monthly:
                    schedule.Type = ScheduleType.Monthly;
                    // Only one day of the month is supported.
                    schedule.DayOfMonth = settings.DaysOfMonth?.FirstOrDefault() ?? 0;
                    break;
                // Any frequency other than weekly or monthly becomes a daily schedule.
                default:
                    schedule.Type = ScheduleType.Daily;
                    break;
            }
            return Schedule(taskId, schedule);
        }

        /// <inheritdoc />
        public void UnscheduleTask(int taskId)
        {
            // The jobs are found in the scheduler's store, which keeps them across restarts.
            var jobIds = scheduler.GetJobIds<TaskJob>()
                .Where(id => scheduler.GetJobArguments<TaskJob>(id)?.Arguments?.TryGetValue(TaskManagerConstants.TaskIdArgument, out var value) == true
                             && Convert.ToInt32(value) == taskId)
                .ToList();
            // The scheduler is called only when at least one job of the task was found; a task
            // with no jobs is left alone without logging.
            if (jobIds.Count > 0)
            {
                scheduler.UnscheduleJobs<TaskJob>(jobIds);
                logger?.LogDebug("UnscheduleTask(): jobs of task {0} removed.", taskId);
            }
        }

        private string Schedule(int taskId, JobSchedule schedule)
        {
            var arguments = new JobArguments
            {
                Arguments = new Dictionary<string, object> { { TaskManagerConstants.TaskIdArgument, taskId } }
            };
            var jobId = scheduler.ScheduleJob<TaskJob>(arguments, schedule);
            logger?.LogDebug("Schedule(): task {0} scheduled as job {1} ({2}).", taskId, jobId, schedule.Type);
            return jobId;
        }
    }
}
