/*
 * Turns an audit report stream into a plain-text mail. The stream is read from its start into one
 * string, a localized subject is looked up, and the result goes to the application mail sender
 * addressed to the given recipients. Nothing is read or sent when the recipient list is null or
 * empty.
 */
using System.Globalization;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Utility.AuditLogCore
{
    /// <summary>
    /// Mails audit log reports (CSV text) as the mail body through the application mail sender.
    /// </summary>
    public class AuditEmailSender : IAuditEmailSender
    {
        private readonly IEmailSender emailSender;
        private readonly IResourceManager resourceManager;
        private readonly ILogger<AuditEmailSender> logger;

        /// <summary>
        /// Creates a sender mailing through <paramref name="emailSender"/>.
        /// </summary>
        public AuditEmailSender(IEmailSender emailSender, IResourceManager resourceManager, ILogger<AuditEmailSender> logger)
        {
            this.emailSender = emailSender;
            this.resourceManager = resourceManager;
            this.logger = logger;
        }

        /// <inheritdoc />
        public void Send(Stream report, AuditEmailType emailType, string[] recipients)
        {
            // An absent or empty recipient list is not an error. It is logged at debug level, and
            // the report is left unread.
            if (recipients == null || recipients.Length == 0)
            {
                logger.LogDebug("Send(): no recipients for the audit {0} mail.", emailType);
                return;
            }

            // Rewinds a seekable stream so that a report just written is read from its first byte.
            // A non-seekable stream is read from wherever it stands.
            if (report.CanSeek)
                report.Position = 0;
            string body;
            // leaveOpen keeps the caller's stream usable after reading, so disposing it stays with
            // the caller.
            using (var reader = new StreamReader(report, leaveOpen: true))
            {
                body = reader.ReadToEnd();
            }

            // The subject is looked up in the current thread's culture. The body goes out as plain
            // text, not HTML.
            emailSender.Send(new EmailModel
            {
                SendToAddresses = recipients,
                Subject = resourceManager.GetString(StringKey.Title_AuditLogDateExport, CultureInfo.CurrentCulture),
                Body = body,
                IsBodyHtml = false
            }, null);
        }
    }
}
