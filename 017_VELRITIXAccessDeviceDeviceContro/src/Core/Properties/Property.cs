namespace VELRITIX.AccessDevice.DeviceController.Core.Properties
{
    /// <summary>
    /// Property ids of the detail firmware operators (as their comments give them).
    /// </summary>
    public static class Property
    {
        public const int PRN_INFO_FIRMWARE_EXP_DETAIL = 5361;
        public const int PRN_INFO_FIRMWARE_HOME_DETAIL = 5362;
    }
}
