using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the RenewDeviceScepCertificate request params
    /// </summary>
    [DataContract(Name = "renewDeviceScepCertificateRequest")]
    public class RenewDeviceScepCertificateRequest : CertificateManagementTask
    {
        /// <summary>
        /// The installation area of the scep certificate
        /// </summary>
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}
