using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.ImportMinezo;
using VELRITIX.Service.ImportMinezo.Controller;
using VELRITIX.Service.ImportMinezo.Service;
using VELRITIX.Service.ImportMinezo.Service.Abstract;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Worker.ImportMinezo.Service;
using VELRITIX.Worker.ImportMinezo.Service.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.ImportMinezo.Activation
{
    public class ImportMinezoActivator : ServiceActivator
    {
        /// <summary>
        /// The feature under which this service is activated.
        /// </summary>
        public override Feature ServiceFeature { get { return Feature.ImportDevice; } }

        /// <summary>
        /// Registers dependencies for current DLL
        /// </summary>
        protected override void InitializeInternal(IServiceCollection services)
        {
            // All four registrations are singletons, so one instance of each is shared by every
            // request.
            services.AddSingleton<IImportMinezoService, ImportMinezoService>();
            services.AddSingleton<IImportMinezoWorkerService, ImportMinezoWorkerService>();
            services.AddSingleton<IImportMinezoDataAccess, ImportMinezoDataAccess>();
            services.AddSingleton<ISystemDataAccess, SystemDataAccess>();
        }

        /// <summary>
        /// Activates current DLL and executes necessary startup functions
        /// </summary>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Registers under the route "import-minezo" with the ImportMinezoDevices operation and
            // subscribes to TaskFinished, which is the only event type the event controller acts
            // on.
            RegisterService("import-minezo", ServiceName.ImportMinezo, new OperationType[] { OperationType.ImportMinezoDevices }, new ApplicationEventType[] { ApplicationEventType.TaskFinished });
        }

        /// <summary>
        /// Shutdown for WorkerService
        /// </summary>
        protected override void ShutdownInternal()
        {

        }
    }
}
