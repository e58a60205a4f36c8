using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Carries the password used to open an imported certificate package.
/// </summary>
public class ImportScepCertificateWorkerParams
{
    /// <summary>
    /// Gets imported SCEP certificate password.
    /// </summary>
    [DataMember(Name = "password")]
    public string Password { get; set; }
}
