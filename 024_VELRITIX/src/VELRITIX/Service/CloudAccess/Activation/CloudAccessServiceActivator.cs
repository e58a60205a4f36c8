/*
 * Registers the cloud access services, their data access and task data access in the dependency
 * injection container, and reports Feature.CloudAccess as the feature this activator covers.
 */
using VELRITIX.DataAccess.Data;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.CloudAccess;
using VELRITIX.Service.CloudAccess.Services;
using VELRITIX.Worker.CloudAccess.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.Service.CloudAccess.Activation
{
    internal class CloudAccessServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.CloudAccess;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Each mapping is a singleton, so every consumer resolving one of these interfaces
            // shares one instance and any state it holds.
            services.AddSingleton<ICloudAccessService, CloudAccessService>();
            services.AddSingleton<ICloudAccessDataAccess, CloudAccessDataAccess>();
            services.AddSingleton<ICloudAccessWorkerService, CloudAccessWorkerService>();
            services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
        }

        /// <summary>
        /// Nothing is released here; the registered instances belong to the service container.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
