/*
 * Plugs the remote services settings feature into the host's service framework, tied to
 * Feature.RemoteServicesSettings. ActivateInternal registers the service under the URI name
 * "remote-services-settings", with its service name and its get and set operation types. These are
 * the same three values that RemoteServicesSettingsDescriptor exposes, so a change to one should
 * be matched in the other. InitializeInternal adds the data access, service, worker service and
 * converter to the dependency injection container.
 */
using VELRITIX.DataAccess.Data;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Device;
using VELRITIX.DataAccess.Data.RemoteServicesSettings;
using VELRITIX.Service.Device.Filters.Interface;
using VELRITIX.Service.RemoteServicesSettings.Services;
using VELRITIX.Service.RemoteServicesSettings.Services.Abstract;
using OBROVIK.Utility.Common.Inject;
using VELRITIX.Utility.DomainModel.DataAccess;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using VELRITIX.Worker.RemoteServicesSettings.Helpers;
using VELRITIX.Worker.RemoteServicesSettings.Services;
using VELRITIX.Worker.RemoteServicesSettings.Services.Abstract;
using Microsoft.Extensions.DependencyInjection;

namespace VELRITIX.Service.RemoteServicesSettings.Activation
{
    public class RemoteServicesSettingsActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.RemoteServicesSettings;

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("remote-services-settings", ServiceName.RemoteConfiguration, OperationType.GetRemoteServicesSettingsTask, OperationType.SetRemoteServicesSettingsTask);
        }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Every registration here is a singleton: one instance is built on first resolve and
            // shared by all requests for the life of the container.
            services.AddSingleton<IDeviceRemoteServicesSettingsDataAccess, DeviceRemoteServicesSettingsDataAccess>();
            services.AddSingleton<IRemoteServicesSettingsService, RemoteServicesSettingsService>();
            services.AddSingleton<IRemoteServicesSettingsWorkerService, RemoteServicesSettingsWorkerService>();
            services.AddSingleton<IMsteConverter, MsteConverter>();
        }

        /// <summary>
        /// This class holds nothing that needs releasing, so shutdown does no work.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
