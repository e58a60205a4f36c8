/*
 * Provides date and time helpers for processed alerts. Alert times are compared as UTC, and day
 * boundaries and working hours are taken in the machine's local zone through ToLocalTime and
 * ToUniversalTime. The helpers cover checks for the same day, working-hour overlap, date range and
 * working day. They also clamp detection and resolution times into a working day, and compute
 * next-day and end-of-day instants. Most range checks read Resolved.Value and so require a
 * resolved alert.
 */
using System;
using System.Linq;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Analytics.Reporting.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// A missing resolution counts as the same day. Otherwise the local calendar dates are
        /// compared, not the UTC ones.
        /// </summary>
        public static bool IsSameDay(this DateTime detectedUtc, DateTime? resolvedUtc)
        {
            if (!resolvedUtc.HasValue)
            {
                return true;
            }
            var detectedLocal = detectedUtc.ToLocalTime();
            var resolvedLocal = resolvedUtc.Value.ToLocalTime();

            return detectedLocal.Year == resolvedLocal.Year &&
                   detectedLocal.Month == resolvedLocal.Month &&
                   detectedLocal.Day == resolvedLocal.Day;
        }

        /// <summary>
        /// Returns true when the alert's span overlaps the working window of its detection day.
        /// Unresolved alerts always pass, and alerts resolved before they were detected always
        /// fail.
        /// </summary>
        public static bool WithinWorkingHours(this ProcessedAlertModel alertModel, TimeSpan workingDayStartTimeUtc, TimeSpan workingDayEndTimeUtc, TimeSpan? workingDayStartTimeLocal = null, TimeSpan? workingDayEndTimeLocal = null)
        {
            // allow unresolved alerts
            if (!alertModel.Resolved.HasValue)
                return true;

            if (alertModel.Resolved.Value < alertModel.Detected)
                return false;

            var detectedLocalTime = alertModel.Detected.ToLocalTime();

            // Local times, when given, are placed on the local detection date and converted to
            // UTC. Otherwise the UTC times are added to the UTC date of detection.
            var workdayStartLocalTime = workingDayStartTimeLocal.HasValue
                ? new DateTime(detectedLocalTime.Year, detectedLocalTime.Month, detectedLocalTime.Day, workingDayStartTimeLocal.Value.Hours, workingDayStartTimeLocal.Value.Minutes, workingDayStartTimeLocal.Value.Seconds, DateTimeKind.Local).ToUniversalTime()
                : alertModel.Detected.Date.Add(workingDayStartTimeUtc);
            var workdayEndLocalTime = workingDayEndTimeLocal.HasValue
                ? new DateTime(detectedLocalTime.Year, detectedLocalTime.Month, detectedLocalTime.Day, workingDayEndTimeLocal.Value.Hours, workingDayEndTimeLocal.Value.Minutes, workingDayEndTimeLocal.Value.Seconds, DateTimeKind.Local).ToUniversalTime()
                : alertModel.Detected.Date.Add(workingDayEndTimeUtc);

            if (workingDayStartTimeLocal.HasValue)
            {
                // check if worktime spans midnight
                if (workingDayStartTimeLocal.Value.Hours > workingDayEndTimeLocal.Value.Hours)
                {
                    var tomorrow = detectedLocalTime.AddDays(1);
                    workdayEndLocalTime = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, workingDayEndTimeLocal.Value.Hours, workingDayEndTimeLocal.Value.Minutes, workingDayEndTimeLocal.Value.Seconds, DateTimeKind.Local).ToUniversalTime();
                }
            }

            // check if out of work hours
            if (alertModel.Resolved.Value < workdayStartLocalTime)
                return false;
            // Together with the check above, any overlap with the window passes. For a 08:00–17:00
            // window, 06:00–07:30 fails but 07:00–09:00 passes.
            if (alertModel.Detected > workdayEndLocalTime)
                return false;

            return true;
        }

        /// <summary>
        /// Detection is compared against the exact endDate but only the date part of startDate.
        /// Resolution is compared against the exact startDate.
        /// </summary>
        public static bool WithinStartEndDatePreviousMonth(this ProcessedAlertModel alertModel, DateTime startDate, DateTime endDate)
        {
            if (alertModel.Detected > endDate)
                return false;

            if (alertModel.Detected < startDate.Date)
                return false;

            if (alertModel.Resolved.Value < startDate)
                return false;

            return true;
        }

        /// <summary>
        /// Compares date parts only, so any time of day on the boundary dates counts as inside the
        /// range.
        /// </summary>
        public static bool WithinStartEndDate(this ProcessedAlertModel alertModel, DateTime startDate, DateTime endDate)
        {
            if (alertModel.Detected.Date > endDate.Date)
                return false;

            if (alertModel.Detected.Date < startDate.Date)
                return false;

            if (alertModel.Resolved.Value.Date < startDate.Date)
                return false;

            return true;
        }

        public static bool DuringWorkDay(this ProcessedAlertModel alertModel, SelectedDayOfWeek workDays)
        {
            // Tests the flag for the local detection day against the workDays bit mask. An alert
            // that spans several days is judged only by the day it was detected.
            return (alertModel.Detected.ToLocalTime().DayOfWeek.ToSelectedDayOfWeek() & workDays) != 0;
        }

        public static SelectedDayOfWeek ToSelectedDayOfWeek(this DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Friday:
                    return SelectedDayOfWeek.Friday;

                case DayOfWeek.Monday:
                    return SelectedDayOfWeek.Monday;

                case DayOfWeek.Saturday:
                    return SelectedDayOfWeek.Saturday;

                case DayOfWeek.Sunday:
                    return SelectedDayOfWeek.Sunday;

                case DayOfWeek.Thursday:
                    return SelectedDayOfWeek.Thursday;

                case DayOfWeek.Tuesday:
                    return SelectedDayOfWeek.Tuesday;

                case DayOfWeek.Wednesday:
                    return SelectedDayOfWeek.Wednesday;

                // Reached only for DayOfWeek values outside the seven defined members.
                default:
                    throw new InvalidOperationException();
            }
        }

        public static DateTime RoundDetectionTime(this ProcessedAlertModel alertModel, TimeSpan workDayStartTime, TimeSpan workDayEndTimeUtc)
        {
            var detectedLocal = alertModel.Detected.ToLocalTime();
            // Round up the detection time, if the alert is detected before workday starts
            var beginningOfTheWorkDay = new DateTime(detectedLocal.Year, detectedLocal.Month, detectedLocal.Day, workDayStartTime.Hours, workDayStartTime.Minutes, workDayStartTime.Seconds, DateTimeKind.Local);

            // Raises early detections to the local start of that working day. For example, 06:30
            // with a 08:00 start becomes 08:00, while 09:15 stays 09:15.
            var newDetectedTime = new[] { detectedLocal, beginningOfTheWorkDay }.Max();

            return newDetectedTime.ToUniversalTime();
        }
        public static DateTime? RoundResolutionTime(this ProcessedAlertModel alertModel, TimeSpan workDayStartTime, TimeSpan workDayEndTime)
        {

            if (!alertModel.Resolved.HasValue)
                return null;

            // Round down the resolved time, if the alert is resolved after end of workday
            var detectedLocal = alertModel.Detected.ToLocalTime();
            var endOfInitialWorkday = new DateTime(detectedLocal.Year, detectedLocal.Month, detectedLocal.Day, workDayEndTime.Hours, workDayEndTime.Minutes, workDayEndTime.Seconds, DateTimeKind.Local);
            // An end earlier than the start means the shift crosses midnight. For example, with
            // 22:00–06:00 and detection at 23:00 Monday, the cap becomes 06:00 Tuesday, and a
            // resolution at 09:00 Tuesday is lowered to 06:00.
            if (workDayEndTime < workDayStartTime)
                endOfInitialWorkday = endOfInitialWorkday.AddDays(1);


            var resolvedLocal = alertModel.Resolved.Value.ToLocalTime();
            var newResolvedTime = new[] { resolvedLocal, endOfInitialWorkday }.Min();

            return newResolvedTime.ToUniversalTime();
        }

        /// <summary>
        /// Takes the local calendar day after dateUtc, adds the time of day given by at, and
        /// returns that moment in UTC.
        /// </summary>
        public static DateTime NextDayAt(this DateTime dateUtc, TimeSpan at)
        {
            var currentDateLocal = dateUtc.ToLocalTime();
            var nextDay = currentDateLocal.AddDays(1).Date;
            var scheduledDate = nextDay.Add(at);

            return scheduledDate.ToUniversalTime();
        }

        public static DateTime SecondToMidnight(this DateTime dateUtc)
        {
            var currentDateLocal = dateUtc.ToLocalTime();
            // Gives 23:59:59 local time on the same local day as dateUtc, returned in UTC.
            var nextDayMidnight = currentDateLocal.AddDays(1).Date.Subtract(TimeSpan.FromSeconds(1));

            return nextDayMidnight.ToUniversalTime();
        }

        public static TimeSpan ToUtc(this TimeSpan localTime)
        {
            // Uses today's local offset, so the result can change across daylight-saving changes.
            // Days are dropped, so it wraps within a day: 01:00 local at UTC+2 becomes 23:00.
            var today = DateTime.Today.Add(localTime);
            var todayUtc = today.ToUniversalTime();

            return new TimeSpan(todayUtc.Hour, todayUtc.Minute, todayUtc.Second);
        }
    }
}
