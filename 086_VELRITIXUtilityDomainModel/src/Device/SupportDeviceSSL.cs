namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// support device web connectivity
    /// </summary>
    public class SupportDeviceSSL
    {
        /// <param name="sslSupported">if SSL supported</param>
        /// <param name="wsdlOverSslSupported">if wsdl over ssl supported</param>
        public SupportDeviceSSL(bool sslSupported, bool wsdlOverSslSupported)
        {
            SslSupported = sslSupported;
            WsdlOverSslSupported = wsdlOverSslSupported;
        }

        /// <summary>
        /// if ssl supported
        /// </summary>
        public bool SslSupported { get; private set; }

        /// <summary>
        /// if wsdl on ssl supported
        /// </summary>
        public bool WsdlOverSslSupported { get; private set; }

        /// <summary>
        /// if ssl supported
        /// </summary>
        /// <returns></returns>
        public bool IsSslSupported()
        {
            // Either flag on its own is enough to report SSL as supported. For example, a device
            // with sslSupported false and wsdlOverSslSupported true still returns true.
            return WsdlOverSslSupported || SslSupported;
        }
    }
}
