namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class DeviceProperty
    {
        /// <summary>
        /// Model name of the device (DeviceValue.ModelName).
        /// </summary>
        public const int Model = 5003;

        /// <summary>
        /// Monochrome page count of the device (DeviceValue.MonochromePageCount).
        /// </summary>
        public const int MonochromePageCount = 5037;

        // No caller fixes the ids below (from 0x7F00 on); init replaces them by the id the operator
        // is created for.
        public const int EnhancedWSD = 0x7F00;
        public const int EnhancedWSDSSL = 0x7F01;
        public const int FTPServerEnabled = 0x7F02;
        public const int HTTPEnabled = 0x7F03;
        public const int IEEEAuthType = 0x7F04;
        public const int IEEECertificateValidation = 0x7F05;
        public const int IEEECommonName = 0x7F06;
        public const int IEEEEnable = 0x7F07;
        public const int IEEEMatchRule = 0x7F08;
        public const int IEEEPassword = 0x7F09;
        public const int IEEEuserName = 0x7F0A;
        public const int IPv4AutoIp = 0x7F0B;
        public const int IPv4Bonjour = 0x7F0C;
        public const int IPv4DefaultGateway = 0x7F0D;
        public const int IPv4DhcpBootp = 0x7F0E;
        public const int IPv4DnsServerMode = 0x7F0F;
        public const int IPv4DnsServerPrimary = 0x7F10;
        public const int IPv4DnsServerSecondary = 0x7F11;
        public const int IPv4DomainName = 0x7F12;
        public const int IppPortNumber = 0x7F13;
        public const int IppsPortNumber = 0x7F14;
        public const int IppsProtocolMode = 0x7F15;
        public const int MSSupportType = 0x7F16;
        public const int ModelListString = 0x7F17;
        public const int ModelTemplateString = 0x7F18;
        public const int OriginalDescription = 0x7F19;
        public const int OriginalXSize = 0x7F1A;
        public const int OriginalYSize = 0x7F1B;
        public const int SupportMediaID = 0x7F1C;
        public const int UISupportedOriginalXSize = 0x7F1D;
        public const int UISupportedOriginalYSize = 0x7F1E;

        // Ids the device-settings extractors of 068 read. Fixed by DeviceValue: AssetNumber (5013),
        // NicVersion (5019), DocumentProcessor (5043), InputMaxCapacities (5404).
        public const int DEV_ASSETNUMBER = 5013;
        public const int DEVICE_PROPERTY_NIC_FIRMWARE = 5019;
        public const int DEVICE_PROPERTY_DOCUMENT_PROCESSOR = 5043;
        public const int DEVICE_PROPERTY_MEDIA_INPUT_MAX_CAPACITY = 5404;

        // No caller fixes the ids below (0x7B00-0x7B7F); init replaces them by the id the operator
        // is created for.
        public const int DEVICE_PROPERTY_SCAN_PLATEN = 0x7B00;
        public const int DEVICE_PROPERTY_DENESR_DEVICE = 0x7B01;
        public const int DEVICE_PROPERTY_APPLICATION_COMMUNICATION_WIRELESS_LAN_SETTING = 0x7B02;
        public const int DEVICE_PROPERTY_ENABLE_WLAN = 0x7B03;
        public const int DEVICE_PROPERTY_DOCUMENT_PROCESSOR_VERSION = 0x7B04;
        public const int DEVICE_PROPERTY_MEDIA_OPTION_OUTPUT_TYPE_SETTABLE = 0x7B05;
        public const int DEVICE_PROPERTY_MEDIA_OPTION_OUTPUT_DESCRIPTION_SETTABLE = 0x7B06;
        public const int DEVICE_PROPERTY_MEDIA_OPTION_INPUT_SETTABLE = 0x7B07;
        public const int DEVICE_PROPERTY_MEDIA_OPTION_INPUT_CATEGORY_STRING = 0x7B08;
        public const int DEVICE_PROPERTY_WLAN_SSID = 0x7B09;
        public const int DEVICE_PROPERTY_WLAN_SIGNAL_LEVEL = 0x7B0A;
        public const int DEVICE_PROPERTY_WLAN_STATUS = 0x7B0B;
    }
}
