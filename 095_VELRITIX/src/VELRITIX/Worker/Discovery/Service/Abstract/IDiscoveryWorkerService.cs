/*
 * Declares the single call the controller uses to discover devices at a resolved IP address with
 * given details.
 */
using System.Net;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery;

namespace VELRITIX.Worker.Discovery.Service.Abstract
{
    public interface IDiscoveryWorkerService
    {
        DiscoveryJobResult DiscoverByAddress(IPAddress ipAddress, DiscoveryDetails discoveryDetails);
    }
}
