using System.Net.NetworkInformation;

namespace NetGW.Service.Gateway.Helpers
{
    /// <summary>
    /// Finds the network adapter the gateway identifies itself by (its MAC names the gateway).
    /// </summary>
    public static class NetworkInterfaceHelper
    {
        /// <summary>
        /// The first adapter with a MAC address, in the order the platform lists them, like the
        /// agent information; null when there is none.
        /// </summary>
        public static NetworkInterface GetNetworkInterface()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => !string.IsNullOrEmpty(n.GetPhysicalAddress().ToString()));
        }
    }
}
