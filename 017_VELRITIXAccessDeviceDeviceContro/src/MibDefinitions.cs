namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the general device values that the general properties extractor reads
    /// directly.
    /// </summary>
    public static class MibDefinitions
    {
        // Fixed by DeviceValue: PrintSpeed (5005), SerialNumber (5012), AssetNumber (5013),
        // HostName (5021), EquipmentId (5040), BrandName (5041).
        public const int cPrintSpeed = 5005;
        public const int cSerialNumber = 5012;
        public const int kmAssetNumber = 5013;
        public const int hrDeviceName = 5021;
        public const int cEquipmentId = 5040;
        public const int cBrandName = 5041;

        // The gateway property of the same value.
        public const int cPnpId = GatewayDeviceProperty.PNP_ID;

        // No caller fixes the ids below (0x7B00-0x7B7F); init replaces them by the id the operator
        // is created for.
        public const int kmBrandName = 0x7B0E;
        public const int KmAuthenticationMode = 0x7B0F;
        public const int cDefaultUILanguage = 0x7B2B;
    }
}
