using System;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// Remote settings -> ProxySettings class
    /// </summary>
    public class ProxySettings
    {
        // Integer
        public ProxyModeType? ProxyEnable { get; set; }

        // Boolean
        public bool? AutomaticallyDetect { get; set; }

        // Boolean
        public bool? ConfigScript { get; set; }

        // String
        public string ConfigScriptAddress { get; set; }

        // String
        public string ProxyAddressHTTP { get; set; }

        // Integer
        public int? ProxyHTTP_port { get; set; }

        /// <summary>
        /// Remote Setting -> Proxy Setting -> Proxy Server -> UseSameProxyServer
        /// </summary>
        public bool? UseSameProxyServer { get; set; }

        // String
        public string ProxyAddressHTTPS { get; set; }

        // Integer
        public int? ProxyHTTPS_port { get; set; }

        // String
        public string DoNotUseProxyDomains { get; set; }
    }
}
