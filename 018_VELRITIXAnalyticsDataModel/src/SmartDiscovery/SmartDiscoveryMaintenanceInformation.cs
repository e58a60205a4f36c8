/*
 * Holds smart discovery statistics. The total of rediscovered devices is an int, while the average
 * rediscovered count and the average runtime are doubles, so they can be fractional.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.SmartDiscovery
{
    [DataContract(Name = "smartDiscoveryMaintenanceInformation")]
    public class SmartDiscoveryMaintenanceInformation
    {
        [DataMember(Name = "averageDevicesRediscovered")]
        public double AverageDevicesRediscovered { get; set; }

        [DataMember(Name = "totalDevicesRediscovered")]
        public int TotalDevicesRediscovered { get; set; }

        [DataMember(Name = "averageRuntime")]
        public double AverageSmartDiscoveryRuntime { get; set; }
    }
}
