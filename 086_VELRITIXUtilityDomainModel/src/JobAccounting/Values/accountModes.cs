/*
 * Job accounting targets where 0 to 15 add up Print 1, Copy 2, Scan 4 and Fax 8 without a Flags
 * attribute, e.g. Fax_Scan_Print_Copy 15 = 8+4+2+1; Unknown is -1 and 16 to 19 stand outside that
 * scheme.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum accountModes
    {
        OFF = 0,
        Print = 1,
        Copy = 2,
        Print_Copy = 3,
        Scan = 4,
        Scan_Print = 5,
        Scan_Copy = 6,
        Scan_Print_Copy = 7,
        Fax = 8,
        Fax_Print = 9,
        Fax_Copy = 10,
        Fax_Print_Copy = 11,
        Fax_Scan = 12,
        Fax_Scan_Print = 13,
        Fax_Scan_Copy = 14,
        Fax_Scan_Print_Copy = 15,
        Unknown = -1,
        // Members the callers use.
        Invalid = 16,
        NotRestricted = 17,
        Other = 18,
        Restricted = 19,
        Off = OFF
    }
}
