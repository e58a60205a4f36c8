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
        /// <paramref name="settings"/> is null.
        /// </summary>
        void Send(EmailModel email, SmtpServerSettings settings = null);
    }
}
