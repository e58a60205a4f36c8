using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the DeleteCertificateFile request params
    /// </summary>
    [DataContract(Name = "deleteCertificateFile")]
    public class DeleteCertificateFile
    {
        /// <summary>
        /// The thumbprint of the certificate to be deleted
        /// </summary>
        [DataMember(Name = "certificateId")]
        [Required]
        public string CertificateId { get; set; }

        /// <summary>
        /// The type of the certificate to be deleted
        /// </summary>
        [DataMember(Name = "type")]
        [Required]
        public CertificateType Type { get; set; }

        /// <summary>
        /// The deletion password (only applicable for protected certificates)
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// The consumer defined filename of the certificate
        /// </summary>
        [IgnoreDataMember]
        public string FileName { get; set; }
    }
}
