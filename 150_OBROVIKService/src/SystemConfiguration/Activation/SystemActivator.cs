/*
 * Registers the system configuration services as singletons when this activator, tied to
 * Feature.SystemConfiguration, initializes. The data access uses TryAddSingleton, so a
 * registration already in the collection stays. SystemSecurityService is built by a factory from
 * whichever data access the container holds. Shutdown releases nothing, since the container owns
 * the singletons.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Service.SystemConfiguration.Activation
{
    /// <summary>
    /// Registers the system, security, restart, SMTP server and database services of the system
    /// configuration.
    /// </summary>
    public sealed class SystemActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.SystemConfiguration;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.TryAddSingleton<ISystemConfigurationDataAccess, SystemConfigurationDataAccess>();
            services.AddSingleton<ISystemService, SystemService>();
            services.AddSingleton<IRestartService, RestartService>();
            services.AddSingleton<ISmtpServerSettingsService, SmtpServerSettingsService>();
            services.AddSingleton<IDatabaseConfigurationService, DatabaseConfigurationService>();
            // The factory runs when ISystemSecurityService is first resolved and takes the same
            // data access singleton the other services get.
            services.AddSingleton<ISystemSecurityService>(provider => new SystemSecurityService(provider.GetRequiredService<ISystemConfigurationDataAccess>()));
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
