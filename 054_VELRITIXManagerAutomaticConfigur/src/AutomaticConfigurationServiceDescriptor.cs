/*
 * Describes the automatic configuration service for the registry: its ServiceName, the URI name
 * "automatic-configuration-service", and no operations, because Operations returns an empty list.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Manager.AutomaticConfiguration
{
    public class AutomaticConfigurationServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.AutomaticConfigurationService;

        public override IEnumerable<OperationType> Operations => new List<OperationType>();

        public override string UriName => "automatic-configuration-service";
    }
}
