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
        // Members the callers use (044's PAC operator writes Success and Error for the results above).
        Error = Failed,
        FormattingCompleted = 5,
        Notsupported = 6,
        Success = Succeed
    }
}
