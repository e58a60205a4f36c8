/*
 * Identifies a certificate by a required type and a number kept as text, validated as a whole by a
 * class-level attribute; GetCertificateNumber reads that text as an enum value.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.CertificateManagement.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "certificateIdentifier")]
    [CertificateIdentifierValidation]
    public class CertificateIdentifier
    {
        [DataMember(Name = "certificateType")]
        [Required]
        public CertificateType CertificateType { get; set; }

        [DataMember(Name = "certificateNumber")]
        public string CertificateNumber { get; set; }

        /// <summary>
        /// A non-enum struct T compiles here but makes Enum.TryParse throw at run time.
        /// </summary>
        public T GetCertificateNumber<T>()
            where T : struct
        {
            T result;
            // TryParse matches a member name case-sensitively or any numeric string, so "7"
            // succeeds even with no member of value 7; null, empty or unmatched text throws
            // InvalidCastException.
            if (!System.Enum.TryParse(CertificateNumber, out result))
                throw new InvalidCastException(string.Format("Invalid CertificateNumber cast. Certificate type - {0}, certificate number - {1}",
                                               CertificateType,
                                               CertificateNumber));
            return result;
        }
    }
}
