namespace OBROVIK.Utility.AuditLogCore.Model
{
    /// <summary>
    /// Outcome of an audited event; names of the same outcome share one value.
    /// </summary>
    public enum AuditOutcome
    {
        Success = 0,
        SUCCESS = 0,

        Failure = 1,
        FAILURE = 1,
        Failed = 1,
        Fail = 1
    }
}
