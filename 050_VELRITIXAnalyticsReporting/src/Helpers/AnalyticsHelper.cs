/*
 * Shortens processed alerts whose polling was sparse, judged by the average time between polling
 * entries. Alerts whose average interval is at most one hour are returned unchanged. Alerts with
 * exactly two entries are cut by a fixed amount that depends on the consolidated reason. Other
 * sparse alerts lose 40% of one polling interval from their resolution time. Resolved must have a
 * value, because Nullable.Value throws otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Analytics.Reporting.Helpers
{
    public static class AnalyticsHelper
    {
        public static IEnumerable<ProcessedAlertModel> AdjustBasedOnPollingQuality(this IEnumerable<ProcessedAlertModel> alerts)
        {
            return alerts.Select(AdjustBasedOnPollingQuality);
        }

        public static ProcessedAlertModel AdjustBasedOnPollingQuality(this ProcessedAlertModel alert)
        {
            var outageTimeSpan = alert.Resolved.Value - alert.Detected;

            // Example: a 6 hour outage with 3 entries averages 2 hours per poll, which is over one
            // hour, so it goes on to adjustment. A 2 hour outage with 4 entries averages 30
            // minutes and is returned unchanged.
            if (TimeSpan.FromMinutes(outageTimeSpan.TotalMinutes / alert.PollingEntriesCount).CompareTo(TimeSpan.FromHours(1)) <= 0)
                return alert;

            if (alert.PollingEntriesCount == 2)
                return Improve(alert);

            return ImproveWorseAlerts(alert);
        }

        private static ProcessedAlertModel Improve(ProcessedAlertModel alert)
        {
            var outageTimeSpan = alert.Resolved.Value - alert.Detected;

            var reason = alert.Alert.Consolidate();
            // Outages longer than 24 hours are never adjusted on this path.
            if (outageTimeSpan > TimeSpan.FromHours(24))
            {
                return alert;
            }
            var diffDetected = TimeSpan.Zero;
            var diffResolved = TimeSpan.Zero;
            switch (reason)
            {
                case GeneralOutOfServiceReason.Communication:
                    {
                        if (outageTimeSpan > TimeSpan.FromHours(8))
                        {
                            // The expression reduces to exactly 4 hours. For example, a 10 hour
                            // Communication outage ends 4 hours earlier and becomes 6 hours.
                            // Outages of 8 hours or less, and any reason outside these three
                            // cases, keep zero adjustment.
                            diffResolved = outageTimeSpan - (outageTimeSpan - TimeSpan.FromHours(4));
                        }
                    }
                    break;
                case GeneralOutOfServiceReason.Malfunction:
                    {
                        if (outageTimeSpan > TimeSpan.FromHours(8))
                        {
                            diffResolved = outageTimeSpan - (outageTimeSpan - TimeSpan.FromHours(8));
                        }
                    }
                    break;
                case GeneralOutOfServiceReason.Power:
                    {
                        if (outageTimeSpan > TimeSpan.FromHours(8))
                        {
                            diffResolved = outageTimeSpan - (outageTimeSpan - TimeSpan.FromHours(8));
                        }
                    }
                    break;
            }
            alert.Resolved = alert.Resolved.Value - diffResolved;
            alert.Detected = alert.Detected - diffDetected;
            return alert;
        }

        private static ProcessedAlertModel ImproveWorseAlerts(ProcessedAlertModel alert)
        {
            var outageTimeSpan = alert.Resolved.Value - alert.Detected;
            // Example: a 6 hour outage with 3 entries gives a 120 minute interval, so Resolved
            // moves 48 minutes earlier.
            var pollTimeSpan = TimeSpan.FromMinutes(outageTimeSpan.TotalMinutes / alert.PollingEntriesCount);
            // drop 40%
            var diffResolved = TimeSpan.FromMinutes(pollTimeSpan.TotalMinutes * 0.4);
            alert.Resolved = alert.Resolved.Value - diffResolved;
            return alert;
        }
    }
}
