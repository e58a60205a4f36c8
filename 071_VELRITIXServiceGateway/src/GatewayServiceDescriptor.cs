using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.Gateway
{
    /// <summary>
    /// The descriptor definition that will be inkoved by reflection to learn metadata about the service
    /// </summary>
    public class GatewayServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get { return ServiceName.GatewayService; }
        }

        /// <summary>
        /// An empty list means the service declares no operations.
        /// </summary>
        public override IEnumerable<OperationType> Operations
        {
            get { return new List<OperationType> { }; }
        }

        public override string UriName
        {
            get
            {
                // This is the URI segment the service is registered under.
                return "obrovik-gateway-service";
            }
        }

    }
}
