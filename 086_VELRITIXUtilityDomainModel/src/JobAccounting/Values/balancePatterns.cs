namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    /// <summary>
    /// There is no zero member, so default(balancePatterns) is undefined.
    /// </summary>
    public enum balancePatterns
    {
        Total = 1,
        Split = 2,
        Unknown = -1
    }
}
