namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Setting categories of the UI. DEFAULT, NETWORK, SYSTEM and ADVANCED are the names the
    /// property map gives (read upper-cased, and the prefix of their DeviceSettingsUISection names);
    /// the other members are the categories the MSTE files and the UI requests name. All values are
    /// distinct because DeviceSettingsConstants builds a dictionary over Enum.GetValues. No stored
    /// data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum DeviceSettingsUICategory
    {
        DEFAULT = 1,
        NETWORK = 2,
        SYSTEM = 3,
        ADVANCED = 4,
        UI_ADVANCED = 5,
        DefaultSettings = 6,
        NetworkSettings = 7,
        SystemSettings = 8,
        AdvancedSettings = 9,
        DeviceSettings = 10,
        Print = 11,
        Complete = 12
    }
}
