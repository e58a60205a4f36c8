using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DocumentBox
{
    /// <summary>
    /// Describes the document box service to the service registry.
    /// </summary>
    public class DocumentBoxServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DocumentBox;

        public override IEnumerable<OperationType> Operations => new List<OperationType>();

        /// <summary>
        /// Route segment; equal to DocumentBoxRoutes.Type, which the callers use.
        /// </summary>
        public override string UriName => "documentbox-service";
    }
}
