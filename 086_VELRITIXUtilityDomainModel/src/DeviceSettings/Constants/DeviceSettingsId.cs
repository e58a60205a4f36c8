namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Device setting property ids by settings category and section, for code that names a
    /// property instead of writing its number. They share the integer key space of
    /// DeviceSettingsValues with the other property ids.
    /// </summary>
    public static class DeviceSettingsId
    {
        public static class WebServices
        {
            public enum GooglePrintCloudServicesProperties
            {
                // No caller or table fixes the id below (hG's range 0x7FB0-0x7FBF): placeholder id.
                ProxyAccount = 0x7FB0,
            }
        }
    }
}
