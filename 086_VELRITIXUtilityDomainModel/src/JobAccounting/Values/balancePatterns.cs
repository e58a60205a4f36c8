/*
 * Balance patterns with Total 1, Split 2 and Unknown -1; no member is 0, so a default value
 * matches no name.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum balancePatterns
    {
        Total = 1,
        Split = 2,
        Unknown = -1,
        // Members the callers use.
        BalancePattern_Static = 3,
        Detail = 4,
        Group = 5,
        MinusEqualPlus = 6,
        MultiaFunctionPeripheral = 7,
        None = 8,
        NonMultiaFunctionPeripheral = 9,
        Other = 10,
        Yes = 11
    }
}
