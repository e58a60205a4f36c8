/*
 * A certificate task asking to clear SCEP settings, adding only an installation area string.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "clearScepSettingsRequest")]
    public class ClearScepSettingsRequest : CertificateManagementTask
    {
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}
