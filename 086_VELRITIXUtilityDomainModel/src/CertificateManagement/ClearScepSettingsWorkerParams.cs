/*
 * Holds the installation area for clearing SCEP settings, without any task fields.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "clearScepSettingsWorkerParams")]
    public class ClearScepSettingsWorkerParams
    {
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}
