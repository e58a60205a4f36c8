/*
 * Carries the web server's whole HTTPS setup as one serializable data contract, pairing each PFX
 * certificate's bytes with its password; GetSecuritySettingsResponse carries only the mode and TLS
 * version.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The web server's HTTPS settings with the certificates as bytes and the passwords in plain text.
    /// </summary>
    [DataContract(Name = "securityConfiguration")]
    public class SecurityConfiguration
    {
        [DataMember(Name = "https")]
        public HttpsMode Https { get; set; }

        /// <summary>
        /// Serialized as the enum's number, so Unknown (-1) and UseDefaultProtocol (-2) travel as
        /// negative values.
        /// </summary>
        [DataMember(Name = "sslProtocol")]
        public SslProtocol SslProtocol { get; set; }

        [DataMember(Name = "pfxCertificate")]
        public byte[] PfxCertificate { get; set; }

        [DataMember(Name = "certificatePassword")]
        public string CertificatePassword { get; set; }

        /// <summary>
        /// A second certificate and password pair, kept apart from PfxCertificate and its password.
        /// </summary>
        [DataMember(Name = "localPfxCertificate")]
        public byte[] LocalPfxCertificate { get; set; }

        [DataMember(Name = "localCertificatePassword")]
        public string LocalCertificatePassword { get; set; }
    }
}
