using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    /// <summary>
    /// Describes an application service for the service registry: its name, the operations it
    /// handles and the name it is reached under in routes.
    /// </summary>
    public abstract class ApplicationServiceDescriptor
    {
        /// <summary>
        /// The service name.
        /// </summary>
        public abstract ServiceName Name { get; }

        /// <summary>
        /// The operations the service handles.
        /// </summary>
        public abstract IEnumerable<OperationType> Operations { get; }

        /// <summary>
        /// The name of the service in routes.
        /// </summary>
        public abstract string UriName { get; }
    }
}
