namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants
{
    /// <summary>
    /// There is no zero member, so default(DeviceSettingSetStatus) is 0, which matches none of
    /// these values.
    /// </summary>
    public enum DeviceSettingSetStatus
    {
        Succeed = 1,
        Failed = 2,
        Skipped = 3,
        // Members the callers use.
        Error = 4,
        FormattingCompleted = 5,
        Notsupported = 6,
        Success = 7
    }
}
