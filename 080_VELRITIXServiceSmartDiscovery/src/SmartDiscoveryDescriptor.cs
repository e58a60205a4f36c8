/*
 * Describes the smart discovery application service: its service name, an empty set of operation
 * types, and its URI segment.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.SmartDiscovery
{
    public class SmartDiscoveryDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.SmartDiscovery;
        /// <summary>
        /// Each read builds a new empty list, so the service exposes no operations.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>();
        public override string UriName => "smart-discovery";
    }
}
