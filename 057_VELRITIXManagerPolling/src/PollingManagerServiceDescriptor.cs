/*
 * Describes the polling manager service by its service name and URI name, and declares no
 * operation types.
 */
namespace VELRITIX.Manager.Polling
{
    using System.Collections.Generic;
    using OBROVIK.Utility.DomainModel.ServiceRegistry;
    using OBROVIK.Utility.DomainModel.Service;

    public class PollingManagerServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.PollingManager;
        /// <summary>
        /// Each read builds a new empty list, so callers can change it without affecting later
        /// reads.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>();
        public override string UriName => "polling-manager";
    }
}
