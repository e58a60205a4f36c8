/*
 * Serializable result of validating a firmware package: validity, release type, package ID,
 * conflicting devices and firmware details.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade;

[DataContract(Name = "packageValidationResult")]
public class PackageValidationResult
{
    /// <summary>
    /// Serialized as "isValid" even though the property is named IsPackageValid.
    /// </summary>
    [DataMember(Name = "isValid")]
    public bool IsPackageValid { get; set; }

    /// <summary>
    /// Identifies whether the package is a minor/major release.
    /// </summary>
    [DataMember(Name = "packageReleaseType")]
    public FirmwareVersionReleaseType PackageReleaseType { get; set; }

    [DataMember(Name = "packageId")]
    public string? PackageId { get; set; }

    /// <summary>
    /// Null when no conflicts were recorded.
    /// </summary>
    [DataMember(Name = "conflictDevices")]
    public List<FirmwareUpgradeDeviceInfoWithStatus>? ConflictDevices { get; set; }

    [DataMember(Name = "firmwareDetails")]
    public List<FirmwareDetails>? FirmwareDetails { get; set; }
}
