/*
 * Describes the device service to a service registry by overriding three descriptor properties:
 * its service name, the operations it supports and its URI name. Each getter builds or returns its
 * value on every read, and the class stores no state.
 */
#region using

using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.Collection;
using OBROVIK.Utility.DomainModel.CommunicationAddress;
using OBROVIK.Utility.DomainModel.Person;
using OBROVIK.Utility.DomainModel.Service;

using VELRITIX.Service.Device.Filters;

using OBROVIK.Utility.DomainModel.ServiceRegistry;

#endregion

namespace VELRITIX.Service.Device
{
    public class DeviceServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get
            {
                return ServiceName.DeviceService;
            }
        }

        public override IEnumerable<OperationType> Operations
        {
            get
            {
                // A new set is built on each read, so a caller that changes it does not affect
                // later reads. The set holds eight distinct operations.
                return new HashSet<OperationType>
                           {
                               OperationType.List,
                               OperationType.Insert,
                               OperationType.Delete,
                               OperationType.Update,
                               OperationType.TriggerEvents,
                               OperationType.Statistics,
                               OperationType.AddMapping,
                               OperationType.RemoveMapping
                           };
            }
        }

        public override string UriName
        {
            get
            {
                // This is a fixed literal, not derived from Name, so renaming the ServiceName
                // value leaves it unchanged.
                return "device-service";
            }
        }
    }
}
