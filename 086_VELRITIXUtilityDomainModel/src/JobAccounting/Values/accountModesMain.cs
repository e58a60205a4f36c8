/*
 * Accounting on or off; NotRestricted and Restricted alias OFF 0 and ON 1.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum accountModesMain
    {
        OFF = 0,
        ON = 1,
        Unknown = -1,
        // Members the callers use.
        Other = 3,
        NotRestricted = OFF,
        Restricted = ON
    }
}
