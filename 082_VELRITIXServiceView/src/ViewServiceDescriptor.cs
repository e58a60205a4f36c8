/*
 * Describes the view service to the base descriptor type through a fixed name, the "view-service"
 * URI name and no operations.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.View;

public class ViewServiceDescriptor : ApplicationServiceDescriptor
{
    public override ServiceName Name => ServiceName.View;
    /// <summary>
    /// Each read returns a new empty list, so callers see no operations, and changing one result
    /// leaves later reads unaffected.
    /// </summary>
    public override IEnumerable<OperationType> Operations => new List<OperationType>();
    public override string UriName => "view-service";
}
