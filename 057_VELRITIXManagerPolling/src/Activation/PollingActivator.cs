using VELRITIX.DataAccess.Data.Polling;
using VELRITIX.Manager.Polling.Scheduler;
using VELRITIX.Manager.Polling.Service;
using VELRITIX.Manager.Polling.Service.Abstract;
using VELRITIX.Utility.Communication.Clients;
using OBROVIK.Utility.FeatureSupport;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;

namespace VELRITIX.Manager.Polling.Activation
{
    /// <summary>
    /// Activator for the polling feature; it is tied to Feature.POLLING, and its registrations are
    /// made through InitializeInternal.
    /// </summary>
    public class PollingActivator : ServiceActivator
    {
       public override Feature ServiceFeature => Feature.POLLING;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Each contract is registered as a singleton, so one client, scheduler, service and
            // data access instance is shared for the container's lifetime.
            services.AddSingleton<VELRITIX.Utility.Communication.Clients.Abstract.IPollingManagerClient, PollingManagerClient>();
            services.AddSingleton<VELRITIX.Manager.Polling.Scheduler.Abstract.IPollingScheduler, PollingScheduler>();
            services.AddSingleton<VELRITIX.Manager.Polling.Service.Abstract.IPollingService, PollingService>();
            services.AddSingleton<VELRITIX.DataAccess.Data.Abstract.IPollingDataAccess, PollingDataAccess>();
        }

        /// <summary>
        /// Nothing is released on shutdown here.
        /// </summary>
        protected override void ShutdownInternal()
        {           
        }
    }
}
