/*
 * Converts between the SOAP DATE_TIME_ENTRY and DateTime. The year is stored as an offset from
 * 1900 and the month counts from zero, so a year field of 0 with a month field of 0 means January
 * 1900. ToDateTime removes the entry's time zone offset and returns local time. FromDateTime
 * copies the clock fields of the value as they are.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using System;

namespace Common
{
    internal sealed class DateTimeConverter
    {
        public const int BaseYear = 1900;
        public const int MonthOffset = 1;

        public global::System.DateTime ToDateTime(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.DATE_TIME_ENTRY entry)
        {
            // The fields are first read as if they were UTC. The DateTime constructor throws
            // ArgumentOutOfRangeException when month plus one falls outside 1 to 12 or the day
            // does not exist in that month.
            global::System.DateTime utcTime = new global::System.DateTime(
                entry.year + BaseYear,
                entry.month + MonthOffset,
                entry.day,
                entry.hour,
                entry.minute,
                entry.second,
                global::System.DateTimeKind.Utc);
            // time_zone is encoded as hours times 100 plus minutes, so 530 gives 5:30 and 900
            // gives 9:00. C# integer division and remainder both truncate toward zero, so -530
            // gives -5 hours and -30 minutes.
            global::System.TimeSpan offset = new global::System.TimeSpan(
                entry.time_zone / 100,   // Hour
                entry.time_zone % 100,   // Minute
                0                        // Second
                );
            // Subtracting the offset turns wall-clock time into real UTC. For example, 12:00 with
            // time_zone 900 becomes 03:00 UTC, which is then shown in the machine's zone.
            return utcTime.Subtract(offset).ToLocalTime();
        }

        public global::VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.DATE_TIME_ENTRY FromDateTime(
            global::System.DateTime value)
        {
            return new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.DATE_TIME_ENTRY
            {
                year = value.Year - BaseYear,
                month = value.Month - MonthOffset,
                day = value.Day,
                hour = value.Hour,
                minute = value.Minute,
                second = value.Second,
                yday = value.Day,
                wday = (int)value.DayOfWeek,
            };
        }
    }
}
