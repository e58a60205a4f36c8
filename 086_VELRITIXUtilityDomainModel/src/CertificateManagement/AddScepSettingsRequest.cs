/*
 * Carries a request to add SCEP settings: the inherited certificate task fields plus an
 * installation area, SCEP server settings and CSR settings, each under a camel-case data contract
 * name.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "addScepSettingsRequest")]
    public class AddScepSettingsRequest : CertificateManagementTask
    {
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }

        [DataMember(Name = "scepServerSettings")]
        public ScepServerSettings ScepServerSettings { get; set; }

        [DataMember(Name = "csrSettings")]
        public CsrSettings CsrSettings { get; set; }
    }
}
