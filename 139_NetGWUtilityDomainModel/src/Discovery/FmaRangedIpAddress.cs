using System;
using System.Net;

namespace NetGW.Utility.DomainModel.Discovery
{
    /// <summary>
    /// An IP address range in the form the local-agent discovery takes ("start-end" or one address).
    /// </summary>
    public sealed class FmaRangedIpAddress
    {
        private FmaRangedIpAddress(IPAddress start, IPAddress end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// First address of the range.
        /// </summary>
        public IPAddress Start { get; }

        /// <summary>
        /// Last address of the range; the same as <see cref="Start"/> for a single address.
        /// </summary>
        public IPAddress End { get; }

        /// <summary>
        /// Reads "start-end" or a single address. Throws <see cref="FormatException"/> when the
        /// text is not such a range.
        /// </summary>
        public static FmaRangedIpAddress Parse(string text)
        {
            if (!TryParse(text, out var result))
            {
                throw new FormatException($"'{text}' is not an IP address range.");
            }

            return result;
        }

        /// <summary>
        /// Reads "start-end" or a single address; both ends must be of the same address family.
        /// </summary>
        public static bool TryParse(string text, out FmaRangedIpAddress result)
        {
            result = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            var parts = text.Split('-');
            if (parts.Length > 2
                || !IPAddress.TryParse(parts[0].Trim(), out var start))
            {
                return false;
            }

            var end = start;
            if (parts.Length == 2
                && (!IPAddress.TryParse(parts[1].Trim(), out end) || end.AddressFamily != start.AddressFamily))
            {
                return false;
            }

            result = new FmaRangedIpAddress(start, end);
            return true;
        }

        /// <summary>
        /// The range as the discovery engine takes it: "start-end", or the address alone for a
        /// single address.
        /// </summary>
        public override string ToString()
        {
            return Start.Equals(End) ? Start.ToString() : $"{Start}-{End}";
        }
    }
}
