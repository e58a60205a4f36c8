using System.Net;
using System.Net.Sockets;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// Forward and reverse name look-ups through the system resolver, for keeping a device's
    /// address and domain name in step.
    /// </summary>
    public static class DnsClient
    {
        /// <summary>
        /// Resolves <paramref name="domainName"/> to an address, an IPv4 one first (devices are
        /// stored by IPv4 address). Null when the name has no address.
        /// </summary>
        public static async Task<IPAddress> GetIpAddressAsync(string domainName)
        {
            if (string.IsNullOrWhiteSpace(domainName))
            {
                throw new ArgumentException("A domain name is required.", nameof(domainName));
            }

            var addresses = await Dns.GetHostAddressesAsync(domainName).ConfigureAwait(false);
            return addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)
                ?? addresses.FirstOrDefault();
        }

        /// <summary>
        /// Reverse look-up of <paramref name="ipAddress"/>. Null when no name is registered for it.
        /// </summary>
        public static async Task<string> GetHostNameAsync(IPAddress ipAddress)
        {
            if (ipAddress == null)
            {
                throw new ArgumentNullException(nameof(ipAddress));
            }

            try
            {
                var entry = await Dns.GetHostEntryAsync(ipAddress).ConfigureAwait(false);
                var hostName = entry.HostName;
                // A resolver without a name for the address hands the address back as text.
                return string.IsNullOrWhiteSpace(hostName) || hostName == ipAddress.ToString() ? null : hostName;
            }
            catch (SocketException ex) when (ex.SocketErrorCode == SocketError.HostNotFound || ex.SocketErrorCode == SocketError.NoData)
            {
                return null;
            }
        }
    }
}
