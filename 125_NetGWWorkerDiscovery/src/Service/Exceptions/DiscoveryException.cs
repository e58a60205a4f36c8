using System;

namespace NetGW.Worker.Discovery.Service.Exceptions
{
    /// <summary>
    /// Internal, so callers outside this assembly can catch it only as a plain Exception.
    /// </summary>
    internal class DiscoveryException : Exception
    {
        public DiscoveryException(string message) : base(message)
        {
        }
    }
}
