/*
 * Print permission; NotPermit and PermitPrint alias Prohibit 0 and Permit 1.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum printPermissions
    {
        Prohibit = 0,
        Permit = 1,
        Unknown = -1,
        // Members the callers use.
        Other = 3,
        NotPermit = Prohibit,
        PermitPrint = Permit
    }
}
