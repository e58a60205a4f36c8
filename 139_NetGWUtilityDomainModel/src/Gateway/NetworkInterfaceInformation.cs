using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// The network interface the gateway uses, with its MAC address and settings.
    /// </summary>
    [DataContract(Name = "networkInterfaceInformation")]
    public class NetworkInterfaceInformation
    {
        [DataMember(Name = "mACAddress")]
        public string MACAddress { get; set; }

        [DataMember(Name = "networkInformation")]
        public NetworkInformation NetworkInformation { get; set; }
    }
}
