namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Represents SCEP certificates to be exported.
/// </summary>
public class SCEPCertificatesExport
{
    /// <summary>
    /// Gets sor sets content of certificate.
    /// </summary>
    public string Content { get; set; }

    /// <summary>
    /// Gets or sets password to be applied to certificate file.
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// Gets or sets certificate thumbprint.
    /// </summary>   
    public string Thumbprint { get; set; }

    /// <summary>
    /// Gets or sets certificate subject.
    /// </summary>   
    public string Subject { get; set; }
}
