namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    /// <summary>
    /// When a job of the clustered scheduler runs.
    /// </summary>
    public class JobSchedule
    {
        /// <summary>How the job is repeated.</summary>
        public ScheduleType Type { get; set; }

        /// <summary>First run; now when not set.</summary>
        public DateTime? JobStartTime { get; set; }

        /// <summary>Time between runs of repetitive and cron schedules.</summary>
        public TimeSpan RepetitionInterval { get; set; }

        /// <summary>The days of a weekly schedule.</summary>
        public DayOfWeek[] DayOfWeeks { get; set; }

        /// <summary>The day (1-31) of a monthly schedule; 0 takes the day of the start time.</summary>
        public int DayOfMonth { get; set; }

        /// <summary>The cron expression of a cron schedule; derived from the repetition interval when empty.</summary>
        public string CronExpression { get; set; }
    }
}
