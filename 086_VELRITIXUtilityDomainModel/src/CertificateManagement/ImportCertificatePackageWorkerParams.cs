using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the ImportCertificatePackageWorkerParams
    /// </summary>
    public class ImportCertificatePackageWorkerParams
    {
        /// <summary>
        /// The package identifier
        /// </summary>
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        /// <summary>
        /// The import password
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// The ImportInstallSettings
        /// </summary>
        [DataMember(Name = "InstallSettings")]
        public InstallSettings InstallSettings { get; set; }
    }
}
