/*
 * Holds the saved HTTPS settings as one data contract: the HTTPS mode, the SSL protocol and two
 * PFX certificates, each kept as Base64 text beside its own password.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The HTTPS settings as stored: certificates in Base64, passwords as the service stores them.
    /// </summary>
    [DataContract(Name = "securityConfigurationSaved")]
    public class SecurityConfigurationSaved
    {
        [DataMember(Name = "https")]
        public HttpsMode Https { get; set; }

        [DataMember(Name = "sslProtocol")]
        public SslProtocol SslProtocol { get; set; }

        /// <summary>
        /// Base64 turns every 3 bytes into 4 characters, so a 3000-byte PFX is stored as a
        /// 4000-character string and must be decoded before it is loaded.
        /// </summary>
        [DataMember(Name = "pfxCertificateBase64")]
        public string PfxCertificateBase64 { get; set; }

        [DataMember(Name = "certificatePassword")]
        public string CertificatePassword { get; set; }

        [DataMember(Name = "localPfxCertificateBase64")]
        public string LocalPfxCertificateBase64 { get; set; }

        [DataMember(Name = "localCertificatePassword")]
        public string LocalCertificatePassword { get; set; }
    }
}
