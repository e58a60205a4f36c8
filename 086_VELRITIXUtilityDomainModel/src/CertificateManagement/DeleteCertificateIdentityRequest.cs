using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data model for the DeleteCertificateRequest request
    /// </summary>
    [DataContract(Name = "deleteCertificateRequest")]
    public class DeleteCertificateIdentityRequest : CertificateManagementTask
    {
        /// <summary>
        /// The collection of the certificates which needs to be deleted.
        /// </summary>
        [DataMember(Name = "certificates")]
        [Required]
        public HashSet<CertificateIdentifier> Certificates { get; set; }
    }
}
