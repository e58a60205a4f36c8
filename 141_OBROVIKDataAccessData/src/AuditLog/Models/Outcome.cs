namespace OBROVIK.DataAccess.Data.AuditLog.Models
{
    /// <summary>
    /// Outcome of an audit log entry; stored by number. The name is the translation key of the
    /// outcome.
    /// </summary>
    public enum Outcome
    {
        SUCCESS,
        FAILURE,

        // The names the first-commit tests use, for the same stored numbers.
        Success = SUCCESS,
        Failure = FAILURE
    }
}
