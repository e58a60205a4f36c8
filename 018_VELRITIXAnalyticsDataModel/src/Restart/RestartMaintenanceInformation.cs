/*
 * Wraps a list of per-device restart tallies, serialized as devicesInformation. The list starts
 * empty, not null, when the object is built with new.
 */
using VELRITIX.Analytics.DataModel.Restart.Chunks;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Restart
{
    [DataContract(Name = "restartInformation")]
    public class RestartMaintenanceInformation
    {
        [DataMember(Name = "devicesInformation")]
        public IEnumerable<DeviceInformation> DeviceInformation { get; set; } = new List<DeviceInformation>();
    }
}
