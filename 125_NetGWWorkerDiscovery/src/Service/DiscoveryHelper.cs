using System.Net;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.Utility.DomainModel.Device;
using WorkerDiscoveryHelper = VELRITIX.Worker.Discovery.Service.DiscoveryHelper;

namespace NetGW.Worker.Discovery.Service
{
    /// <summary>
    /// Discovery helpers of the gateway worker; the brand check, adaptor parameters, address
    /// comparison and device id are those of the device discovery worker.
    /// </summary>
    internal static class DiscoveryHelper
    {
        public static bool IsJalrovik(string brandName)
        {
            return WorkerDiscoveryHelper.IsJalrovik(brandName);
        }

        public static AdaptorParams ConnectionParamsToAdaptorParams(DeviceConnectionParams connectionParams, IPAddress ipAddress)
        {
            return WorkerDiscoveryHelper.ConnectionParamsToAdaptorParams(connectionParams, ipAddress);
        }

        /// <summary>-1, 0 or 1 as the first IPv4 address is below, equal to or above the second.</summary>
        public static int Compare(IPAddress source, IPAddress destination)
        {
            return WorkerDiscoveryHelper.Compare(source, destination);
        }

        /// <summary>
        /// The device id: from the serial number when there is one, else from the MAC address. A
        /// Jalrovik device under its own brand (not an OEM one) gets the Jalrovik vendor code and
        /// must have a serial number; every other device gets the generic code. The AltaLink,
        /// agent and local-agent flags do not change the id.
        /// </summary>
        public static string GenerateDeviceId(bool isJalrovik, bool isJalrovikOem, bool isAltaLink, bool isDeviceAgent,
            string serialNumber, string macAddress, bool isConnectedViaLocalDeviceAgent)
        {
            return WorkerDiscoveryHelper.GenerateDeviceId(isJalrovik && !isJalrovikOem, serialNumber, macAddress);
        }
    }
}
