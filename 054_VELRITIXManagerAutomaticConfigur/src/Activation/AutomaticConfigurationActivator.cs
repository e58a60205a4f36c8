/*
 * Hooks automatic configuration management into the host. InitializeInternal registers three
 * services in the service collection. ActivateInternal registers the service under a string key
 * and a ServiceName value. Shutdown does no work.
 */
using VELRITIX.Manager.AutomaticConfiguration.Service;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using Quartz;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Manager.AutomaticConfiguration.Activation;

public class AutomaticConfigurationActivator : ServiceActivator
{
    /// <summary>
    /// Reports which feature this activator belongs to.
    /// </summary>
    public override Feature ServiceFeature => Feature.AutomaticConfigurationManagement;

    protected override void InitializeInternal(IServiceCollection services)
    {
        // Singleton lifetime means one instance of each service is shared for the container's
        // lifetime.
        services.AddSingleton<IAutomaticConfigurationService, AutomaticConfigurationService>();
        services.AddSingleton<ISystemDataAccess, SystemDataAccess>();
        services.AddSingleton<IAutomaticConfigurationRetrievingService, AutomaticConfigurationRetrievingService>();
    }

    protected override void ActivateInternal(IDependencyInjection dependencyContainer)
    {
        base.RegisterService("automatic-configuration-service", ServiceName.AutomaticConfigurationService);
    }

    /// <summary>
    /// Left empty, so shutting down releases nothing here.
    /// </summary>
    protected override void ShutdownInternal()
    {
    }
}
