namespace VELRITIX.AccessDevice.DeviceController.Core.Operators
{
    /// <summary>
    /// Values of kmFaxDeviceExist (compared with the integer read from the device).
    /// </summary>
    public static class SNMP_FaxDeviceExist
    {
        public const int EXIST = 1;
        public const int NOT_EXIST = 2;
    }
}
