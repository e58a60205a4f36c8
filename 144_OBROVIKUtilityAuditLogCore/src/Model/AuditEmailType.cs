namespace OBROVIK.Utility.AuditLogCore.Model
{
    /// <summary>
    /// The kinds of mails the audit log sends.
    /// </summary>
    public enum AuditEmailType
    {
        /// <summary>The audit entries of the previous day.</summary>
        DailyReport
    }
}
