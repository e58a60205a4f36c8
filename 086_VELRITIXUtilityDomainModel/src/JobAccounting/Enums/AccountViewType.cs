/*
 * Account view kinds, 1 to 6; no member is 0, so default names none.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    public enum AccountViewType
    {
        Default = 1,
        Static = 2,
        Dynamic = 3,
        // Members the callers use.
        DefaultView = 4,
        Predefined = 5,
        Transactions = 6
    }
}
