namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Device API group of a setting, read upper-cased from the property map ("group"). A SYSTEM
    /// setting needs a device restart, any other a network restart; C_ADVANCED is the fixed group of
    /// the advanced entries. No stored data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum DeviceSettingsCategory
    {
        SYSTEM = 1,
        C_ADVANCED = 2,
        // The group of the network settings of the property map (Conf/device-settings-property-map.xml).
        NETWORK = 3
    }
}
