namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Represents SCEP Unenroll counters for enrolled devices.
/// </summary>
public class SCEPUnenrollCounters
{
    /// <summary>
    /// Gets number of successfully unenrolled devices.
    /// </summary>
    public int EnrolledDevices { get; set; }

    /// <summary>
    /// Gets or sets number of successfully deleted certificates.
    /// </summary>
    public int DeletedCertificates { get; set; }
}
