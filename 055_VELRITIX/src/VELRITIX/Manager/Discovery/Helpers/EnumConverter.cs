/*
 * Maps two of the program's own enums onto the types other libraries expect: weekday values onto
 * System.DayOfWeek, and recurrence modes onto the scheduler's ScheduleType. Each method is a plain
 * one-to-one switch, and any value without a listed case raises ArgumentOutOfRangeException
 * instead of returning a default.
 */
using System;
using System.Reflection.Metadata.Ecma335;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace VELRITIX.Manager.Discovery.Helpers
{
    internal static class EnumConverter
    {
        /// <summary>
        /// Translates each of the seven Weekdays members to the DayOfWeek member of the same name,
        /// so the numeric values of the two enums never need to match.
        /// </summary>
        internal static DayOfWeek WeekdayToDayOfWeek(Weekdays weekdays)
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
                    // Any value outside the seven cases, such as an integer cast to the enum, ends
                    // up here.
                    throw new ArgumentOutOfRangeException(nameof(weekdays), weekdays, null);
            }
        }

        /// <summary>
        /// Only Hourly, Daily and Weekly have a scheduler equivalent (RepeatHour, RepeatDay,
        /// RepeatWeek); every other RecurrenceMode value throws.
        /// </summary>
        internal static OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType RecurrenceModeToScheduleType(RecurrenceMode recurrenceMode)
        {
            switch (recurrenceMode)
            {
                case RecurrenceMode.Hourly:
                    return OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType.RepeatHour;
                case RecurrenceMode.Daily:
                    return OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType.RepeatDay;
                case RecurrenceMode.Weekly:
                    return OBROVIK.Utility.Scheduler.Environment.Models.ScheduleType.RepeatWeek;
                default:
                    throw new ArgumentOutOfRangeException(nameof(recurrenceMode), recurrenceMode, null);
            }
        }
    }
}
