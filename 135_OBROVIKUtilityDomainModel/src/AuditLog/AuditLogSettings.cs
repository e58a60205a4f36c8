namespace OBROVIK.Utility.DomainModel.AuditLog
{
    /// <summary>
    /// AuditLogSettings.
    /// </summary>
    public class AuditLogSettings
    {
    }
}
