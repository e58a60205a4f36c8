/*
 * Turns PollingInterval values and recurring account-counter settings into job schedules on the
 * clustered scheduler. Category, priority and device ids are stored as job arguments, and
 * PollingJob and RecurringJob read them back when they fire. Each scheduling method returns the
 * string the scheduler gives for the new job, and CancelPollingJobs and RunAlmostRunningJob take
 * these strings as job ids. RunAlmostRunningJob compares trigger fire times with the current UTC
 * time and starts early any job that is close to its next run.
 */
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.Manager.Polling.Scheduler.Abstract;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VELRITIX.Manager.Polling.Scheduler
{
    public class PollingScheduler : IPollingScheduler
    {
        private readonly IClusteredScheduler m_scheduler;
        private readonly ILogger<IPollingScheduler> m_logger;

        public PollingScheduler(IClusteredScheduler scheduler
            , ILogger<IPollingScheduler> logger) : base()
        {
            this.m_scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));
            this.m_logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Schedules a single run at ScheduleTime, and unlike SchedulePollingJob it stores no
        /// priority argument.
        /// </summary>
        public string ScheduleImmediatePollingJob(PollingInterval pollingJob)
        {
            OBROVIK.Utility.Scheduler.Environment.Models.JobSchedule schedule = new OBROVIK.Utility.Scheduler.Environment.Models.JobSchedule()
            {
                Type = OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType.Single,
                JobStartTime = pollingJob.ScheduleTime
            };

            OBROVIK.Utility.Scheduler.Environment.Models.JobArguments arguments = new OBROVIK.Utility.Scheduler.Environment.Models.JobArguments()
            {
                Arguments = new Dictionary<string, object>()
                {
                    { PollingSchedulerConstants.PollCategory, pollingJob.Category },
                    { PollingSchedulerConstants.DeviceIds, pollingJob.DeviceIds }
                }
            };

            return this.m_scheduler.ScheduleJob<PollingJob>(arguments, schedule);
        }

        public string SchedulePollingJob(PollingInterval pollingJob)
        {
            // The job repeats every IntervalTime minutes from ScheduleTime, and TimeSpan
            // normalizes the minutes, so an IntervalTime of 90 gives 1 hour 30 minutes.
            OBROVIK.Utility.Scheduler.Environment.Models.JobSchedule schedule = new OBROVIK.Utility.Scheduler.Environment.Models.JobSchedule()
            {
                Type = OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType.Repetitive,
                JobStartTime = pollingJob.ScheduleTime,
                RepetitionInterval = new TimeSpan(0, pollingJob.IntervalTime, 0)
            };

            OBROVIK.Utility.Scheduler.Environment.Models.JobArguments arguments = new OBROVIK.Utility.Scheduler.Environment.Models.JobArguments()
            {
                Arguments = new Dictionary<string, object>()
                {
                    { PollingSchedulerConstants.PollCategory, pollingJob.Category },
                    { PollingSchedulerConstants.DeviceIds, pollingJob.DeviceIds },
                    { PollingSchedulerConstants.Priority, pollingJob.Priority },
                }
            };

            return this.m_scheduler.ScheduleJob<PollingJob>(arguments, schedule);
        }

        /// <summary>
        /// Schedules an account-counter run as a RecurringJob at the time taken from the recurring
        /// settings, repeating daily, weekly or monthly.
        /// </summary>
        public string ScheduleRecurringJob(AccCounterPollingSetting recurringSettings, PollingInterval pollingJob)
        {
            // ScheduleTime is treated as milliseconds, converted to a DateTime and then to local
            // time before any offset is added.
            DateTime jobStart = DateTimeUtil.MilliSecToDateTime(recurringSettings.ScheduleTime).ToLocalTime();

            // Every priority except HighestCriticalSupplyObject is shifted by the job's interval,
            // so a setting of 08:00 with an IntervalTime of 15 starts at 08:15.
            if (pollingJob.Priority != PollingPriority.HighestCriticalSupplyObject)
            {
                jobStart = jobStart.AddMinutes(pollingJob.IntervalTime);
            }
            m_logger.LogDebug($"ScheduleRecurringJob(). {pollingJob.Category}{pollingJob.Priority}, recurringSettings.Frequency:{recurringSettings.Frequency}, recurringSettings.ScheduleTime:{recurringSettings.ScheduleTime}, pollingJob.IntervalTime:{pollingJob.IntervalTime}, jobStart.Hour:{jobStart.Hour}, jobStart.Minute:{jobStart.Minute}");
            // The frequency indexes RecurringFrequencyMap, so any value other than Daily, Weekly
            // or Monthly throws KeyNotFoundException here.
            OBROVIK.Utility.Scheduler.Environment.Models.JobSchedule schedule
                = new OBROVIK.Utility.Scheduler.Environment.Models.JobSchedule()
                {
                    Type = PollingSchedulerConstants.RecurringFrequencyMap[recurringSettings.Frequency],
                    JobStartTime = jobStart
                };

            //weekly
            if (schedule.Type == OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType.Weekly)
            {
                // A weekly schedule runs on every listed weekday and clears the day of the month.
                schedule.DayOfWeeks = recurringSettings.DaysOfWeek.ToArray();
                schedule.DayOfMonth = 0;
            }
            //monthly
            else if (schedule.Type == OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType.Monthly)
            {
                // Any days after the first are ignored and the weekday list is cleared, while a
                // daily schedule sets neither field.
                schedule.DayOfMonth = recurringSettings.DaysOfMonth.FirstOrDefault(); //only one day is supported
                schedule.DayOfWeeks = null;
            }

            // Only category and priority are stored, and no device ids are passed to RecurringJob.
            OBROVIK.Utility.Scheduler.Environment.Models.JobArguments arguments = new OBROVIK.Utility.Scheduler.Environment.Models.JobArguments()
            {
                Arguments = new Dictionary<string, object>()
                {
                    { PollingSchedulerConstants.PollCategory, pollingJob.Category },
                    { PollingSchedulerConstants.Priority, pollingJob.Priority },
                }
            };

            return this.m_scheduler.ScheduleJob<RecurringJob>(arguments, schedule);
        }

        public void CancelPollingJobs(string[] pollingJobId)
        {
            // The ids are unscheduled under the PollingJob type.
            this.m_scheduler.UnscheduleJobs<PollingJob>(pollingJobId);
        }

        /// <summary>
        /// Starts a listed job now when it is within the last (100 - percentage) percent of its
        /// interval, measured in whole minutes using integer arithmetic.
        /// </summary>
        public void RunAlmostRunningJob(IEnumerable<(string id, int minutes)> pollingJobs, int percentage = 90)
        {
            // A percentage outside 0 to 100 throws, and a null job list does nothing.
            if(percentage > 100 || percentage < 0)
            {
                throw new ArgumentException(nameof(percentage));
            }

            if(pollingJobs == null)
            {
                return;
            }

            bool jobIsRunning = false;
            foreach (var (id, minutes) in pollingJobs)
            {
                IReadOnlyCollection<ITrigger> triggers = this.m_scheduler.GetTriggersForJob<PollingJob>(id).GetAwaiter().GetResult();
                var prevFireTimeUtc = triggers.Select(x => x.GetPreviousFireTimeUtc()).Where(x => x.HasValue).ToArray();

                // A job that has never fired is judged by its earliest next fire time: with
                // minutes 60 and percentage 90, it runs once that time is 6 minutes away or less.
                if (!prevFireTimeUtc.Any())
                {
                    var nextFireTimeUtc = triggers.Select(x => x.GetNextFireTimeUtc()).Min(x => x.Value.DateTime);
                    // Integer division truncates the lead time, so with minutes 5 and percentage
                    // 90 the lead is 0 and the job runs only at or after its due time.
                    if (nextFireTimeUtc.AddMinutes(-(minutes * (100 - percentage) / 100)) <= DateTime.UtcNow)
                    {
                        this.m_logger.LogDebug($"RunAlmostRunningJob(): Job \"{id}\" will start earlier. GetPreviousFireTimeUtc: " + nextFireTimeUtc.ToString());
                        this.m_scheduler.RunJob<PollingJob>(id);
                        jobIsRunning = true;
                    }
                }
                else
                {
                    // A job that has fired is judged by its latest previous fire time: with
                    // minutes 60 and percentage 90, it runs from 54 minutes after that fire.
                    var gpftu = prevFireTimeUtc.Max(x => x.Value.DateTime);
                    if (gpftu.AddMinutes((minutes * percentage / 100)) <= DateTime.UtcNow)
                    {
                        this.m_logger.LogDebug($"RunAlmostRunningJob(): Job \"{id}\" will start earlier. GetPreviousFireTimeUtc: " + gpftu.ToString());
                        this.m_scheduler.RunJob<PollingJob>(id);
                        jobIsRunning = true;
                    }
                }
            }

            if (jobIsRunning)
            {
                // When at least one job was started early, the method blocks the calling thread
                // for ten seconds before returning.
                Thread.Sleep(10000);
            }
        }
    }
}
