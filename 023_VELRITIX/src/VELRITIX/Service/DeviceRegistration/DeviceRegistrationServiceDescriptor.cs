using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DeviceRegistration
{
    /// <summary>
    /// Service descriptor for device registration; it declares no operations, so the operation list
    /// is always empty.
    /// </summary>
    public class DeviceRegistrationServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DeviceRegistration;
        public override IEnumerable<OperationType> Operations => new List<OperationType>();

        public override string UriName => "device-registration-service";
    }
}
