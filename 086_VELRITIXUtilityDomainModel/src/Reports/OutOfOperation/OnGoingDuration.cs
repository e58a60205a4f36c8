/*
 * Pairs a time span with a flag saying whether it is still running, and lets two such values be
 * added.
 */
using System;

namespace VELRITIX.Utility.DomainModel.Reports.OutOfOperation
{
    public class OnGoingDuration
    {
        public OnGoingDuration()
        { }

        /// <summary>
        /// Computes endTime minus startTime, so 10:00 to 12:30 gives 2:30; an end earlier than the
        /// start gives a negative span.
        /// </summary>
        public OnGoingDuration(DateTime startTime, DateTime endTime, bool isActive) : this(endTime - startTime, isActive)
        { }

        public OnGoingDuration(TimeSpanWithMonths duration, bool isActive) : this(duration.TimeSpanResult, isActive)
        {
            DurationWithMonths = duration;
        }


        public OnGoingDuration(TimeSpan duration, bool isActive)
        {
            Duration = duration;
            IsActive = isActive;
        }

        public TimeSpanWithMonths DurationWithMonths { get; private set; }

        public TimeSpan Duration { get; private set; }

        public bool IsActive { get; private set; }

        public static OnGoingDuration operator +(OnGoingDuration c1, OnGoingDuration c2)
        {
            // Adds the spans and ORs the flags, so the sum counts as running if either part is;
            // DurationWithMonths is left unset on the result.
            OnGoingDuration onGoingDuration = new OnGoingDuration((c1.Duration + c2.Duration), (c1.IsActive | c2.IsActive));

            return onGoingDuration;
        }
    }
}
