/*
 * Registers the device-users feature's data access, service, worker, zip, filter, result-converter
 * and password-protector implementations with the dependency injection container. Every
 * registration in InitializeInternal is a singleton, so one instance of each implementation is
 * shared by everything that resolves it. Each interface is registered once, so no later line
 * replaces an earlier one. ShutdownInternal does no work.
 */
using DeviceAuthentication;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Service.DeviceUsers.Services;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement;
using VELRITIX.Worker.DeviceUsersManagement.Services;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.ZIP;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.Service.DeviceUsers.Activation
{
    public class DeviceUsersActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.DeviceUsersManagement;

        /// <summary>
        /// The comment groups mark layers only. The container resolves singletons by interface when
        /// they are first requested, not in the order they are added here, so moving a line does
        /// not change which implementation is built.
        /// </summary>
        protected override void InitializeInternal(IServiceCollection services)
        {
            //data
            services.AddSingleton<IDeviceDataAccess, DataAccess.Data.Device.DeviceDataAccess>();
            //service
            services.AddSingleton<IDeviceUserManagementService, DeviceUserManagementService>();
            //worker
            services.AddSingleton<IDeviceUsersManagementWorkerService, DeviceUsersManagementWorkerService>();
            //data
            services.AddSingleton<IDeviceUsersDataAccess, DataAccess.Data.DeviceUserManagement.DeviceUsersDataAccess>();
            //device simple login keys
            services.AddSingleton<IDeviceSimpleLoginKeyService, DeviceSimpleLoginKeyService>();
            services.AddSingleton<IDeviceSimpleLoginKeyWorkerService, DeviceSimpleLoginKeyWorkerService>();
            //device network groups
            services.AddSingleton<IDeviceNetworkGroupService, DeviceNetworkGroupService>();
            services.AddSingleton<INetworkGroupDataAccess, DataAccess.Data.DeviceUserManagement.NetworkGroupDataAccess>();
            services.AddSingleton<INetworkGroupWorkerService, NetworkGroupWorkerService>();

            services.AddSingleton<IDeviceFilterService, DeviceFilterService>();
            // The authentication service is exposed through the internal settings-provider
            // interface, so only code in this assembly can request it by that type.
            services.AddSingleton<IDeviceAuthenticationSettingsProvider, DeviceUserAuthenticationService>();
            services.AddSingleton<IUserManagementZipService, UserManagementZipService>();
            // The generic zip abstraction is served by FrameworkZipService, which is separate from
            // the user-management zip service registered above.
            services.AddSingleton<IZipService, FrameworkZipService>();
            services.AddSingleton<ISetDeviceSettingsResultConverter, SetDeviceSettingResultConverter>();
            // As a singleton, the protector and any state it keeps are shared across all requests,
            // which holds for every service here. A singleton should not depend on a scoped
            // service.
            services.AddSingleton<IDeviceUserPasswordsProtector, DeviceUserPasswordsProtector>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
