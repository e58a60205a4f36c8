/*
 * Plugs the view feature into the host service framework. Its view, export, task-manager client
 * and data-access interfaces are bound to concrete classes. On activation it registers under the
 * "view-service" key with two device-export operation types. Shutdown releases nothing.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceListView;
using VELRITIX.DataAccess.Data.Reports;
using VELRITIX.Service.View.Services;
using VELRITIX.Worker.Export.Services;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;

namespace VELRITIX.Service.View.Activation
{
    public class ViewServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.View;

        /// <summary>
        /// Each binding is a singleton, so every consumer shares one instance of each class for the
        /// container's lifetime.
        /// </summary>
        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IViewService, ViewService>();
            services.AddSingleton<IExportService, ExportService>();
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.AddSingleton<IViewDataAccess, ViewDataAccess>();
            services.AddSingleton<IReportsDataAccess, ReportsDataAccess>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // These two operation types are the only ones passed to RegisterService with this
            // service's key and name.
            var operationTypes = new[]
            {
                OperationType.ExportDeviceList,
                OperationType.ExportViewDevices
            };

            RegisterService("view-service", ServiceName.ViewService, operationTypes);
        }

        protected override void ShutdownInternal()
        {
            
        }
    }
}
