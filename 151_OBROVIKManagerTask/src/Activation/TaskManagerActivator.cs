using Microsoft.Extensions.DependencyInjection;
using TaskScheduler = OBROVIK.Manager.Task.Scheduler.TaskScheduler;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Manager.Task.Activation
{
    /// <summary>
    /// Registers the task manager; every other service depends on it, so it belongs to the base
    /// service feature.
    /// </summary>
    public class TaskManagerActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Service;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<ITaskScheduler, TaskScheduler>();
            services.AddSingleton<ITaskValuesConverter, TaskValuesConverter>();
            services.AddSingleton<ITaskService, TaskService>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
