using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Service.Maintenance.Scheduler;
using OBROVIK.Service.Maintenance.Scheduler.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Service.Maintenance.Abstract;

namespace OBROVIK.Service.Maintenance.Activation
{
    /// <summary>
    /// Maintenance activator
    /// </summary>
    public class MaintenanceActivator : ServiceActivator
    {
        /// <summary>
        /// Gets the service feature associated with this activator
        /// </summary>
        public override Feature ServiceFeature => Feature.MaintenanceService;

        /// <summary>
        /// Activate the <see cref="MaintenanceActivator"/>
        /// </summary>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Jobs are scheduled at activation time, which needs the singletons registered in
            // InitializeInternal to already exist.
            dependencyContainer.Get<IMaintenanceScheduler>().InitializeMaintenanceJobs();
        }

        /// <summary>
        /// Initializes the <see cref="MaintenanceActivator"/>
        /// </summary>
        /// <param name="services">The service collection</param>
        protected override void InitializeInternal(IServiceCollection services)
        {
            // Both are singletons, so one scheduler and one service instance are shared for the
            // node's lifetime; the job resolves the service from the container rather than holding
            // its own.
            services.AddSingleton<IMaintenanceScheduler, MaintenanceScheduler>();
            services.AddSingleton<IMaintenanceService, MaintenanceService>();
        }

        /// <summary>
        /// Called on node shutdown
        /// </summary>
        protected override void ShutdownInternal()
        {

        }
    }
}
