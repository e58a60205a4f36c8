/*
 * Mutable holder of threshold, limit and scheduling settings with no behaviour. Every numeric
 * limit except Priority is nullable, and LastChecked cannot be null while NextScheduled may be
 * unset.
 */
using System;

namespace DeviceQueries2
{
    internal class ThresholdSettings
    {
        public int Priority { get; set; }
        public int? WarningThreshold { get; set; }
        public int? CriticalThreshold { get; set; }
        public int? MinimumValue { get; set; }
        public int? MaximumValue { get; set; }
        public int? RetryCount { get; set; }
        public int? TimeoutSeconds { get; set; }
        public int? IntervalMinutes { get; set; }
        public int? ExpirationDays { get; set; }
        public int? LimitCount { get; set; }
        public DateTime LastChecked { get; set; }
        public DateTime? NextScheduled { get; set; }
    }
}
