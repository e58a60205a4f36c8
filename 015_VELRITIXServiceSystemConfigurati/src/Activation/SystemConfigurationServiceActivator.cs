using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.PageSettings;
using VELRITIX.DataAccess.Data.Polling;
using VELRITIX.DataAccess.Data.SystemConfiguration;
using VELRITIX.Service.SystemConfiguration.Services;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Feature = OBROVIK.Utility.FeatureSupport.Feature;

namespace VELRITIX.Service.SystemConfiguration.Activation
{
    /// <summary>
    /// Service for activation of System configuration service.
    /// </summary>
    public class SystemConfigurationServiceActivator : ServiceActivator
    {
        /// <summary>
        /// Gets the service feature.
        /// </summary>
        public override Feature ServiceFeature => Feature.SystemConfiguration;

        /// <summary>
        /// Activates service.
        /// </summary>
        /// <param name="dependencyContainer">Dependency container.</param>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Re-register service in service registry
            RegisterService("system-configuration-service", ServiceName.SystemConfigurationService);
        }

        /// <summary>
        /// Initializes the specified dependency injection container.
        /// </summary>
        /// <param name="services">The service collection.</param>
        protected override void InitializeInternal(IServiceCollection services)
        {
            // Every service is registered as a singleton, so each one is shared by all requests
            // and must not keep per-request state.
            services.AddSingleton<ISystemSecurityService, SystemSecurityService>();
            services.AddSingleton<ISystemConfigurationDataAccess, SystemConfigurationDataAccess>();
            services.AddSingleton<ISystemConfigurationService, SystemConfigurationService>();
            services.AddSingleton<IKFSDevicePropertiesService, DORDALIXDevicePropertiesService>();
            services.AddSingleton<IPagePropertiesService, PagePropertiesService>();
            // The polling and page-settings data access are registered here as well, since the
            // services above depend on them.
            services.AddSingleton<IPollingDataAccess, PollingDataAccess>();
            services.AddSingleton<IPageSettingsDataAccess, PageSettingsDataAccess>();
        }

        /// <summary>
        /// Shut down service.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
