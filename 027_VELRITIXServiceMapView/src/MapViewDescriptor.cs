/*
 * Registers the map view as an application service named MapView, with the URI name
 * "map-view-service" and an empty list of operation types.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.MapView;

public class MapViewDescriptor : ApplicationServiceDescriptor
{
    public override ServiceName Name => ServiceName.MapView;

    public override IEnumerable<OperationType> Operations => new List<OperationType>();

    public override string UriName => "map-view-service";
}
