/*
 * Registers the jobs feature's services with dependency injection and associates them with the
 * VELRITIX_SERVICE_JOBS feature through the ServiceActivator base. InitializeInternal maps four
 * interfaces to their implementations, and ShutdownInternal does nothing.
 */
using VELRITIX.Service.Jobs.Services;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.JobLogs;
using VELRITIX.Worker.Jobs.Services;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;

namespace JobServiceRegistration
{
    internal class JobServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.VELRITIX_SERVICE_JOBS;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Each mapping is a singleton, so one instance per container is shared by every
            // consumer. These implementations must therefore tolerate concurrent use.
            _ = services.AddSingleton<IJobService, JobService>();
            _ = services.AddSingleton<IJobLogsDataAccess, JobLogsDataAccess>();
            _ = services.AddSingleton<IJobWorkerService, JobWorkerService>();
            _ = services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
