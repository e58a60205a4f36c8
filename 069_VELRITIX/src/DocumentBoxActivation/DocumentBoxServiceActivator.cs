/*
 * Links the DocumentBox feature to its services: InitializeInternal registers the document box
 * service, its data access, the worker service and task data access in the container, and
 * ShutdownInternal does nothing.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DocumentBox;
using VELRITIX.Service.DocumentBox.Services;
using VELRITIX.Worker.DocumentBox.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace DocumentBoxActivation
{
    internal class DocumentBoxServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.DocumentBox;
        protected override void InitializeInternal(IServiceCollection services)
        {
            // Singleton registration makes each of these implementations one instance shared by
            // every consumer resolved from this container.
            services.AddSingleton<IDocumentBoxService, DocumentBoxService>();
            services.AddSingleton<IDocumentBoxDataAccess, DocumentBoxDataAccess>();
            services.AddSingleton<IDocumentBoxWorkerService, DocumentBoxWorkerService>();
            services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
        }
        protected override void ShutdownInternal()
        {
        }
    }
}
