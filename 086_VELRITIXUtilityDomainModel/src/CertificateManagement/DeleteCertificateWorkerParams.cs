using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the DeleteCertificateWorker request params
    /// </summary>
    [DataContract(Name = "deleteCertificateWorkerParams")]
    public class DeleteCertificateWorkerParams
    {
        /// <summary>
        /// The file delete information
        /// </summary>
        [DataMember(Name = "file")]
        public DeleteCertificateFile File { get; set; }

        /// <summary>
        /// The subject certificate delete information
        /// </summary>
        [DataMember(Name = "certificateSubject")]
        public CertificateSubject CertificateSubject { get; set; }

        /// <summary>
        /// The bulk certificate delete information
        /// </summary>
        [DataMember(Name = "certificates")]
        public HashSet<CertificateIdentifier> Certificates { get; set; }
    }
}
