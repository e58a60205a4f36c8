using System.Collections.Generic;
using System.Net;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Worker.Discovery.Service.Abstract
{
    /// <summary>
    /// Returns DeviceModel
    /// </summary>
    public interface IJalrovikDiscoveryEngine
    {
        /// <summary>
        /// Returns first initial data for Jalrovik device
        /// </summary>
        /// <param name="ipAddress">Jalrovik Device IpAddress for discovery</param>
        /// <param name="connectionParams">For Logging into Jalrovik device and collect initial data</param>
        /// <param name="deletedDeviceIds">To make user add back deleted devices, old Ids should not be used.</param>
        List<DeviceModel> GetInitialDeviceData(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds);

        /// <summary>
        /// Returns true if SNMP packet contains info which is specific to Jalrovik device. Ensures that it is indeed a Jalrovik device
        /// </summary>
        /// <param name="ipAddress">Jalrovik Device IpAddress for discovery</param>
        /// <param name="connectionParams">For Logging into Jalrovik device and collect initial data</param>
        bool CheckSnmpResponce(IPAddress ipAddress, DeviceConnectionParams connectionParams);
    }
}
