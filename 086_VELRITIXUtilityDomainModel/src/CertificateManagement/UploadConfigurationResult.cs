namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

    /// <summary>
    /// Upload configuration result
    /// </summary>
    [DataContract(Name = "uploadConfigurationResult")]
    public class UploadConfigurationResult
    {
        /// <summary>
        /// Configuration unique identifier
        /// </summary>
        [DataMember(Name = "certificateId")]
        public string CertificateId { get; set; }

        /// <summary>
        /// Configuration file name
        /// </summary>
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Configuration password
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Error code
        /// </summary>
        [DataMember(Name = "error")]
        public UploadCertificateErrorType Error { get; set; }
    }
}
