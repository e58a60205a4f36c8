/*
 * Holds the result of packing grouped alerts, split into rows to insert and rows to update.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Analytics;

namespace VELRITIX.Analytics.Reporting.Models
{
    public class PackedProcessedAlerts
    {
        public IEnumerable<ProcessedAlertModel> NewAlerts { get; set; }
        public IEnumerable<ProcessedAlertModel> FinishedOrOngoingAlerts { get; set; }
    }
}
