using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DeviceRegistration
{
    /// <summary>
    /// Service descriptor for device registration: the registration and unregistration that its
    /// controller schedules and runs as a device registration worker.
    /// </summary>
    public class DeviceRegistrationServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DeviceRegistration;
        public override IEnumerable<OperationType> Operations => new List<OperationType> { OperationType.DeviceRegistration, OperationType.DeviceUnregistration };

        public override string UriName => "device-registration-service";
    }
}
