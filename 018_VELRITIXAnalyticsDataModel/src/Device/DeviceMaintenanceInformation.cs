/*
 * Summarizes devices as a total plus a per-model breakdown of DeviceModelInformation entries.
 * Nothing here ties TotalDevicesCount to the sum of the per-model Count values, so each is set on
 * its own.
 */
using VELRITIX.Analytics.DataModel.Device.Chunks;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Device
{
    [DataContract(Name = "deviceMaintenanceInformation")]
    public class DeviceMaintenanceInformation
    {
        [DataMember(Name = "totalDevicesCount")]
        public long TotalDevicesCount { get; set; }

        [DataMember(Name = "deviceModelsInformation")]
        public IEnumerable<DeviceModelInformation> DeviceModelsInformation { get; set; } = new List<DeviceModelInformation>();
    }
}
