/*
 * Sections of the device account settings UI, 0 to 8; GENERAL 0 is the default.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    public enum DeviceAccountSettingsUISection
    {
        GENERAL = 0,
        JOB_ACCOUNTING = 1,
        MEDIA_TYPE = 2,
        ERROR_HANDLING = 3,
        ADDITIONAL = 4,
        // Members the callers use.
        Error = 5,
        External = 6,
        Media = 7,
        Other = 8
    }
}
