using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using DiscoveryJobResult = OBROVIK.Utility.DomainModel.Discovery.DiscoveryJobResult;

namespace NetGW.Worker.Discovery.Service.Abstract
{
    /// <summary>
    /// Contract for finding devices at a single address and scanning address ranges. Results come
    /// back as tuples so callers get the operation status together with the discovery data.
    /// </summary>
    public interface IDiscoveryWorkerService
    {
        /// <summary>
        /// Discovers device by IP address.
        /// </summary>
        Task<(OperationStatusInfo operationStatus, DiscoveryJobResult discoveryJobResult, List<string> discoveredDevicesIds)> DiscoverByAddressAsync(IPAddress ipAddress, DiscoveryDetails discoveryDetails, Func<OperationProgressDetails, Task> operationProgressUpdateCallback = null);

        /// <summary>
        /// ENsure IP address from string.
        /// </summary>
        /// <param name="address">Device address.</param>
        /// <returns>Discovered IP address.</returns>
        Task<IPAddress> EnsureIPAddressAsync(string address);

        /// <summary>
        /// Search for local agents in range.
        /// </summary>
        /// <param name="discoveryDetails">Discovery details.</param>
        /// <param name="address">Range of addresses for discovery.</param>
        /// <returns>Ip adresses of discovered local agents.</returns>
        IEnumerable<IPAddress> DiscoverLocalAgents(DeviceConnectionParams discoveryDetails, FmaRangedIpAddress address);
    }
}
