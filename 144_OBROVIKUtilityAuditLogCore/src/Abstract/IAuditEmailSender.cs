using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Abstract
{
    /// <summary>
    /// Mails audit log reports.
    /// </summary>
    public interface IAuditEmailSender
    {
        /// <summary>Mails the report in <paramref name="report"/> to <paramref name="recipients"/>.</summary>
        void Send(Stream report, AuditEmailType emailType, string[] recipients);
    }
}
