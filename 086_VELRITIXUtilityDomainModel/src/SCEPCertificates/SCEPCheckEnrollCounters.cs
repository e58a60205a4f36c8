using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Result of an enrollment check: slots that still need enrolling, plus the count already enrolled.
/// </summary>
public class SCEPCheckEnrollCounters
{
    /// <summary>
    /// Gets or sets slots in which cert was enrolled and needs MachineEnroll operation
    /// </summary>
    public IReadOnlyCollection<CertificateSlot> SlotsToBeEnrolled { get; set; }

    /// <summary>
    /// Gets the count of all enrolled certificates.
    /// </summary>
    public int EnrolledCertificates { get; set; }
}
