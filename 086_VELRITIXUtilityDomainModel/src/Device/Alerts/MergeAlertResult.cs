using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// Outcome of merging a device's newly read alerts with its current ones: the current alerts
    /// that are now completed, and the alerts that become current.
    /// </summary>
    public class MergeAlertResult
    {
        public List<DeviceAlert> FromCurrentToCompletedAlerts { get; set; } = new List<DeviceAlert>();

        public List<DeviceAlert> NewCurrentAlerts { get; set; } = new List<DeviceAlert>();
    }
}
