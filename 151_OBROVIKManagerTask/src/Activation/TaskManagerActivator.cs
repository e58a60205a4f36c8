using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Worker.Base.RequestProcessing;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using TaskScheduler = OBROVIK.Manager.Task.Scheduler.TaskScheduler;

namespace OBROVIK.Manager.Task.Activation
{
    /// <summary>
    /// Registers the task manager, the client the services schedule tasks with and the request
    /// container the worker controllers queue the handed operations in. Every other service
    /// depends on them, so they belong to the base service feature.
    /// </summary>
    public class TaskManagerActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Service;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.TryAddSingleton<IClusteredScheduler, ClusteredScheduler>();
            services.AddSingleton<ITaskScheduler, TaskScheduler>();
            services.AddSingleton<ITaskValuesConverter, TaskValuesConverter>();
            services.AddSingleton<ITaskService, TaskService>();
            services.TryAddSingleton<ITaskDataAccess, TaskDataAccess>();
            services.TryAddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.TryAddSingleton<IRequestPrioritySelector, RequestPrioritySelector>();
            services.TryAddSingleton<IRequestContainer, RequestContainer>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
