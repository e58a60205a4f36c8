/*
 * Holds the same installation area, SCEP server settings and CSR settings as the add-SCEP request,
 * but without any task fields, under its own data contract name.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "addScepSettingsWorkerParams")]
    public class AddScepSettingsWorkerParams
    {
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }

        [DataMember(Name = "scepServerSettings")]
        public ScepServerSettings ScepServerSettings { get; set; }

        [DataMember(Name = "csrSettings")]
        public CsrSettings CsrSettings { get; set; }
    }
}
