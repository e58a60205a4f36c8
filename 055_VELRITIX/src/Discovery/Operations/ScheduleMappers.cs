/*
 * Translates the discovery domain's scheduling enums into scheduler types: Weekdays to
 * System.DayOfWeek and RecurrenceMode to ScheduleType. Each method is a one-to-one switch that
 * throws ArgumentOutOfRangeException for any value it does not list.
 */
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.Scheduler.Environment.Models;
using System;

namespace Discovery.Operations
{
    /// <summary>
    ///     Helpers
    /// </summary>
    internal static class ScheduleMappers
    {
        /// <summary>
        /// Maps each day by name, so the numeric values of Weekdays need not line up with
        /// DayOfWeek, where Sunday is 0.
        /// </summary>
        internal static DayOfWeek ToDayOfWeek(Weekdays weekdays)
        {
            switch (weekdays)
            {
                case Weekdays.Sunday:
                    return DayOfWeek.Sunday;
                case Weekdays.Monday:
                    return DayOfWeek.Monday;
                case Weekdays.Tuesday:
                    return DayOfWeek.Tuesday;
                case Weekdays.Wednesday:
                    return DayOfWeek.Wednesday;
                case Weekdays.Thursday:
                    return DayOfWeek.Thursday;
                case Weekdays.Friday:
                    return DayOfWeek.Friday;
                case Weekdays.Saturday:
                    return DayOfWeek.Saturday;
                default:
                    // Reached by any value that names none of the seven days, such as an arbitrary
                    // integer cast to Weekdays.
                    throw new ArgumentOutOfRangeException(nameof(weekdays), weekdays, null);
            }
        }

        /// <summary>
        /// Only Once, Daily and Weekly are handled. A RecurrenceMode member without a case here
        /// makes this method throw for it.
        /// </summary>
        internal static ScheduleType ToScheduleType(RecurrenceMode recurrenceMode)
        {
            switch (recurrenceMode)
            {
                case RecurrenceMode.Once:
                    return ScheduleType.Once;
                case RecurrenceMode.Daily:
                    return ScheduleType.Daily;
                case RecurrenceMode.Weekly:
                    return ScheduleType.Weekly;
                default:
                    throw new ArgumentOutOfRangeException(nameof(recurrenceMode), recurrenceMode, null);
            }
        }

    }
}
