/*
 * Describes the notifications service to the service registry: it reports the NotificationsService
 * name, the route segment "notifications-service" and no operations.
 */
using VELRITIX.Service.Notifications.Services.Abstract;
using OBROVIK.Service.Notifications.Services.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;

namespace VELRITIX.Service.Notifications
{
    public class NotificationsServiceDescriptor : ApplicationServiceDescriptor
    {
		public override ServiceName Name => ServiceName.NotificationsService;
		/// <summary>
		/// A new empty list is returned on each read.
		/// </summary>
		public override IEnumerable<OperationType> Operations => new List<OperationType>();

        public override string UriName => "notifications-service";
    }
}
