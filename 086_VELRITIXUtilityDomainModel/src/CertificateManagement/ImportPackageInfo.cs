using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the import package info
    /// </summary>
    [DataContract(Name = "importPackageConfiguration")]
    public class ImportPackageInfo
    {
        /// <summary>
        /// The package identifier
        /// </summary>
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        /// <summary>
        /// The password of the package
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }
    }
}
