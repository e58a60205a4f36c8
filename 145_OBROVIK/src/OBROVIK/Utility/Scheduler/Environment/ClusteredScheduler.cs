/*
 * Runs jobs on Quartz schedulers, one per scheduler kind, each created and started on first need
 * and kept for the life of this object. Every job method first resolves the scheduler from the job
 * type. It then addresses the job by a key whose name is the job id and whose group is the job
 * type's full name, so an id only works together with the job type it was scheduled with.
 * Scheduling makes a fresh GUID id, a job carrying the arguments, and a trigger built from the
 * schedule kind. Dispose shuts down only the schedulers that were actually started.
 */
using System.Collections.Concurrent;
using System.Collections.Specialized;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;

namespace OBROVIK.Utility.Scheduler.Environment
{
    /// <summary>
    /// <see cref="IClusteredScheduler"/> on Quartz: one scheduler per <see cref="ClusteredSchedulerType"/>,
    /// started on first use. Job ids are the Quartz job names; a job's arguments go into its job data map.
    /// </summary>
    public class ClusteredScheduler : IClusteredScheduler, IDisposable
    {
        /// <summary>
        /// GetOrAdd may run its factory twice under a race, but only the Lazy kept in the
        /// dictionary is ever evaluated, so each scheduler starts once.
        /// </summary>
        private readonly ConcurrentDictionary<ClusteredSchedulerType, Lazy<IScheduler>> schedulers =
            new ConcurrentDictionary<ClusteredSchedulerType, Lazy<IScheduler>>();
        /// <summary>
        /// May be null. It is called once per scheduler kind, when that scheduler starts.
        /// </summary>
        private readonly Func<ClusteredSchedulerType, NameValueCollection> configuration;
        private readonly ILogger<ClusteredScheduler> logger;

        /// <summary>
        /// Creates the scheduler; <paramref name="configuration"/> gives the Quartz properties of
        /// each scheduler (the scheduler name is set here), null uses the Quartz defaults.
        /// </summary>
        public ClusteredScheduler(ILogger<ClusteredScheduler> logger, Func<ClusteredSchedulerType, NameValueCollection> configuration = null)
        {
            this.logger = logger;
            this.configuration = configuration;
        }

        /// <inheritdoc />
        public string ScheduleJob<T>(JobArguments arguments, JobSchedule schedule) where T : IClusteredJob
        {
            return ScheduleJob<T>(arguments, schedule, false);
        }

        /// <inheritdoc />
        public string ScheduleJob<T>(JobArguments arguments, JobSchedule schedule, bool durable) where T : IClusteredJob
        {
            // Only the schedule is required. Null arguments give an empty job data map.
            if (schedule == null)
                throw new ArgumentNullException(nameof(schedule));

            // A new GUID per call means two schedules of the same job type never share a key.
            var jobId = Guid.NewGuid().ToString();
            var job = JobBuilder.Create(typeof(T))
                .WithIdentity(jobId, typeof(T).FullName)
                .UsingJobData(new JobDataMap((IDictionary<string, object>)(arguments?.Arguments ?? new Dictionary<string, object>())))
                .StoreDurably(durable)
                .Build();
            // The trigger takes the job's name and group, so each job has one trigger under the
            // same key.
            var trigger = CreateTrigger(jobId, typeof(T).FullName, schedule);

            // Blocks until the job and trigger are stored. If this job type's scheduler kind has
            // not been used yet, its scheduler is started here first.
            GetScheduler<T>().ScheduleJob(job, trigger).GetAwaiter().GetResult();
            logger?.LogDebug("ScheduleJob(): {0} job {1} scheduled ({2}), next run {3}",
                typeof(T).Name, jobId, schedule.Type, trigger.GetNextFireTimeUtc());
            return jobId;
        }

