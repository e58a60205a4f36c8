/*
 * Named int constants, each copied from DeviceAccountPropertyIds, so a label lookup uses the same
 * id the account property carries. Being const, the values are embedded in every assembly that
 * reads them. A change in DeviceAccountPropertyIds takes effect there only after those assemblies
 * are rebuilt.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Constants;

namespace VELRITIX.Worker.JobAccounting.Helpers;

/// <summary>
/// Column label keys of the account counters in the counter exports: the property ids of
/// DeviceAccountPropertyIds, appended to "LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_".
/// </summary>
public static class LabelCountersKeys
{
    public const int PRINT_TOTAL_KEY = DeviceAccountPropertyIds.PRINT_TOTAL;
    public const int COPY_TOTAL_KEY = DeviceAccountPropertyIds.COPY_TOTAL;
    public const int SCAN_TOTAL_KEY = DeviceAccountPropertyIds.SCAN_TOTAL;
    public const int PRINT_FULL_COLOR_KEY = DeviceAccountPropertyIds.PRINT_FULLCOLOR;
    /// <summary>
    /// Level1 to Level3 are separate full-colour counters, each with its own id and therefore its
    /// own label key.
    /// </summary>
    public const int PRINT_FULL_COLOR_LEVEL1_KEY = DeviceAccountPropertyIds.PRINT_FULLCOLOR_LEVEL1;
    public const int PRINT_FULL_COLOR_LEVEL2_KEY = DeviceAccountPropertyIds.PRINT_FULLCOLOR_LEVEL2;
    public const int PRINT_FULL_COLOR_LEVEL3_KEY = DeviceAccountPropertyIds.PRINT_FULLCOLOR_LEVEL3;
    /// <summary>
    /// From here on, key names drop underscores (PRINTSINGLECOLOR_KEY rather than
    /// PRINT_SINGLE_COLOR_KEY), so a lookup by name has to try both spellings.
    /// </summary>
    public const int PRINTSINGLECOLOR_KEY = DeviceAccountPropertyIds.PRINT_SINGLECOLOR;
    public const int PRINTMONOCOLOR_KEY = DeviceAccountPropertyIds.PRINT_MONOCOLOR;
    public const int COPY_FULL_COLOR_KEY = DeviceAccountPropertyIds.COPY_FULLCOLOR;
    public const int COPY_FULL_COLOR_LEVEL1_KEY = DeviceAccountPropertyIds.COPY_FULLCOLOR_LEVEL1;
    public const int COPY_FULL_COLOR_LEVEL2_KEY = DeviceAccountPropertyIds.COPY_FULLCOLOR_LEVEL2;
    public const int COPY_FULL_COLOR_LEVEL3_KEY = DeviceAccountPropertyIds.COPY_FULLCOLOR_LEVEL3;
    public const int COPY_SINGLECOLOR_KEY = DeviceAccountPropertyIds.COPY_SINGLECOLOR;
    public const int COPY_MONOCOLOR_KEY = DeviceAccountPropertyIds.COPY_MONOCOLOR;
    public const int FAXRECEIVE_KEY = DeviceAccountPropertyIds.FAX_RECEIVE;
    public const int SCANCOPY_KEY = DeviceAccountPropertyIds.SCAN_COPY;
    public const int SCANFAX_KEY = DeviceAccountPropertyIds.SCAN_FAX;
    public const int SCANOTHER_KEY = DeviceAccountPropertyIds.SCAN_OTHER;
    /// <summary>
    /// The fax transmission pages counter. The restriction below uses a different id,
    /// FAX_TRANSMISSION_LIMIT.
    /// </summary>
    public const int FAXTRANSMISSIONPAGES_KEY = DeviceAccountPropertyIds.FAX_TRANSMISSION_PAGES;

    /// <summary>
    /// The fax transmission restriction (Account.FAXTransmissionR).
    /// </summary>
    public const int FAXTRANSMISSIONR_KEY = DeviceAccountPropertyIds.FAX_TRANSMISSION_LIMIT;

    public const int PSOTHER_KEY = DeviceAccountPropertyIds.PS_OTHER;
    public const int DUPLEX2SIDED_KEY = DeviceAccountPropertyIds.DUPLEX_2_SIDED;
    public const int DUPLEX1SIDED_KEY = DeviceAccountPropertyIds.DUPLEX_1_SIDED;
    public const int COMBINE2IN1_KEY = DeviceAccountPropertyIds.COMBINE_2_IN_1;
    public const int COMBINE4IN1_KEY = DeviceAccountPropertyIds.COMBINE_4_IN_1;
    public const int COMBINENONE_KEY = DeviceAccountPropertyIds.COMBINE_NONE;
    /// <summary>
    /// Labels the account's timestamp column rather than a counter. With the fixed prefix it gives
    /// the label key for the TIMESTAMP id.
    /// </summary>
    public const int UPDATED_KEY = DeviceAccountPropertyIds.TIMESTAMP;
}
