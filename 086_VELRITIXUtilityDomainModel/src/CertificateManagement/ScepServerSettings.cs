using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the scep server settings
    /// </summary>
    [DataContract(Name = "scepServerSettings")]
    public class ScepServerSettings
    {
        /// <summary>
        /// The scep server url
        /// </summary>
        [DataMember(Name = "caServerURL")]
        public string CaServerURL { get; set; }

        /// <summary>
        /// The challenge password to use
        /// </summary>
        [DataMember(Name = "caChallengePassword")]
        public string CaChallengePassword { get; set; }

        /// <summary>
        /// True if the ca server certificate should be verified during the scep server connection
        /// False otherwise
        /// </summary>
        [DataMember(Name = "caServerCertVerification")]
        public bool CaServerCertVerification { get; set; }

        /// <summary>
        /// True if the issued device certificate should be verified
        /// False otherwise
        /// </summary>
        [DataMember(Name = "issuedDeviceCertVerification")]
        public bool IssuedDeviceCertVerification { get; set; }

        /// <summary>
        /// The socket message timeout
        /// </summary>
        [DataMember(Name = "timeout")]
        public int Timeout { get; set; }

        /// <summary>
        /// True if auto renewal should be used
        /// False otherwise
        /// </summary>
        [DataMember(Name = "autoRenewal")]
        public bool AutoRenewal { get; set; }

        /// <summary>
        /// The auto renewal period in days
        /// </summary>
        [DataMember(Name = "renewalPeriod")]
        public int RenewalPeriod { get; set; }

        /// <summary>
        /// The proxy user name
        /// </summary>
        [DataMember(Name = "proxyUserName")]
        public string ProxyUserName { get; set; }

        /// <summary>
        /// The proxy password
        /// </summary>
        [DataMember(Name = "proxyPassword")]
        public string ProxyPassword { get; set; }

        /// <summary>
        /// The certificate auto verification
        /// </summary>
        [DataMember(Name = "certificateAutoVerification")]
        public string CertificateAutoVerification { get; set; }

        /// <summary>
        /// The check interval
        /// </summary>
        [DataMember(Name = "checkInterval")]
        public int CheckInterval { get; set; }

        /// <summary>
        /// The revocation check type
        /// </summary>
        [DataMember(Name = "revocationCheckType")]
        public string RevocationCheckType { get; set; }
    }
}
