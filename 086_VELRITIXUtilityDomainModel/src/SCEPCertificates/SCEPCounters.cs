namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Represents SCEP Certificate counters for Active, Inactive, Expired, and Total certificates.
/// </summary>
public class SCEPCounters
{
    /// <summary>
    /// Gets or sets number of active certificates.
    /// </summary>
    public int Active { get; set; }
    /// <summary>
    /// Gets or sets number of inactive certificates.
    /// </summary>
    public int Inactive { get; set; }
    /// <summary>
    /// Gets or sets number of expired certificates.
    /// </summary>
    public int Expired { get; set; }
    /// <summary>
    /// Gets or sets total number of certificates.
    /// </summary>
    public int Total { get; set; }
}
