/*
 * Compares DateTime values by calendar date alone, ignoring time of day and Kind, and checks
 * whether a date falls on the current UTC day.
 */
using System;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    public class DateTimeHelper
    {
        public static bool IsSameDay(DateTime one, DateTime another)
        {
            return one.Year == another.Year && one.Month == another.Month && one.Day == another.Day;
        }


        public static bool IsToday(DateTime date)
        {
            return IsSameDay(date, DateTime.UtcNow);
        }
    }
}
