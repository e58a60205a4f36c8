/*
 * Holds the unmerged alerts that share one receive time inside a device's grouping.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Analytics;

namespace VELRITIX.Analytics.Reporting.Models
{
    public class GroupingByTime
    {
        public DateTime ReceiveTime { get; set; }

        public IList<UnmergedAlertModel> Alerts { get; set; }
    }
}
