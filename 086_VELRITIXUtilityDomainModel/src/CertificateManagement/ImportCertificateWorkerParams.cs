using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the ImportCertificateWorker request params
    /// </summary>
    [DataContract(Name = "importCertificateWorkerParams")]
    public class ImportCertificateWorkerParams
    {
        /// <summary>
        /// The import information
        /// </summary>
        [DataMember(Name = "importInformation")]
        public ImportCertificateRequest ImportInformation { get; set; }

        /// <summary>
        /// The certificates info
        /// </summary>
        [DataMember(Name = "certificatesInformation")]
        public ImportConfiguration CertificatesInformation { get; set; }
    }
}
