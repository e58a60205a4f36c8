using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The address a report shows for a device, and whether the device is reached through a local
    /// device agent.
    /// </summary>
    [DataContract(Name = "deviceAgentInformation")]
    public class DeviceAgentInformation
    {
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "isLocalDeviceAgent")]
        public bool IsLocalDeviceAgent { get; set; }

        /// <summary>
        /// Reports write the value as text: the address.
        /// </summary>
        public override string ToString()
        {
            return IpAddress ?? string.Empty;
        }
    }
}
