using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using System.ComponentModel.DataAnnotations;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Parameters for enroll certificate worker.
/// </summary>
[DataContract(Name = "enrollCertificateWorkerParams")]
public class EnrollCertificateWorkerParams
{
    /// <summary>
    /// Gets or sets enrollment request.
    /// </summary>    
    [DataMember(Name = "EnrollmentRequest")]
    [Required]
    public CertificateEnrollmentRequest EnrollmentRequest { get; set; }

    /// <summary>
    /// Gets or sets settings for certificate install/update.
    /// If this is not null then the resulting certificate should be installed to devices
    /// as soon as the enrollment is succeed.
    /// </summary>
    [DataMember(Name = "installSettings")]
    public InstallSettings InstallSettings { get; set; }

    /// <summary>
    /// Gets or sets devices to send challenge pass.
    /// </summary>
    [DataMember(Name = "challengePassInfo")]
    public ChallengePassWorkerInfo ChallengePassInfo { get; set; }
}
