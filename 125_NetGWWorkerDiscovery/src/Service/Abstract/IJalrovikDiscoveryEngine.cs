/*
 * Declares asynchronous operations that take an IP address with its connection parameters and
 * return either discovered device data with a target and engine string, or a boolean result.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Device;
using NetGW.Worker.Discovery.Service.Models;

namespace NetGW.Worker.Discovery.Service.Abstract
{
    public interface IJalrovikDiscoveryEngine
    {
        /// <summary>
        /// The deleted device IDs are passed as a read-only collection, so callers hand them over
        /// without implementations being able to change them.
        /// </summary>
        Task<(List<DiscoveredDeviceInfo> devices, DiscoveryTarget target, string fmaEngine)> GetInitialDeviceDataAsync(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds);

        Task<bool> CheckSnmpResponceAsync(IPAddress ipAddress, DeviceConnectionParams connectionParams);
    }
}
