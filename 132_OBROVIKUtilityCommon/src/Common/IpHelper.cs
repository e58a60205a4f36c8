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

        /// <summary>
        /// Number of an IPv4 address stored in its sortable form (see
        /// <see cref="GetConvertedIpAddress(string)"/>, "192.168.001.010") or in plain dotted form,
        /// for ordering and ranges; -1 for anything else (IPv6 and invalid text).
        /// </summary>
        public static long GetSortableIp(string sortableIp)
        {
            var parts = sortableIp?.Trim().Split('.');
            if (parts == null || parts.Length != 4)
            {
                return -1;
            }

            long value = 0;
            foreach (var part in parts)
            {
                if (!byte.TryParse(part, out var octet))
                {
                    return -1;
                }

                value = (value << 8) | octet;
            }

            return value;
        }

        /// <summary>
        /// Every IPv4 address from the start address to the end address, both included, in order.
        /// Empty when either is not an IPv4 address or the start lies after the end.
        /// </summary>
        public static IEnumerable<string> GetIPRange(string startIp, string endIp)
        {
            if (!IPAddress.TryParse(startIp?.Trim() ?? string.Empty, out var start) || start.AddressFamily != AddressFamily.InterNetwork
                || !IPAddress.TryParse(endIp?.Trim() ?? string.Empty, out var end) || end.AddressFamily != AddressFamily.InterNetwork)
            {
                return Enumerable.Empty<string>();
            }

            var first = GetSortableIp(start.ToString());
            var last = GetSortableIp(end.ToString());
            var range = new List<string>();
            for (var value = first; value <= last; value++)
            {
                range.Add(new IPAddress(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }).ToString());
            }

            return range;
        }
    }
}
