using System.Net;
using System.Net.Sockets;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// IP address helpers.
    /// </summary>
    public static class IpHelper
    {
        /// <summary>
        /// Returns the address in a form whose text order is the address order: an IPv4 address
        /// with each part padded to three digits ("192.168.001.010"), an IPv6 address as its 32 hex
        /// digits. A text that is no IP address is returned trimmed as it is.
        /// </summary>
        public static string GetConvertedIpAddress(string ipAddress)
        {
            if (string.IsNullOrWhiteSpace(ipAddress))
            {
                return ipAddress;
            }

            var text = ipAddress.Trim();
            return IPAddress.TryParse(text, out var address) ? GetConvertedIpAddress(address) : text;
        }

        /// <summary>
        /// Returns the address in a form whose text order is the address order (see
        /// <see cref="GetConvertedIpAddress(string)"/>).
        /// </summary>
        public static string GetConvertedIpAddress(IPAddress ipAddress)
        {
            if (ipAddress == null)
            {
                return null;
            }

            if (ipAddress.IsIPv4MappedToIPv6)
            {
                ipAddress = ipAddress.MapToIPv4();
            }

            var bytes = ipAddress.GetAddressBytes();
            if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                return string.Join(".", bytes.Select(b => b.ToString("D3")));
            }

            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Tells whether both IPv4 addresses lie in the same subnet of the mask.
        /// </summary>
        public static bool IsInSameSubnet(IPAddress address, IPAddress otherAddress, IPAddress subnetMask)
        {
            if (address == null || otherAddress == null || subnetMask == null)
            {
                return false;
            }

            var first = address.GetAddressBytes();
            var second = otherAddress.GetAddressBytes();
            var mask = subnetMask.GetAddressBytes();
            if (first.Length != second.Length || first.Length != mask.Length)
            {
                return false;
            }

            for (var i = 0; i < mask.Length; i++)
            {
                if ((first[i] & mask[i]) != (second[i] & mask[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
