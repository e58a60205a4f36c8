/*
 * Registers the cloud access service, its data access classes and the task data access in the
 * dependency container as singletons when the CloudAccess feature is initialized. Shutdown has
 * nothing to release.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.CloudAccess;
using VELRITIX.Service.CloudAccess.Services;
using VELRITIX.Worker.CloudAccess.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace CloudAccessBootstrap
{
    internal class CloudAccessServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.CloudAccess;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Each interface gets one shared instance for the container's lifetime, so these
            // implementations must tolerate use from concurrent requests.
            services.AddSingleton<ICloudAccessService, CloudAccessService>();
            services.AddSingleton<ICloudAccessDataAccess, CloudAccessDataAccess>();
            services.AddSingleton<ICloudAccessWorkerService, CloudAccessWorkerService>();
            services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
