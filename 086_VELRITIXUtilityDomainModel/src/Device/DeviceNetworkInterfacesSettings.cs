using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Sets network interface information of the device
    /// </summary>
    [DataContract(Name = "networkInterfaceConnectionSettings")]
    public class DeviceNetworkInterfacesSettings
    {
        /// <summary>
        /// Network Interface properties
        /// </summary>
        [DataMember(Name = "networkInterfaces")]
        public List<NetworkInterfaceSettings> NetworkInterfaces { get; set; }
        /// <summary>
        /// Boolean flag indicating whether to prohibit auto NIC change or not
        /// </summary>
        [DataMember(Name = "prohibitAutoNicChange")]
        public bool ProhibitAutoNicChange { get; set; }
    }
}
