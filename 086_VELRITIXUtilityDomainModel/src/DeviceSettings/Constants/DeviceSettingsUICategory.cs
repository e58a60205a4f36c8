namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// The setting categories shown in the UI and used for MSTE files. No stored data fixes the
    /// numbers; they were chosen in sequence.
    /// </summary>
    public enum DeviceSettingsUICategory
    {
        DefaultSettings = 1,
        NetworkSettings = 2,
        SystemSettings = 3,
        AdvancedSettings = 4,
        DeviceSettings = 5,
        Print = 6,
        Complete = 7,
        UI_ADVANCED = 8
    }
}
