using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Service.Users
{
    /// <summary>
    /// Service registry for the Users Service.
    /// </summary>
    public class UsersServiceDescriptor : ApplicationServiceDescriptor
    {
        /// <summary>
        /// The Uri of the service.
        /// </summary>
        public override string UriName { get { return "users-service"; } }

        /// <summary>
        /// The service name used in logging.
        /// </summary>
        public override ServiceName Name { get { return ServiceName.Users; } }

        /// <summary>
        /// The service handles no operations of its own.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>();
    }
}
