/*
 * Pairs an agent's NetworkInformation with its MAC address string, as plain settable properties
 * with no validation.
 */
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;

namespace VELRITIX.Service.Gateway.Models
{
    public class NetworkInterfaceInformation
    {
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.NetworkInformation NetworkInformation { get; set; }
        public string MACAddress { get; set; }
    }
}
