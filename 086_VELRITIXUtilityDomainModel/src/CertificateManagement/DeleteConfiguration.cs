using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the configuration which needs to be deleted
    /// </summary>
    [DataContract(Name = "deleteConfiguration")]
    public class DeleteConfiguration
    {
        /// <summary>
        /// The file of the certificate which needs to be deleted
        /// </summary>
        [DataMember(Name = "file")]
        public DeleteCertificateFile File { get; set; }

        /// <summary>
        /// The certificate subject of the certificate which needs to be deleted
        /// </summary>
        [DataMember(Name = "certificateSubject")]
        public CertificateSubject CertificateSubject { get; set; }
    }
}
