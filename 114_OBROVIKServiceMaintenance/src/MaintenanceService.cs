/*
 * Builds a maintenance event for one level and posts it to the "events/report" route of the event
 * service, whose endpoint is looked up through the registry client on every call. The level is
 * wrapped in a MaintenanceEventModel, serialized to JSON and placed in the args of an
 * ApplicationEvent. The outer event and the inner model both carry the MaintenanceStart type.
 */
using System;
using OBROVIK.Service.Maintenance.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.DomainModel.Service;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace OBROVIK.Service.Maintenance
{
    /// <summary>
    /// Maintenance service class
    /// </summary>
    public class MaintenanceService : IMaintenanceService
    {
        private IRegistryClient serviceRegistry;
        private ILogger<IMaintenanceService> logger;

        /// <summary>
        /// Initializes a new instance of <see cref="MaintenanceService"/> class
        /// </summary>
        /// <param name="logger">Logger</param>
        public MaintenanceService(ILogger<IMaintenanceService> logger, IRegistryClient serviceRegistry)
        {
            this.logger = logger;
            this.serviceRegistry = serviceRegistry;
        }

        /// <summary>
        /// To create and send a maintenance event of the specified level to the event service.
        /// </summary>
        public void SendMaintenanceEvent(MaintenanceLevel level)
        {
            // Result blocks the calling thread until the registry lookup completes. A faulted
            // lookup surfaces here as an AggregateException.
            string eventUrl = RuleRoutes.TaskRouteHelper(this.serviceRegistry.GetService(ServiceName.EventService).Result.ServiceEndpoint.ToString(), "events/report");
            MaintenanceEventModel maintenanceEvent = new MaintenanceEventModel()
            {
                EventType = ApplicationEventType.MaintenanceStart,
                Level = level
            };
            // The level reaches the event service only inside the JSON string in EventArgs.Value.
            // The outer event carries just its type.
            ApplicationEvent appEvent = new ApplicationEvent()
            {
                EventType = ApplicationEventType.MaintenanceStart,
                EventArgs = new ApplicationEventArgs()
                {
                    Value = JsonConvert.SerializeObject(maintenanceEvent)
                }
            };

            // Exceptions from the lookup or the post propagate to the caller. MaintenanceJob
            // catches and logs them.
            PostHelper.PostRequest(eventUrl, appEvent);
        }
    }
}
