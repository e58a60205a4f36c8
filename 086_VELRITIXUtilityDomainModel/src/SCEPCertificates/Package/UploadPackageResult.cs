using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Package;

/// <summary>
/// Result of package upload.
/// </summary>
[DataContract(Name = "uploadPackageResult")]
public class UploadPackageResult
{
    /// <summary>
    /// Gets package ID.
    /// </summary>
    [DataMember(Name = "packageId")]
    public string PackageId { get; set; }

    /// <summary>
    /// Gets name of uploaded package file.
    /// </summary>
    [DataMember(Name = "fileName")]
    public string FileName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this package is valid.
    /// </summary>   
    [DataMember(Name = "IsValidFile")]
    public bool IsValidFile { get; set; }

    /// <summary>
    /// Used for logging, e.g. "Filename - certs.zip, Package Id- 42".
    /// </summary>
    public override string ToString()
    {
        // Null FileName or PackageId formats as an empty string, not an error.
        return string.Format("Filename - {0}, Package Id- {1}", FileName, PackageId);
    }
}
