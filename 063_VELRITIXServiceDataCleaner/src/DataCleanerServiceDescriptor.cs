using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.DataCleaner
{
    /// <summary>
    /// Provides instrumentation to manage DataCleaner service and for
    /// communication between other services and the DataCleaner service.
    /// </summary>
    public sealed class DataCleanerServiceDescriptor : ApplicationServiceDescriptor
    {
        /// <summary>
        /// Provides the name of the DataCleaner service.
        /// </summary>
        public override ServiceName Name => ServiceName.ServiceDataCleaner;

        /// <summary>
        /// Provides the names of the DataCleaner service operations.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>();

        /// <summary>
        /// Route segment under which this service's endpoints are exposed. The operations list is
        /// always empty, so no operation types are advertised here.
        /// </summary>
        public override string UriName => "data-cleaner";
    }
}
