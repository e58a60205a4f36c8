/*
 * Balance limit settings; Unknown is -1 and OFF 0 is the default, while the later names from 3 to
 * 14 all have their own numbers.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum balanceLimits
    {
        Unknown = -1,
        OFF = 0,
        CounterLimit = 1,
        RejectUsage = 2,
        // Members the callers use.
        ConsiderMinus = 3,
        Disable = 4,
        Enable = 5,
        ForbidPrinting = 6,
        KeepCounting = 7,
        LimitLessThan = 8,
        None = 9,
        NotPermitted = 10,
        NotSupported = 11,
        Other = 12,
        Permitted = 13,
        PermittedWithinRestrictions = 14
    }
}
