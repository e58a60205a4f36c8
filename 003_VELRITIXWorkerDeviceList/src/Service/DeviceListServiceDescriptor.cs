using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DeviceList
{
    /// <summary>
    /// The device list service and the operations of its worker.
    /// </summary>
    public sealed class DeviceListServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DeviceList;

        public override IEnumerable<OperationType> Operations => new[] { OperationType.DeleteDevices, OperationType.IncludeDevices };

        public override string UriName => "device-list-service";
    }
}
