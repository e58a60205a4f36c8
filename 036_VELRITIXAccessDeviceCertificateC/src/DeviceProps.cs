namespace VELRITIX.AccessDevice.CertificateController
{
    /// <summary>
    /// Device controller property ids the certificate controller reads to learn which protocols
    /// the device can secure with a certificate.
    /// </summary>
    internal static class DeviceProps
    {
        // No caller fixes the ids below (W1's range 0x7A00-0x7A7F).
        public const int XML_KMWS_DSM_ATTRIB = 0x7A10;
        public const int KMWS_REST_OVER_SSL_ATTRIB = 0x7A11;
        public const int XML_VNC_RFB_OVER_SSL_ATTRIB = 0x7A12;
        public const int XML_KMWS_ENHANCED_VNC_RFB_OVER_SSL_ATTRIB = 0x7A13;
        public const int XML_VNC_ATTRIB = 0x7A14;
        public const int MFP_SCAN_TYPE = 0x7A15;
        public const int OMNI_MACHINE = 0x7A16;
        public const int PLATFORM_INFO = 0x7A17;
    }
}
