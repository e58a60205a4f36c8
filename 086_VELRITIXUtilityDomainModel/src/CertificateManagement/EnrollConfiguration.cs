using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.SCEPCertificates;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the enrollConfiguration parameters
    /// </summary>
    [DataContract(Name = "enrollConfiguration")]
    public class EnrollConfiguration
    {
        /// <summary>
        /// The enrollment request information
        /// </summary>
        [DataMember(Name = "enrollmentRequest")]
        [Required]
        public CertificateEnrollmentRequest EnrollmentRequest { get; set; }

        /// <summary>
        /// The install settings information
        /// </summary>
        [Required]
        [DataMember(Name = "installSettings")]
        public InstallSettings InstallSettings { get; set; }

        /// <summary>
        /// The import package information
        /// </summary>
        [DataMember(Name = "importPackageConfiguration")]
        public ImportPackageInfo ImportPackageInfo { get; set; }

        /// <summary>
        /// The challenge pass information
        /// </summary>
        [DataMember(Name = "challengePassInfo")]
        public ChallengePassInfo ChallengePassInfo { get; set; }

        /// <summary>
        /// Add scep settings information
        /// </summary>
        [DataMember(Name = "addScepSettingsRequest")]
        public AddScepSettingsRequest AddScepSettingsRequest { get; set; }
    }
}
