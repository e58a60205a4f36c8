using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the EditScepSettings request params
    /// </summary>
    [DataContract(Name = "editScepSettingsRequest")]
    public class EditScepSettingsRequest : CertificateManagementTask
    {
        /// <summary>
        /// The installation area of the scep certificate
        /// </summary>
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }

        /// <summary>
        /// The edited scep settings of the scep certificate
        /// </summary>
        [DataMember(Name = "scepServerSettings")]
        public ScepServerSettings ScepServerSettings { get; set; }
    }
}
