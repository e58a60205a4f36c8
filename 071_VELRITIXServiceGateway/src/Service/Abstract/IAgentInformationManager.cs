using VELRITIX.Service.Gateway.Models;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.Gateway.Service.Abstract
{
    /// <summary>
    /// Gathers the local agent's details used to describe it to the gateway.
    /// </summary>
    public interface IAgentInformationManager
    {
        /// <summary>
        ///Collect Agent Network Information
        /// </summary>
        Task<NetworkInterfaceInformation> GetNetworkInformation();

        /// <summary>
        /// Collect Agent Production Information (Product Version, Name etc)
        /// </summary>
        Task<AgentProductInformation> GetAgentProductionInformation();

        /// <summary>
        /// Version Information of OBROVIK Agent ans Other subComponents
        /// </summary>
        Task<IEnumerable<AgentVersionInfo>> GetAgentVersionInfo();

        /// <summary>
        /// Agent Capability Details (Agent not Peripheral Interfaces)
        /// </summary>
        Task<AgentCapability> GetAgentCapability();

        /// <summary>
        /// Agent Unique Information
        /// </summary>
        Task<AgentUniqueInformation> GetAgentUniqueInformation(string description, NetworkInterfaceInformation netInfo);
    }
}
