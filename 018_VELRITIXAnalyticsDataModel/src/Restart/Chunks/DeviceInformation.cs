/*
 * Holds one device's restart tally: a device identifier string and how many restarts it had.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Restart.Chunks
{
    [DataContract(Name = "deviceInformation")]
    public class DeviceInformation
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "restartsCount")]
        public long RestartsCount { get; set; }
    }
}
