/*
 * Holds the time-based alert groups for one device ID.
 */
using System.Collections.Generic;

namespace VELRITIX.Analytics.Reporting.Models
{
    public class GroupedDeviceAlerts
    {
        public string DeviceID { get; set; }
        public IList<GroupingByTime> AlertGrouping { get; set; }
    }
}
