/*
 * Names a target certificate by a required id and type, with a password that is not marked
 * Required, and applies a class-level validation attribute to the whole element.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.CertificateManagement.Validation;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "certificateTargetElement")]
    [CertificateTargetValidation]
    public class CertificateTargetElement
    {
        [DataMember(Name = "certificateId")]
        [Required]
        public string CertificateId { get; set; }

        [DataMember(Name = "certificatetype")]
        [Required]
        public CertificateType CertificateType { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Not serialized, so it must be assigned in code.
        /// </summary>
        [IgnoreDataMember]
        public string FileName { get; set; }
    }
}
