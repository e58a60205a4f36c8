/*
 * Wires the HyPAS management feature into dependency injection. The activator is tied to one
 * feature value. On initialization it registers the management service together with worker,
 * configuration, license-server and device data-access implementations.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Device;
using VELRITIX.Service.HyPASManagement.Service;
using VELRITIX.Service.HyPASManagement.Service.Abstract;
using VELRITIX.Worker.HyPASManagement.Services;
using VELRITIX.Worker.HyPASManagement.Services.Abstract;

using Microsoft.Extensions.DependencyInjection;

using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Common.License;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.Common.License.Configuration;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.Service.HyPASManagement.Activation
{
    public sealed class HyPASActivator : ServiceActivator
    {
        #region Public Property(s)

        /// <summary>
        /// The feature value this activator is bound to.
        /// </summary>
        public override Feature ServiceFeature => Feature.HyPASManagement;

        #endregion

        #region Protected Method(s)

        protected override void InitializeInternal(IServiceCollection services)
        {
            // AddSingleton gives one instance per container, so each service registered here keeps
            // any state it holds across every caller that resolves it.
            services.AddSingleton<IHyPASManagementService, HyPASManagementService>();

            // Replacing an implementation on these lines changes it for every consumer of that
            // interface.
            services.AddSingleton<IHyPASManagementWorkerService, HyPASManagementWorkerService>();
            services.AddSingleton<IConfigurationService, ConfigurationService>();
            services.AddSingleton<IRemoteLicenseServer, RemoteLicenseServer>();
            services.AddSingleton<IDeviceWorkerDataAccess, DeviceWorkerDataAccess>();
        }

        /// <summary>
        /// Nothing to release here, since the registered singletons belong to the container.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }

        #endregion
    }
}
