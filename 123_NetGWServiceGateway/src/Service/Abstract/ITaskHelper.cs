/*
 * Starts a discovery task asynchronously for a read-only collection of DiscoveryDetails and a
 * DiscoveryType, returning an int.
 */
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface ITaskHelper
    {
        public Task<int> StartDiscoveryTask(IReadOnlyCollection<DiscoveryDetails> discoveryGroups, DiscoveryType deviceListSync);
    }
}
