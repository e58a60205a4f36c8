namespace OBROVIK.DataAccess.Data.AuditLog.Models
{
    /// <summary>
    /// Event of an audit log entry; stored by number. The name is the translation key of the
    /// event.
    /// </summary>
    public enum EventType
    {
        LOGIN_REQUEST,
        LOGIN_ATTEMPT
    }
}
