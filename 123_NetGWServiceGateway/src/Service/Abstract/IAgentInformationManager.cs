/*
 * Async contract that gathers agent details: network interface, product, version, capability and
 * unique information. The unique information is built from a description plus a
 * NetworkInterfaceInformation, so a result of GetNetworkInformation can be passed in. The contract
 * also builds AgentConfiguration objects, either from a setup ReviewModel or from a discovery
 * interval with an AutoUpgradeSetting.
 */
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using NetGW.Utility.DomainModel.GWSetup;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface IAgentInformationManager
    {
        Task<NetworkInterfaceInformation> GetNetworkInformation();

        Task<AgentProductInformation> GetAgentProductionInformation();

        Task<IEnumerable<AgentVersionInfo>> GetAgentVersionInfo();

        Task<AgentCapability> GetAgentCapability();

        Task<AgentUniqueInformation> GetAgentUniqueInformation(string description, NetworkInterfaceInformation netInfo);

        Task<AgentConfiguration> ConstructPreConfiguredAgentConfiguration(ReviewModel gwSetup);

        Task<AgentConfiguration> ConstructAutoUpdateSettingConfiguration(int discoveryInterval, AutoUpgradeSetting autoUpgradeSetting);
    }
}
