/*
 * Plugs the polling manager into the host under the POLLING feature. It registers one singleton
 * implementation for each of four interfaces: client, scheduler, service and data access. On
 * activation it registers the service as "polling-manager" for six application event types. The
 * three overrides are hooks of ServiceActivator. Registrations go into an IServiceCollection,
 * while ActivateInternal receives an IDependencyInjection container that it leaves unused.
 */
using VELRITIX.DataAccess.Data.Polling;
using VELRITIX.Manager.Polling.Scheduler;
using VELRITIX.Manager.Polling.Service;
using VELRITIX.Manager.Polling.Service.Abstract;
using VELRITIX.Utility.Communication.Clients;
using OBROVIK.Utility.FeatureSupport;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Manager.Polling.Activation
{
    public class PollingActivator : ServiceActivator
    {
       public override Feature ServiceFeature => Feature.POLLING;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // AddSingleton keeps one shared instance per container for each interface, so state
            // inside these classes is shared by every consumer.
            services.AddSingleton<VELRITIX.Utility.Communication.Clients.Abstract.IPollingManagerClient, PollingManagerClient>();
            services.AddSingleton<VELRITIX.Manager.Polling.Scheduler.Abstract.IPollingScheduler, PollingScheduler>();
            services.AddSingleton<VELRITIX.Manager.Polling.Service.Abstract.IPollingService, PollingService>();
            services.AddSingleton<VELRITIX.DataAccess.Data.Abstract.IPollingDataAccess, PollingDataAccess>();
        }

        /// <summary>
        /// The polling manager accepts the application events its controller handles.
        /// </summary>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The array fixes which event types reach this service; an event type left out here is
            // not registered for it.
            RegisterService("polling-manager", ServiceName.PollingManager, new[]
            {
                ApplicationEventType.TaskFinished, ApplicationEventType.NewDevicesDiscovered, ApplicationEventType.NewGWDevicesDiscovered,
                ApplicationEventType.ServiceStarted, ApplicationEventType.RatingDecrease, ApplicationEventType.GWManualRegistration
            });
        }

        /// <summary>
        /// Nothing is released here; the singletons are owned by the service collection, not by
        /// this activator.
        /// </summary>
        protected override void ShutdownInternal()
        {           
        }
    }
}
