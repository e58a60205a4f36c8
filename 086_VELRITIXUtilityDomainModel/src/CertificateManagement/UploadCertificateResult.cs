using Newtonsoft.Json;
namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

    /// <summary>
    /// Upload certificate result
    /// </summary>
    [DataContract(Name = "uploadCertificateResult")]
    public class UploadCertificateResult
    {
        /// <summary>
        /// Certificate unique identifier
        /// </summary>
        [DataMember(Name = "certificateId")]
        public string CertificateId { get; set; }

        /// <summary>
        /// Certificate file name
        /// </summary>
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Certificate type <see cref="CertificateType"/>
        /// </summary>
        [DataMember(Name = "certificateType")]
        public CertificateType CertificateType { get; set; }

        /// <summary>
        /// Flag that specify operation status
        /// </summary>
        [DataMember(Name = "IsValidCertificate")]
        public bool IsValidCertificate { get; set; }

        /// <summary>
        /// Conver object to string
        /// </summary>
        /// <returns>String represenation</returns>
        public override string ToString()
        {
            // Only the validity flag and identifier are written out, so the file name and
            // certificate type never appear in log text built from this string. A null
            // CertificateId shows as an empty value after the dash rather than throwing.
            return $"IsValidCertificate {this.IsValidCertificate}, CertificateId - {this.CertificateId}";
        }
    }
}
