/*
 * Carries just the installation area for the revocation check, without the task fields of the
 * request.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "checkRevocationStatusWorkerParams")]
    public class CheckRevocationStatusWorkerParams
    {
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}
