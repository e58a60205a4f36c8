using System;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The HTTP proxy used for connections outside the local network. Plain settings class; its
    /// lower-case property names are used as-is by the serializer.
    /// </summary>
    public class ExternalProxySettings
    {
        public string hostname { get; set; }

        public int port { get; set; }

        public string username { get; set; }

        public string password { get; set; }

        /// <summary>
        /// The proxy address built from host name and port (http scheme).
        /// </summary>
        public Uri Uri => new UriBuilder(Uri.UriSchemeHttp, hostname, port).Uri;
    }
}
