/*
 * Registers a device with the cloud right after discovery when auto registration is on. Both
 * integration services are initialised first. The device is then posted, and only if that succeeds
 * is it marked registered in the gateway and its consumables posted. The returned result carries
 * only the outcome of posting the device.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Worker.EvriZa.Services.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace NetGW.Worker.DeviceRegistration.Services
{
    /// <summary>
    /// Registers a discovered device with the cloud through the gateway: posts the device (127's
    /// device service), marks it registered and posts its consumables.
    /// </summary>
    public class DeviceRegistrationWorkerService : IDeviceRegistrationWorkerService
    {
        private readonly IVelvirelIntegrationLegacyDeviceService deviceService;
        private readonly IVelvirelIntegrationConsumablesService consumablesService;
        private readonly IGatewayService gatewayService;
        private readonly ILogger<DeviceRegistrationWorkerService> logger;

        public DeviceRegistrationWorkerService(IVelvirelIntegrationLegacyDeviceService deviceService, IVelvirelIntegrationConsumablesService consumablesService,
            IGatewayService gatewayService, ILogger<DeviceRegistrationWorkerService> logger)
        {
            this.deviceService = deviceService;
            this.consumablesService = consumablesService;
            this.gatewayService = gatewayService;
            this.logger = logger;
        }

        /// <summary>
        /// Without auto registration nothing is registered and there is no result; a gateway not
        /// registered with the cloud cannot post the device.
        /// </summary>
        public async Task<DeviceRegistrationOperationResult> RegisterDeviceAfterDiscovery(string deviceId, DiscoveryType discoveryType, bool autoRegistration)
        {
            // The null result lets callers tell "not attempted" apart from a failed registration.
            if (!autoRegistration)
            {
                return null;
            }

            // The result starts as FailPostDevice, so a failed initialisation reports a failed
            // post without posting anything.
            var result = new DeviceRegistrationOperationResult { DeviceId = deviceId, OperationStatus = OperationStatusInfo.FailPostDevice };
            // Both services must be BaseVelvirelIntegrationService instances, or the casts throw
            // InvalidCastException. Because || stops at the first true operand, the consumables
            // service is initialised only when the device service initialised successfully.
            if (!((BaseVelvirelIntegrationService)deviceService).Init() || !((BaseVelvirelIntegrationService)consumablesService).Init())
            {
                return result;
            }

            result.OperationStatus = await deviceService.Post(deviceId);
            // The device id is hashed before it is logged, and the discovery type is used only in
            // this log line.
            logger.LogDebug($"RegisterDeviceAfterDiscovery(): device {LogProtector.Hash(deviceId)} ({discoveryType}): {result.OperationStatus}");
            if (result.OperationStatus == OperationStatusInfo.Success)
            {
                // The device is marked registered only after a successful post; a failed post
                // leaves the stored status untouched here.
                gatewayService.UpdateDeviceRegistrationStatus(new List<string> { deviceId }, DeviceRegistrationStatus.Registered);
                // The consumables outcome is only logged; a failure here does not change the
                // returned result.
                var consumables = await consumablesService.Post(deviceId);
                logger.LogDebug($"RegisterDeviceAfterDiscovery(): consumables of device {LogProtector.Hash(deviceId)}: {consumables}");
            }

            return result;
        }
    }
}
