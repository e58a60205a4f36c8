using System;
using System.Text.RegularExpressions;

namespace NetGW.Worker.Discovery.Service.Exceptions
{
    /// <summary>
    /// Internal, so callers outside this assembly can catch it only as a plain Exception.
    /// </summary>
    internal class DiscoveryException : Exception
    {
        private static readonly Regex ProtectedValue = new Regex(@"\[protected:[^\]]*\]");

        public DiscoveryException(string message) : base(message)
        {
        }

        /// <summary>
        /// The same exception with every protected value (IP addresses, host names) masked in its
        /// message, so the message can go into results shown to users.
        /// </summary>
        public DiscoveryException CleanSecureData()
        {
            return new DiscoveryException(ProtectedValue.Replace(Message ?? string.Empty, "***"));
        }
    }
}
