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
    /// List of supported operations.
    /// </summary>
    public override IEnumerable<OperationType> Operations => new List<OperationType>();

    /// <summary>
    /// Service URI name — used for web routing.
    /// </summary>
    public override string UriName => "scep-service";
}
