using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the GetScepSettings request params
    /// </summary>
    [DataContract(Name = "getScepSettingsRequest")]
    public class GetScepSettingsRequest : CertificateManagementTask
    {
        /// <summary>
        /// The installation area of the scep certificate
        /// </summary>
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}
