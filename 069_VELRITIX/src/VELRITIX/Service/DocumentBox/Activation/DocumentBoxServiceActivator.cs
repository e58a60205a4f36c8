/*
 * Registers the document box service, its data access, its worker service and task data access in
 * the dependency injection container, tied to the DOCUMENT_BOX feature through the
 * ServiceActivator base.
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

namespace VELRITIX.Service.DocumentBox.Activation
{
	internal class DocumentBoxServiceActivator : ServiceActivator
	{
		public override Feature ServiceFeature => Feature.DOCUMENT_BOX;

		protected override void InitializeInternal(IServiceCollection services)
		{
			// Each registration is a singleton, so one instance per container is shared by every
			// consumer that resolves it.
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
