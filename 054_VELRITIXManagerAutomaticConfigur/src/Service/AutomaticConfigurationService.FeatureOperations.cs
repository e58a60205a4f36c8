/*
 * Forwards automatic-configuration payloads to other services and returns the operations those
 * services report. Each method first awaits a service definition from the service registry by
 * service name, then builds an "operations" route from that definition's endpoint with the routes
 * helper for the service. It then passes the route and payload to the shared generic
 * ExecuteServiceOperationAsync. The calls differ only in which service and route helper they use
 * and in which extra arguments they pass on.
 */
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.Communication.Routes;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.Common.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using VELRITIX.Utility.DomainModel.Restart;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    public partial class AutomaticConfigurationService : IAutomaticConfigurationService
    {
        public async Task<RestartType?> CheckIPAddressSettingRestartAsync(TaskDefinitionConfigurationInfo taskConfiguration, DeviceSettingsConfigurationInfo deviceSettingInfo)
        {
            var myTargets = taskConfiguration.TaskDefinition.Targets.Select(t => t.Target).ToArray();
            var IpAddressSettingExtTargetId = deviceSettingInfo.DeviceSetting.Select(t => (int)t.Key).ToArray();

            var serviceDefintion = await _serviceRegistry.GetService(ServiceName.DeviceSettings);

            var restartType = DeviceSettingsRoutes.DeviceSettingRouteHelper(serviceDefintion.ServiceEndpoint.ToString(),"settings/restart/type");

            return null;
        }

        public async Task<IEnumerable<Operation>> ExecuteDeviceUsersOperationAsync(DeviceUsersConfigurationInfo deviceUsersConfigurationInfo, int? userId, string userName)
        {
            // The lookup is awaited before the route is built, because the route string is derived
            // from the returned endpoint.
            var serviceDefinition = await _serviceRegistry.GetService(ServiceName.DeviceUsers);

            string jobAccountingHostFullName = UserManagementRoutes.GetRoute(serviceDefinition.ServiceEndpoint.ToString(), "operations");
            // This is the only call here that supplies a serializer delegate, which turns the
            // payload into JSON with Newtonsoft's JsonConvert. It also forwards the user id and
            // user name.
            return await ExecuteServiceOperationAsync<DeviceUsersConfigurationInfo>(jobAccountingHostFullName, deviceUsersConfigurationInfo, userId, userName, info => JsonConvert.SerializeObject(info));

        }
        public async Task<IEnumerable<Operation>> ExecuteDocumentBoxOperationsAsync(DocumentBoxConfigurationInfo documentBoxConfigurationInfo, int? userId, string userName)
        {
            var serviceDefinition = await _serviceRegistry.GetService(ServiceName.DocumentBoxService);
            string serviceHostFullName = DocumentBoxRoutes.GetRoute(serviceDefinition.ServiceEndpoint.ToString(), "operations");
            // Forwards the user id and user name with the payload but, unlike the device users
            // call, passes no serializer delegate.
            return await ExecuteServiceOperationAsync<DocumentBoxConfigurationInfo>(serviceHostFullName, documentBoxConfigurationInfo, userId, userName);
        }
        public async Task<IEnumerable<Operation>> ExecuteFirmwareUpgradeOperationAsync(FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo, int? userId, string userName)
        {
            var serviceDefinition = await _serviceRegistry.GetService(ServiceName.FirmwareUpgradeService);
            string serviceHostFullName = FirmwareUpgradeRoutes.FirmwareUpgradeRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "operations");
            // Only the route and the payload reach the shared helper here. The HyPAS, device
            // registration and job accounting calls use the same two-argument form.
            return await ExecuteServiceOperationAsync<FirmwareUpgradeConfigurationInfo>(serviceHostFullName, firmwareUpgradeConfigurationInfo);
        }
        public async Task<IEnumerable<Operation>> ExecuteHyPASOperationAsync(HyPASConfigurationInfo hyPASConfigurationInfo, int? userId, string userName)
        {
            var serviceDefinition = await _serviceRegistry.GetService(ServiceName.HyPASManagementService);
            // The helper method names differ between the routes classes, but every method in this
            // file passes the same "operations" segment.
            string serviceHostFullName = HyPASManagementRoutes.HypasRouteHelper( serviceDefinition.ServiceEndpoint.ToString(), "operations");
            return await ExecuteServiceOperationAsync<HyPASConfigurationInfo>(serviceHostFullName, hyPASConfigurationInfo);
        }

        /// <summary>
        /// Executes Device registration through gateway
        /// </summary>
        public async Task<IEnumerable<Operation>> ExecuteDeviceRegistrationOperationAsync(DeviceRegistrationConfigurationInfo deviceRegistrationConfigurationInfo, int? userId, string userName)
        {
            var serviceDefinition = await _serviceRegistry.GetService(ServiceName.DeviceRegistrationService);

            // The route comes from the gateway device registration routes helper, while the
            // service definition is looked up under the device registration service name.
            string serviceHostFullName = GatewayDeviceRegistrationRoutes.GatewayDeviceRegistrationRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "operations");
            // The result is held in a local and returned unchanged, so its behaviour matches the
            // direct-return methods.
            var result = await ExecuteServiceOperationAsync<DeviceRegistrationConfigurationInfo>(serviceHostFullName, deviceRegistrationConfigurationInfo);

            return result;
        }

        public async Task<IEnumerable<Operation>> ExecuteJobAccountignOperationAsync(JobAccountingInfo jobAccountingInfo, int? userId, string userName)
        {
            var serviceDefinition = await _serviceRegistry.GetService(ServiceName.JobAccountingService);
            // The job accounting route is built with that class's ViewRouteHelper, again with the
            // "operations" segment.
            string jobAccountingHostFullName = JobAccountingRoutes.ViewRouteHelper( serviceDefinition.ServiceEndpoint.ToString(), "operations");
            return await ExecuteServiceOperationAsync<JobAccountingInfo>(jobAccountingHostFullName, jobAccountingInfo);
        }
    }
}
