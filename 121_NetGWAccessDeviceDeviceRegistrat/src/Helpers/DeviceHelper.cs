using System.Net;
using System.Net.Sockets;
using VELRITIX.Utility.DomainModel.Device;

namespace NetGW.AccessDevice.DeviceRegistration.Helpers
{
    /// <summary>
    /// Builds the base URL (scheme and host) of a device's web interface.
    /// </summary>
    internal static class DeviceHelper
    {
        public static string GetUrl(DeviceAdaptorParams adaptorParams, bool useSsl)
        {
            string host = adaptorParams.IpAddress;
            if (IPAddress.TryParse(host, out IPAddress address) && address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                host = $"[{address}]";
            }

            return $"{(useSsl ? "https" : "http")}://{host}";
        }
    }
}
