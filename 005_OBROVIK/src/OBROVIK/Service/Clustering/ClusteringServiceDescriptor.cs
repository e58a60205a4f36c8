using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;

namespace OBROVIK.Service.Clustering;

/// <inheritdoc/>
public class ClusteringServiceDescriptor : ApplicationServiceDescriptor {
    /// <inheritdoc/>
    public override ServiceName	Name => ServiceName.Clustering;

    /// <inheritdoc/>
    public override IEnumerable<OperationType> Operations => new List<OperationType>();

    /// <inheritdoc/>
    public override string UriName => "clustering";
}
