/*
 * Hooks the dashboard feature into the host. InitializeInternal registers the dashboard service
 * and its data-access dependency, and ActivateInternal registers the service under the name
 * dashboard with ServiceName.Dashboard, the same pair DashboardServiceDescriptor reports.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Dashboard;
using VELRITIX.Service.Dashboard.Services.Abstract;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Dashboard.Activation
{
    public sealed class DashboardActivator : ServiceActivator
    {
        public override Feature ServiceFeature
        {
            get { return Feature.Dashboard; }
        }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Both are singletons, so every controller instance in the process shares one service
            // and one data-access object.
            services.AddSingleton<IDashboardService, DashboardService>();
            services.AddSingleton<IDashboardDataAccess, DashboardDataAccess>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("dashboard", ServiceName.Dashboard);
        }

        protected override void ShutdownInternal()
        {

        }
    }
}
