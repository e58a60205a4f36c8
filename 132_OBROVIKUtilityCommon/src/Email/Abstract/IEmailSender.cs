using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Utility.Common.Email.Abstract
{
    /// <summary>
    /// Sends e-mails through the configured SMTP server.
    /// </summary>
    public interface IEmailSender
    {
        /// <summary>
        /// Sends the e-mail with the given SMTP settings, or with the stored ones when
        /// <paramref name="settings"/> is null. A failure of the SMTP server is thrown.
        /// </summary>
        EmailSendResult Send(EmailModel email, SmtpServerSettings settings = null);
    }
}
