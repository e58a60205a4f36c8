using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data model for the SCEP certificate install request
    /// </summary>
    [DataContract(Name = "installCertificateRequest")]
    public class InstallScepCertificateRequest
    {
        /// <summary>
        /// The thumbprint of the certificate
        /// </summary>
        [DataMember(Name = "certificateId")]
        [Required]
        public string Thumbprint { get; set; }

        /// <summary>
        /// The install settings
        /// </summary>
        [DataMember(Name = "settings")]
        [Required]
        public InstallSettings Settings { get; set; }
    }
}
