namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    /// <summary>
    /// Sections are numbered from 0 to 4 without gaps.
    /// </summary>
    public enum DeviceAccountSettingsUISection
    {
        GENERAL = 0,
        JOB_ACCOUNTING = 1,
        MEDIA_TYPE = 2,
        ERROR_HANDLING = 3,
        ADDITIONAL = 4
    }
}
