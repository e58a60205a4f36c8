using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Package;

/// <summary>
/// Represents import package request.
/// </summary>
[DataContract(Name = "importPackageRequest")]
public class ImportPackageRequest
{
    /// <summary>
    /// Gets or sets the package id of the import certificate payload.
    /// </summary>
    [DataMember(Name = "packageId")]
    [Required]
    public string PackageId { get; set; }

    /// <summary>
    /// Gets or sets password of the import certificate payload.
    /// </summary>
    [DataMember(Name = "password")]
    public string Password { get; set; }
}
