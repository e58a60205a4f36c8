using System;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the ImportOperationResult model
    /// </summary>
    [DataContract(Name = "importOperationResult")]
    public class ImportOperationResult
    {
        /// <summary>
        /// The file name of the certificate
        /// </summary>
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// The type of the certificate
        /// </summary>
        [DataMember(Name = "type")]
        public CertificateType Type { get; set; }

        /// <summary>
        /// The operation status of the certificate
        /// </summary>
        [DataMember(Name = "status")]
        public OperationStatus Status { get; set; }

        /// <summary>
        /// The operation status info
        /// </summary>
        [DataMember(Name = "statusInfo")]
        public OperationStatusInfo StatusInfo { get; set; }

        /// <summary>
        /// The area where the certificate has been installed
        /// </summary>
        [DataMember(Name = "areaResult")]
        public DeviceCertificateInstallationAreaType? AreaResult { get; set; }

        /// <summary>
        /// This public field has no DataMember attribute, so under this DataContract it is neither
        /// written nor read during serialization; it keeps its value only within the current
        /// process. To send it in results, add a DataMember with a name that does not clash with
        /// the existing field names such as "areaResult" and "statusInfo".
        /// </summary>
        public string targetInstallationNumber;
    }
}
