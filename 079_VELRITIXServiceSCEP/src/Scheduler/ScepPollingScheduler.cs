/*
 * Schedules repeating SCEP polling jobs on a clustered scheduler and cancels them.
 * SchedulePollingJob returns the string that the scheduler gives back for the new job. Strings of
 * that kind can later be passed to CancelPollingJobs to unschedule those jobs.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Service.SCEP.Scheduler.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;

namespace VELRITIX.Service.SCEP.Scheduler
{
    public class ScepPollingScheduler : IScepPollingScheduler
    {
        private readonly IClusteredScheduler _scheduler;
        private readonly ILogger<IScepPollingScheduler> _logger;

        public ScepPollingScheduler(IClusteredScheduler scheduler, ILogger<IScepPollingScheduler> logger)
        {
            _scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

		public string SchedulePollingJob(int interval)
		{
			// The first run comes one interval from now, not at once. For example, with interval 5
			// at 12:00 UTC, the job first fires at 12:05 and then every 5 minutes.
			var jobStartTime = DateTime.UtcNow.AddMinutes(interval);
			// The arguments are hours, minutes and seconds, so an interval of 90 gives 1 hour 30
			// minutes.
			var repetitionInterval = new TimeSpan(0, interval, 0);
			var schedule = new JobSchedule
			{
				Type = ScheduleType.Interval,
				JobStartTime = jobStartTime,
				RepetitionInterval = repetitionInterval
			};

			// The job gets an empty argument dictionary, because Execute reads nothing from its
			// context.
			var arguments = new JobArguments { Arguments = new Dictionary<string, object>() };
			return _scheduler.ScheduleJob<ScepPollingJob>(arguments, schedule);
		}

        public void CancelPollingJobs(string[] pollingJobId)
        {
            // Only jobs of type ScepPollingJob whose strings are in the given array are
            // unscheduled.
            _scheduler.UnscheduleJobs<ScepPollingJob>(pollingJobId);
        }
    }
}
