/*
 * Declares the contract for turning discovery settings into IP targets found on the local network.
 */
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Manager.Discovery.Services
{
    internal interface ILocalNetworkAddressesProvider
    {
        Task<List<OperationTarget>> GetLocalNetworkTargetsForDiscovering(DiscoveryDetails discoveryDetails);
    }
}
