using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.GWSetup;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;

namespace NetGW.Service.Gateway.Service
{
    /// <summary>
    /// The agent details the gateway reports to the cloud fleet service. They are read as the
    /// server's agent information manager reads them; only the network information is carried
    /// in the gateway's own model.
    /// </summary>
    public class AgentInformationManager : IAgentInformationManager
    {
        private readonly VELRITIX.Service.Gateway.Service.AgentInformationManager _agentInformation;

        public AgentInformationManager(ILogger<VELRITIX.Service.Gateway.Service.Abstract.IAgentInformationManager> logger)
        {
            _agentInformation = new VELRITIX.Service.Gateway.Service.AgentInformationManager(logger);
        }

        /// <summary>
        /// The folder of the gateway's code; its configuration folder is found from here.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(typeof(AgentInformationManager).GetTypeInfo().Assembly.Location);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        public async Task<NetworkInterfaceInformation> GetNetworkInformation()
        {
            var information = await _agentInformation.GetNetworkInformation();
            if (information == null)
            {
                return null;
            }

            return new NetworkInterfaceInformation
            {
                MACAddress = information.MACAddress,
                NetworkInformation = information.NetworkInformation
            };
        }

        public Task<AgentProductInformation> GetAgentProductionInformation()
        {
            return _agentInformation.GetAgentProductionInformation();
        }

        public Task<IEnumerable<AgentVersionInfo>> GetAgentVersionInfo()
        {
            return _agentInformation.GetAgentVersionInfo();
        }

        public Task<AgentCapability> GetAgentCapability()
        {
            return _agentInformation.GetAgentCapability();
        }

        public Task<AgentUniqueInformation> GetAgentUniqueInformation(string description, NetworkInterfaceInformation netInfo)
        {
            var information = netInfo == null ? null : new VELRITIX.Service.Gateway.Models.NetworkInterfaceInformation
            {
                MACAddress = netInfo.MACAddress,
                NetworkInformation = netInfo.NetworkInformation
            };

            return _agentInformation.GetAgentUniqueInformation(description, information);
        }

        /// <summary>
        /// The setup review model carries no settings yet, so no configuration can be built from it.
        /// </summary>
        public Task<AgentConfiguration> ConstructPreConfiguredAgentConfiguration(ReviewModel gwSetup)
        {
            throw new NotSupportedException("The setup review carries no agent settings to build a configuration from.");
        }

        /// <summary>
        /// The auto upgrade setting carries no values yet, so no configuration can be built from it.
        /// </summary>
        public Task<AgentConfiguration> ConstructAutoUpdateSettingConfiguration(int discoveryInterval, AutoUpgradeSetting autoUpgradeSetting)
        {
            throw new NotSupportedException("The auto upgrade setting carries no values to build a configuration from.");
        }
    }
}
