using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// VELRITIX SCEP Certificate model.
/// </summary>
[DataContract(Name = "scepCertificate")]
public class SCEPCertificate
{

    /// <summary>
    /// Gets or sets SHA-1 thumbprint of certificate.
    /// </summary>
    [DataMember(Name = "thumbprint")]
    [Required]
    public string Thumbprint { get; set; }

    /// <summary>
    /// Gets or sets serial number of certificate.
    /// </summary>
    [DataMember(Name = "serialNumber")]
    public string SerialNumber { get; set; }

    /// <summary>
    /// Gets or sets subject field of certificate.
    /// </summary>
    [DataMember(Name = "subject")]
    [Required]
    public string Subject { get; set; }

    /// <summary>
    /// Gets or sets date (UTC) when this certificate will be expired.
    /// </summary>
    [DataMember(Name = "expirationDate")]
    public DateTime? ExpirationDate { get; set; }

    /// <summary>
    /// Gets or sets certificate (public key + private key) content in Base64 encoding.
    /// </summary>
    [DataMember(Name = "certificateContent")]
    [Required]
    public string Content { get; set; }

    /// <summary>
    /// Gets or sets password for decryption of certificate private key.
    /// </summary>
    [DataMember(Name = "password")]
    public string Password { get; set; }

    /// <summary>
    /// Gets statuses to be treated as skipping operations on certificate.
    /// </summary>
    public static OperationStatusInfo[] WhenSkipped => new[]
    {
        OperationStatusInfo.CertificateExpired,
        OperationStatusInfo.InvalidPassword
    };

    /// <summary>
    /// Gets statuses to be treated as success operations on certificate.
    /// </summary>
    public static OperationStatusInfo[] WhenSuccess =>
        new[] { OperationStatusInfo.Published};

    /// <summary>
    /// Gets supported extensions of certificate content files.
    /// </summary>
    public static string[] ValidExtensions => new[] { ".pfx" };
}
