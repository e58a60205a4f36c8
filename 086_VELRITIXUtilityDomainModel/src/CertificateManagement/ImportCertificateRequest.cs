using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the ImportCertificateRQ request params
    /// </summary>
    [DataContract(Name = "importCertificateRequest")]
    public class ImportCertificateRequest : CertificateManagementTask
    {
        /// <summary>
        /// The thumbprint of the certificate to be imported
        /// </summary>
        [DataMember(Name = "certificateId")]
        [Required]
        public string CertificateId { get; set; }

        /// <summary>
        /// The certificate to be imported
        /// </summary>
        [DataMember(Name = "certificate")]
        [Required]
        public CertificateIdentifier Certificate { get; set; }

        /// <summary>
        /// The password (only for protected certificates)
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// True if the assignment should be determined by the available certificate elements
        /// False, if the assignment should be done by the user.
        /// </summary>
        [DataMember(Name = "isAuto")]
        public bool IsAuto { get; set; } = true;
    }
}
