/*
 * Sends an e-mail through an SMTP server with System.Net.Mail, taking the server settings from the
 * argument or from the system configuration. The body text and signature come from GetBody, which
 * builds a MimeKit text part whose text is copied into the message. A stored SMTP password is
 * decrypted with EncryptWithRijndaelAlgorithm before use.
 */
using System.Net;
using System.Net.Mail;
using Microsoft.Extensions.Logging;
using MimeKit;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Email
{
    /// <summary>
    /// Builds the message with MimeKit and sends it through the SMTP server of the given settings,
    /// or of the settings stored in the system configuration under "smtpServerSettings".
    /// </summary>
    public class EmailSender : IEmailSender
    {
        /// <summary>
        /// Key of the SMTP server settings in the system configuration.
        /// </summary>
        public const string SmtpSettingsKey = "smtpServerSettings";

        private readonly ILogger<EmailSender> logger;

        public EmailSender()
        {
            // The logger is resolved at construction, so the IoC container must be set up before
            // an EmailSender is created.
            logger = IoC.Instance().Get<ILogger<EmailSender>>();
        }

        /// <inheritdoc/>
        public EmailSendResult Send(EmailModel email, SmtpServerSettings settings = null)
        {
            if (email == null)
            {
                throw new ArgumentNullException(nameof(email));
            }

            settings ??= IoC.Instance().Get<ISystemConfigurationDataAccess>().GetValue<SmtpServerSettings>(SmtpSettingsKey);
            // Missing settings, or settings without a server address, throw instead of returning a
            // failed result.
            if (settings == null || string.IsNullOrWhiteSpace(settings.Address))
            {
                throw new InvalidOperationException("No SMTP server is configured.");
            }

            var body = GetBody(email, settings);

            using (var message = new MailMessage())
            {
                // MailAddress throws when the sender address is missing or malformed.
                message.From = new MailAddress(settings.SenderAddress);
                // Blank addresses are skipped; a null list counts as empty.
                foreach (var address in email.SendToAddresses ?? Array.Empty<string>())
                {
                    if (!string.IsNullOrWhiteSpace(address))
                    {
                        message.To.Add(address);
                    }
                }

                foreach (var address in email.ReplyToAddresses ?? Array.Empty<string>())
                {
                    if (!string.IsNullOrWhiteSpace(address))
                    {
                        message.ReplyToList.Add(address);
                    }
                }

                message.Subject = email.Subject ?? string.Empty;
                message.Body = body.Text;
                message.IsBodyHtml = email.IsBodyHtml;

                foreach (var attachment in email.Attachments ?? Array.Empty<EmailAttachment>())
                {
                    if (attachment?.Content == null)
                    {
                        continue;
                    }

                    // Seekable attachment streams are rewound so a stream already read is sent in
                    // full.
                    if (attachment.Content.CanSeek)
                    {
                        attachment.Content.Position = 0;
                    }

                    // Disposing the message at the end of the using block also disposes these
                    // attachments and their streams.
                    message.Attachments.Add(new Attachment(attachment.Content, attachment.FileName));
                }

                // Only To recipients count; a mail with only reply-to addresses returns Failed
                // without throwing.
                if (message.To.Count == 0)
                {
                    logger?.LogWarning("EmailSender.Send(): the e-mail '{0}' has no recipient and is not sent.", message.Subject);
                    return new EmailSendResult { Reason = Reason.Failed };
                }

                using (var client = new SmtpClient(settings.Address, settings.Port))
                {
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // Credentials are set only when a user name is configured; otherwise the
                    // client keeps its defaults.
                    if (!string.IsNullOrEmpty(settings.AuthenticationUserName))
                    {
                        client.UseDefaultCredentials = false;
                        // The password is kept encrypted in the settings and decrypted only here.
                        client.Credentials = new NetworkCredential(settings.AuthenticationUserName, DecryptPassword(settings.AuthenticationPassword));
                    }

                    // SMTP errors from Send are not caught and reach the caller.
                    client.Send(message);
                }

                logger?.LogDebug("EmailSender.Send(): e-mail '{0}' sent to {1} recipient(s).", message.Subject, message.To.Count);
            }

            return new EmailSendResult { Reason = Reason.Success };
        }

        /// <summary>
        /// Builds the body of the e-mail (plain text or HTML) and appends the signature of the
        /// SMTP settings when there is one.
        /// </summary>
        protected TextPart GetBody(EmailModel email, SmtpServerSettings smtpServerSettings)
        {
            var text = email.Body ?? string.Empty;
            var signature = smtpServerSettings?.Signature;

            if (email.IsBodyHtml)
            {
                if (!string.IsNullOrEmpty(signature))
                {
                    // Only the signature is HTML encoded, and its line breaks become <br/>, so
                    // "Team\nIT" becomes "Team<br/>IT"; the body itself is used as given.
                    text += "<br/><br/>" + WebUtility.HtmlEncode(signature).Replace("\r\n", "<br/>").Replace("\n", "<br/>");
                }

                return new TextPart(MimeKit.Text.TextFormat.Html) { Text = text };
            }

            if (!string.IsNullOrEmpty(signature))
            {
                // In plain text the signature follows after one blank line.
                text += Environment.NewLine + Environment.NewLine + signature;
            }

            return new TextPart(MimeKit.Text.TextFormat.Plain) { Text = text };
        }

        private static string DecryptPassword(string password)
        {
            // Null and empty both give an empty password, so the credential never gets null.
            if (string.IsNullOrEmpty(password))
            {
                return string.Empty;
            }

            return EncryptWithRijndaelAlgorithm.Instance.Decrypt(password);
        }
    }
}
