using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Request body for exporting certificates; the password is applied to the exported files.
/// </summary>
[DataContract(Name = "exportSCEPCertificateRequest")]
public class ExportSCEPCertificatesRequest
{
    /// <summary>
    /// Gets or sets password to be applied to exporting certificates.
    /// </summary>
    [DataMember(Name = "password")]
    public string password { get; set; }
}
