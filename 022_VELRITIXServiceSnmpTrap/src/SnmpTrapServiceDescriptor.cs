/*
 * Describes the service for routing and the registry: its name and URI match what the activator
 * registers, and it advertises no operations.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.SnmpTrap
{
    public class SnmpTrapServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.SystemMonitorServiceName;

        public override IEnumerable<OperationType> Operations
        {
            get
            {
                // A new empty list is returned on every read.
                return new List<OperationType>();
            }
        }

        public override string UriName => "snmp-trap-service";
    }
}
