namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Device controller property ids of web service (SOAP) properties that convertors switch on.
    /// </summary>
    public static class KmSoapProperty
    {
        // No caller fixes the ids below (range 0x7A00-0x7A7F).
        public const int AllCustomMediaSize = 0x7A00;
        public const int ScanOriginalCustomSize = 0x7A01;
        public const int DeviceRegProxyUserName = 0x7A02;
        public const int DeviceRegProxyPassword = 0x7A03;
    }
}
