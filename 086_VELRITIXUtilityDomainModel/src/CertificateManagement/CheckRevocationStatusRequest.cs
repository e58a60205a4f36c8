/*
 * A certificate task asking for a revocation status check, adding only the installation area, kept
 * as a string.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "checkRevocationStatusRequest")]
    public class CheckRevocationStatusRequest : CertificateManagementTask
    {
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}
