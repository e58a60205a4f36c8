/*
 * Measures the span between a start time and an end time, or the current UTC time when no end is
 * given, and splits its whole days into calendar months plus leftover days.
 */
namespace VELRITIX.Utility.DomainModel.Reports.OutOfOperation
{
    using System;

    public class TimeSpanWithMonths
    {
        private DateTime startTime;
        private DateTime endTime;

        public TimeSpanWithMonths()
        {
            this.TimeSpanResult = default(TimeSpan);
        }

        public TimeSpanWithMonths(DateTime startTime, DateTime? endTime)
        {
            this.startTime = startTime;
            this.endTime = endTime ?? DateTime.UtcNow;

            this.TimeSpanResult = this.endTime - startTime;
        }

        public TimeSpan TimeSpanResult { get; private set; }

        /// <summary>
        /// Subtracts each month's real length from the start month onward while days remain; for
        /// example, 45 days from a 31-day month gives (1, 14).
        /// </summary>
        public Tuple<int, int> GetMotnthsAndDaysCount()
        {
            int months = 0;
            int remainingDays = this.TimeSpanResult.Days;
            for (DateTime dt = this.startTime; remainingDays >= DateTime.DaysInMonth(dt.Year, dt.Month); dt = dt.AddMonths(1))
            {
                ++months;
                remainingDays -= DateTime.DaysInMonth(dt.Year, dt.Month);
            }

            return new Tuple<int, int>(months, remainingDays);
        }
    }
}
