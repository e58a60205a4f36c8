namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    /// <summary>
    /// Unknown is -1 and OFF is 0, which is the default.
    /// </summary>
    public enum balanceLimits
    {
        Unknown = -1,
        OFF = 0,
        CounterLimit = 1,
        RejectUsage = 2
    }
}
