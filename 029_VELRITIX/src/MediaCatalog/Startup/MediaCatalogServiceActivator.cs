/*
 * Registers the media catalog service, its data access, its worker service and task data access
 * for the media catalog feature, and does nothing extra at shutdown.
 */
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.Service.MediaCatalog.Services;
using VELRITIX.Worker.MediaCatalog.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace MediaCatalog.Startup;

class MediaCatalogServiceActivator : OBROVIK.Utility.Common.Inject.ServiceActivator
{
    public override Feature ServiceFeature => Feature.FeatureMediaCatalog;
    protected override void InitializeInternal(IServiceCollection services)
    {
        // With singleton lifetime, every consumer of this container shares one instance of each
        // implementation for the container's whole life.
        services.AddSingleton<IMediaCatalogService, MediaCatalogService>();
        services.AddSingleton<IMediaCatalogDataAccess, MediaCatalogDataAccess>();
        services.AddSingleton<IMediaCatalogWorkerService, MediaCatalogWorkerService>();
        services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
    }
    protected override void ShutdownInternal()
    {
    }
}
