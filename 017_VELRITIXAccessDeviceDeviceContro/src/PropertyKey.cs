namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Device controller property ids of the device's HTTP proxy settings that the gateway's
    /// discovery reads.
    /// </summary>
    public static class PropertyKey
    {
        // No caller fixes the ids below: placeholder ids (range 0x7F90-0x7F9F).
        public const int HttpProxyMode = 0x7F90;
        public const int HttpProxyAddress = 0x7F91;
        public const int HttpProxyPort = 0x7F92;
        public const int HttpProxyUserName = 0x7F93;
        public const int HttpProxyPassword = 0x7F94;
    }
}
