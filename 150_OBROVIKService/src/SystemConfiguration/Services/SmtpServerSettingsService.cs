using System;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// <see cref="ISmtpServerSettingsService"/> keeping the settings where the e-mail sender reads
    /// them (system configuration key <see cref="EmailSender.SmtpSettingsKey"/>, the password
    /// encrypted) and testing them through the e-mail sender.
    /// </summary>
    public class SmtpServerSettingsService : ISmtpServerSettingsService
    {
        private readonly Lazy<ISystemConfigurationDataAccess> _dataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();
        private readonly Lazy<IUsersDataAccess> _usersDataAccess = IoC.Instance().GetLazy<IUsersDataAccess>();
        private readonly Lazy<IEmailSender> _emailSender = IoC.Instance().GetLazy<IEmailSender>();

        public SmtpServerSettings GetConfiguration(bool withPassword)
        {
            var settings = _dataAccess.Value.GetValue<SmtpServerSettings>(EmailSender.SmtpSettingsKey) ?? SmtpServerSettings.GetDefaulSettings();
            settings.AuthenticationPassword = withPassword && !string.IsNullOrEmpty(settings.AuthenticationPassword)
                ? EncryptWithRijndaelAlgorithm.Instance.Decrypt(settings.AuthenticationPassword)
                : null;
            return settings;
        }

        public void SetConfiguration(SmtpServerSettings settings)
        {
            _dataAccess.Value.SetValue(EmailSender.SmtpSettingsKey, Encrypted(settings ?? throw new ArgumentNullException(nameof(settings))));
        }

        public ConnectionTestResult TestConnection(SmtpServerSettings settings, string sendTo, string userLogin)
        {
            try
            {
                var sent = _emailSender.Value.Send(new EmailModel
                {
                    SendToAddresses = new[] { sendTo },
                    Subject = "SMTP server test",
                    Body = $"Test e-mail of the SMTP server settings, sent for {userLogin}."
                }, Encrypted(settings));

                return sent.Reason == Reason.Success
                    ? new ConnectionTestResult { Status = Status.OK }
                    : new ConnectionTestResult { Status = Status.Failed, Description = "No recipient" };
            }
            catch (Exception ex)
            {
                return new ConnectionTestResult { Status = Status.Failed, Description = ex.GetBaseException().Message };
            }
        }

        public string GetUserEmail(string userLogin)
        {
            return string.IsNullOrEmpty(userLogin) ? null : _usersDataAccess.Value.Get(userLogin)?.EmailAddress;
        }

        private static SmtpServerSettings Encrypted(SmtpServerSettings settings)
        {
            return new SmtpServerSettings
            {
                Address = settings.Address,
                Port = settings.Port,
                SenderAddress = settings.SenderAddress,
                AuthenticationUserName = settings.AuthenticationUserName,
                AuthenticationPassword = string.IsNullOrEmpty(settings.AuthenticationPassword) ? settings.AuthenticationPassword : EncryptWithRijndaelAlgorithm.Instance.Encrypt(settings.AuthenticationPassword),
                Signature = settings.Signature
            };
        }
    }
}
