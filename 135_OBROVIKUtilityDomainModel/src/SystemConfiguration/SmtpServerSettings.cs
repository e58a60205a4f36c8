using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The SMTP server the application sends e-mail through.
    /// </summary>
    [DataContract(Name = "smtpServerSettings")]
    public class SmtpServerSettings
    {
        /// <summary>
        /// The standard SMTP port.
        /// </summary>
        public const int DefaultPort = 25;

        [DataMember(Name = "address")]
        public string Address { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "senderAddress")]
        public string SenderAddress { get; set; }

        [DataMember(Name = "authenticationUserName")]
        public string AuthenticationUserName { get; set; }

        [DataMember(Name = "authenticationPassword")]
        public string AuthenticationPassword { get; set; }

        [DataMember(Name = "signature")]
        public string Signature { get; set; }

        /// <summary>
        /// Settings used while none are stored: no server, the standard port, no sender and no
        /// credentials.
        /// </summary>
        public static SmtpServerSettings GetDefaulSettings()
        {
            return new SmtpServerSettings
            {
                Address = string.Empty,
                Port = DefaultPort,
                SenderAddress = string.Empty,
                AuthenticationUserName = string.Empty,
                AuthenticationPassword = string.Empty,
                Signature = string.Empty,
            };
        }
    }
}
