/*
 * Sections of a device account's properties UI, numbered 0 to 21 with no aliases; GENERAL is 0, so
 * an unset section reads as GENERAL.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    public enum DeviceAccountPropertiesUISection
    {
        GENERAL = 0,
        COUNTERS_BY_FUNCTION = 1,
        COUNTERS_BY_MEDIA = 2,
        COUNTERS_BY_DUPLEX_COMBINE = 3,
        COUNTERS_FOR_SCANNED_PAGES = 4,
        COUNTERS_BY_FAX_TRANSMISSION = 5,
        TIMESTAMP = 6,
        USAGE_RESTRICTION_BY_PRINT = 7,
        USAGE_RESTRICTION_BY_COPY = 8,
        USAGE_RESTRICTION_BY_SCAN = 9,
        USAGE_RESTRICTION_BY_FAX = 10,
        // Members the callers use.
        CopyLimitations = 11,
        /// <summary>
        /// Fax 12 and FaxLimitations 13 are distinct from USAGE_RESTRICTION_BY_FAX 10, so each
        /// compares unequal.
        /// </summary>
        Fax = 12,
        FaxLimitations = 13,
        FaxPortConfiguration = 14,
        Limitations = 15,
        Name = 16,
        Print = 17,
        Printer = 18,
        ScanLimitations = 19,
        Scanner = 20,
        TotalSinceCreation = 21
    }
}
