/*
 * Registers the data cleaner's data access, service and worker service as singletons, then, once
 * the container is built, resolves the service and asks it to schedule its job. Registration must
 * therefore come before activation. Shutdown has nothing to release.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DataCleaner;
using VELRITIX.Service.DataCleaner.Service;
using VELRITIX.Service.DataCleaner.Service.Abstract;
using VELRITIX.Worker.DataCleaner.Services;
using VELRITIX.Worker.DataCleaner.Services.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DataCleaner.Activation;

public class DataCleanerServiceActivator : ServiceActivator
{
    public override Feature ServiceFeature => Feature.DataCleaner;

    protected override void InitializeInternal(IServiceCollection services)
    {
        // DataAccess
        services.AddSingleton<IDataCleanerDataAccess, DataCleanerDataAccess>();

        // Service
        services.AddSingleton<IDataCleanerService, DataCleanerService>();

        // Worker services
        services.AddSingleton<IDataCleanerWorkerService, DataCleanerWorkerService>();
    }

    /// <summary>
    /// Schedules the daily cleanup job.
    /// </summary>
    protected override void ActivateInternal(IDependencyInjection dependencyContainer)
    {
        // Resolving here depends on the singleton registrations made in InitializeInternal, so the
        // service and its data access must stay registered there.
        dependencyContainer.Get<IDataCleanerService>().ScheduleJob();
    }

    protected override void ShutdownInternal()
    {
    }
}