        /// <inheritdoc />
        public void UnscheduleJob<T>(string jobId) where T : IClusteredJob
        {
            // Quartz deletes the job together with its triggers. An unknown id is not treated as
            // an error.
            GetScheduler<T>().DeleteJob(new JobKey(jobId, typeof(T).FullName)).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void UnscheduleJobs<T>(IEnumerable<string> jobIds) where T : IClusteredJob
        {
            // A null list does nothing. Null or empty ids are dropped before keys are built.
            if (jobIds == null)
                return;
            var keys = jobIds.Where(id => !string.IsNullOrEmpty(id))
                .Select(id => new JobKey(id, typeof(T).FullName))
                .ToList();
            GetScheduler<T>().DeleteJobs(keys).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void RunJob<T>(string jobId) where T : IClusteredJob
        {
            // Fires the job once now, apart from its trigger's schedule. The job must still be
            // stored under this id and type.
            GetScheduler<T>().TriggerJob(new JobKey(jobId, typeof(T).FullName)).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public IReadOnlyCollection<string> GetJobIds<T>() where T : IClusteredJob
        {
            // Returns every job of this type held by its scheduler, because the group is the
            // type's full name. The names are the ids that ScheduleJob returned.
            var keys = GetScheduler<T>().GetJobKeys(GroupMatcher<JobKey>.GroupEquals(typeof(T).FullName)).GetAwaiter().GetResult();
            return keys.Select(k => k.Name).ToList();
        }

        /// <inheritdoc />
        public JobArguments GetJobArguments<T>(string jobId) where T : IClusteredJob
        {
            var job = GetScheduler<T>().GetJobDetail(new JobKey(jobId, typeof(T).FullName)).GetAwaiter().GetResult();
            // An unknown id gives null instead of an exception.
            if (job == null)
                return null;
            // Copies the data map entries into a new dictionary, so adding or removing entries on
            // the result does not touch the stored job.
            return new JobArguments { Arguments = job.JobDataMap.ToDictionary(e => e.Key, e => e.Value) };
        }

        /// <inheritdoc />
        public Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobId) where T : IClusteredJob
        {
            // Unlike the other members, this returns the task without waiting on it, leaving the
            // wait to the caller.
            return GetScheduler<T>().GetTriggersOfJob(new JobKey(jobId, typeof(T).FullName));
        }

        /// <inheritdoc />
        public void Start()
        {
            // Creates and starts the scheduler of every kind in the enum now, instead of waiting
            // for first use.
            foreach (ClusteredSchedulerType type in Enum.GetValues(typeof(ClusteredSchedulerType)))
                GetScheduler(type);
        }

        /// <summary>
        /// Stops all started schedulers, letting running jobs finish.
        /// </summary>
        public void Dispose()
        {
            // Only evaluated Lazy values are shut down, so Dispose never starts a scheduler just
            // to stop it. Passing true waits for running jobs to complete.
            foreach (var scheduler in schedulers.Values.Where(s => s.IsValueCreated))
                scheduler.Value.Shutdown(true).GetAwaiter().GetResult();
        }

        private IScheduler GetScheduler<T>() where T : IClusteredJob
        {
            return GetScheduler(SchedulerTypeOf(typeof(T)));
        }

        private IScheduler GetScheduler(ClusteredSchedulerType type)
        {
            // Job types that report the same scheduler kind share one scheduler instance.
            return schedulers.GetOrAdd(type, t => new Lazy<IScheduler>(() => StartScheduler(t))).Value;
        }

        private static ClusteredSchedulerType SchedulerTypeOf(Type jobType)
        {
            // The scheduler is a property of the job instance; jobs without a parameterless
            // constructor run in the default scheduler.
            if (jobType.GetConstructor(Type.EmptyTypes) == null)
                return ClusteredSchedulerType.None;
            // Builds a throwaway job instance on every call, just to read its Scheduler. The job's
            // constructor therefore runs each time any job method is used for that type.
            return ((IClusteredJob)Activator.CreateInstance(jobType)).Scheduler;
        }

        private IScheduler StartScheduler(ClusteredSchedulerType type)
        {
            // The instance name is set to the kind's name; for example, None gives the name
            // "None". A collection returned by the configuration is written into directly and
            // gains that key.
            var properties = configuration?.Invoke(type) ?? new NameValueCollection();
            properties["quartz.scheduler.instanceName"] = type.ToString();
            var scheduler = new StdSchedulerFactory(properties).GetScheduler().GetAwaiter().GetResult();
            // The scheduler is started before it is handed out, so triggers stored later fire with
            // no further call.
            scheduler.Start().GetAwaiter().GetResult();
            logger?.LogDebug("StartScheduler(): scheduler {0} started", type);
            return scheduler;
        }

        private static ITrigger CreateTrigger(string jobId, string group, JobSchedule schedule)
        {
            // Without a start time the trigger starts now. The daily, weekly and monthly cases
            // take their hour and minute from this start value.
            var start = schedule.JobStartTime ?? DateTime.UtcNow;
            var builder = TriggerBuilder.Create().WithIdentity(jobId, group);

            switch (schedule.Type)
            {
                case ScheduleType.Single:
                    return builder.StartAt(start).Build();

                case ScheduleType.Repetitive:
                    return builder.StartAt(start)
                        .WithSimpleSchedule(s => s.WithInterval(PositiveInterval(schedule.RepetitionInterval)).RepeatForever()
                            .WithMisfireHandlingInstructionNextWithRemainingCount())
                        .Build();

                case ScheduleType.RepeatHour:
                    return builder.StartAt(start)
                        .WithSimpleSchedule(s => s.WithIntervalInHours(1).RepeatForever()
                            .WithMisfireHandlingInstructionNextWithRemainingCount())
                        .Build();

                // Example: a start at 14:30 gives a run every day at 14:30.
                case ScheduleType.Daily:
                    return builder.StartAt(start)
                        .WithSchedule(CronScheduleBuilder.DailyAtHourAndMinute(start.Hour, start.Minute))
                        .Build();

                case ScheduleType.Weekly:
                    // With no days given, the start's weekday is used. A start on a Tuesday at
                    // 08:15 runs every Tuesday at 08:15.
                    var days = schedule.DayOfWeeks != null && schedule.DayOfWeeks.Length > 0
                        ? schedule.DayOfWeeks
                        : new[] { start.DayOfWeek };
                    return builder.StartAt(start)
                        .WithSchedule(CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(start.Hour, start.Minute, days))
                        .Build();

                case ScheduleType.Monthly:
                    // A zero or negative DayOfMonth uses the start's day. A start on the 31st then
                    // fires only in months that have a 31st.
                    var day = schedule.DayOfMonth > 0 ? schedule.DayOfMonth : start.Day;
                    return builder.StartAt(start)
                        .WithSchedule(CronScheduleBuilder.MonthlyOnDayAndHourAndMinute(day, start.Hour, start.Minute))
                        .Build();

                // An explicit cron expression wins. Otherwise one is derived from the repetition
                // interval.
                case ScheduleType.CRON:
                    return builder.StartAt(start)
                        .WithCronSchedule(string.IsNullOrEmpty(schedule.CronExpression)
                            ? CronFromInterval(schedule.RepetitionInterval)
                            : schedule.CronExpression)
                        .Build();

                default:
                    // An unlisted schedule type is rejected before anything is stored.
                    throw new ArgumentOutOfRangeException(nameof(schedule), schedule.Type, "Unknown schedule type.");
            }
        }

        private static TimeSpan PositiveInterval(TimeSpan interval)
        {
            // Zero and negative intervals are rejected, including for the CRON fallback.
            if (interval <= TimeSpan.Zero)
                throw new ArgumentException("A repetitive schedule needs a positive repetition interval.");
            return interval;
        }

        /// <summary>
        /// A cron expression firing every interval: whole minutes below an hour, whole hours
        /// below a day, else once a day at midnight.
        /// </summary>
        private static string CronFromInterval(TimeSpan interval)
        {
            // Truncates to whole minutes. For example, 90 seconds gives 1 and fires every minute,
            // while 45 seconds gives 0 and takes the seconds form, firing every 45 seconds.
            var minutes = (int)PositiveInterval(interval).TotalMinutes;
            if (minutes < 1)
                return $"0/{Math.Max(1, (int)interval.TotalSeconds)} * * * * ?";
            if (minutes < 60)
                return $"0 0/{minutes} * * * ?";
            // Truncates again: 150 minutes gives 2, firing every two hours at minute zero. An
            // interval of 24 hours or more falls through to the once-a-day form.
            var hours = minutes / 60;
            if (hours < 24)
                return $"0 0 0/{hours} * * ?";
            return "0 0 0 * * ?";
        }
    }
}
