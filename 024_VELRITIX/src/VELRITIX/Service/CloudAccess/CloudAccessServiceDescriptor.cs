using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.CloudAccess
{
    /// <summary>
    /// Describes the cloud access service to the service registry.
    /// </summary>
    public class CloudAccessServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.CloudAccess;

        public override IEnumerable<OperationType> Operations => new List<OperationType> { OperationType.GetCloudAccess, OperationType.AddCloudAccess };

        /// <summary>
        /// Route segment; equal to CloudAccessRoutes.Type, which the callers use.
        /// </summary>
        public override string UriName => "cloud-access-service";
    }
}
