using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.SCEP;

/// <summary>
/// Descriptor for the SCEP (Simple Certificate Enrollment Protocol) service.
/// </summary>
public class SCEPServiceDescriptor : ApplicationServiceDescriptor
{
    /// <summary>
    /// Service name identifier.
    /// </summary>
    public override ServiceName Name => ServiceName.SCEPServiceFramework;

    /// <summary>
    /// The operations its controller runs as the SCEP worker (ImportCertificate, which the
    /// certificate management service schedules for a device, stays with that service).
    /// </summary>
    public override IEnumerable<OperationType> Operations => new List<OperationType>
    {
        OperationType.RenewCertificates,
        OperationType.RolloverCertificates,
        OperationType.UnenrollCertificates,
        OperationType.CleanUpCertificates,
        OperationType.CleanUpExpiredCertificates,
        OperationType.UnenrollCertificatesFromSystem,
        OperationType.ImportCertificatePackage,
        OperationType.EnrollCertificate,
        OperationType.UpdateCertificate,
        OperationType.ExecuteScepPollTask,
    };

    /// <summary>
    /// Service URI name — used for web routing.
    /// </summary>
    public override string UriName => "scep-service";
}
