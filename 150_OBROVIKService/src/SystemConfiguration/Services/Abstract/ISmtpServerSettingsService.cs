using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
    /// <summary>
    /// The SMTP server the program sends e-mail through. Passwords are given and returned in
    /// plain text; they are stored encrypted.
    /// </summary>
    public interface ISmtpServerSettingsService
    {
        /// <summary>
        /// The stored settings (the defaults while none are stored), with the password only when
        /// <paramref name="withPassword"/> is true.
        /// </summary>
        SmtpServerSettings GetConfiguration(bool withPassword);

        void SetConfiguration(SmtpServerSettings settings);

        /// <summary>
        /// Sends a test e-mail to <paramref name="sendTo"/> through the given settings; the result
        /// tells whether the server took it, else why not.
        /// </summary>
        ConnectionTestResult TestConnection(SmtpServerSettings settings, string sendTo, string userLogin);

        /// <summary>
        /// The e-mail address of the stored user of the login, or null.
        /// </summary>
        string GetUserEmail(string userLogin);
    }
}
