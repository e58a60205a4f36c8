namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    /// <summary>
    /// How a job is repeated. Names of the same kind of schedule share one value.
    /// </summary>
    public enum ScheduleType
    {
        /// <summary>Runs once at the start time.</summary>
        Single = 0,
        Once = 0,

        /// <summary>Runs from the start time on, every <see cref="JobSchedule.RepetitionInterval"/>.</summary>
        Repetitive = 1,
        Repetition = 1,
        Interval = 1,

        /// <summary>Runs every hour from the start time on.</summary>
        RepeatHour = 2,

        /// <summary>Runs every day at the time of day of the start time.</summary>
        Daily = 3,
        RepeatDay = 3,
        RepeatEveryDay = 3,

        /// <summary>Runs every week on <see cref="JobSchedule.DayOfWeeks"/> (or the weekday of the start time) at its time of day.</summary>
        Weekly = 4,
        RepeatWeek = 4,

        /// <summary>Runs every month on <see cref="JobSchedule.DayOfMonth"/> (or the day of the start time) at its time of day.</summary>
        Monthly = 5,

        /// <summary>Runs by a cron expression, given or derived from the repetition interval.</summary>
        CRON = 6
    }
}
