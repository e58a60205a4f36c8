/*
 * Returns the default discovery configuration as a list of DiscoveryDetails.
 */
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using System.Collections.Generic;

namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface IConfigFilesService
    {
        List<DiscoveryDetails> GetDiscoveryDefaultConfig();
    }
}
