/*
 * Enables remote maintenance on a device through its SOAP services and confirms that the device
 * then reports the mode as on. IsRegistrationSupported probes the maintenance service with a
 * service-information call under a 10-second timeout and treats any exception as unsupported.
 * TryEnableMaintenanceMode writes the remote-maintenance setting through the settings service,
 * then polls that setting through RetryInvoker until it reads ON. A device that rejects the write
 * raises a DeviceRegistrationException; other failures are logged and returned as false.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using get_service_informationResponse = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.get_service_informationResponse;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE;
using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ON_OFF_TYPE;
using get_service_informationRequest = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.get_service_informationRequest;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
    using Common = OBROVIK.Utility.Common.Common;

    internal class WsdlMaintenanceStrategy : MaintenanceStrategy
    {
        private readonly MaintenanceService _maintenanceService;
        private readonly DeviceSettingService _deviceSettingService;
        private readonly Lazy<ILogger<WsdlMaintenanceStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlMaintenanceStrategy>>();

        public WsdlMaintenanceStrategy(RegistrationDevice device,
            MaintenanceService maintenanceService, DeviceSettingService deviceSettingService, bool ssl)
            : base(device, ssl)
        {
            _maintenanceService = maintenanceService;
            _deviceSettingService = deviceSettingService;
        }

        public override bool IsRegistrationSupported()
        {
            try
            {
                // The response is discarded; only whether the call completes without throwing
                // matters.
                GetServiceInformation();
                _logger.Value.LogDebug("IsRegistrationSupported(): true, Device:" + Device.Id);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Value.LogDebug("IsRegistrationSupported() exception: Device:" + Device.Id + ", " + ex.Message);
                return false;
            }
        }

        public override bool TryEnableMaintenanceMode()
        {
            try
            {
                EnableMaintenanceMode();
                // Polls IsMaintenanceModeEnabled, passing a 2-second delay and 15 as arguments,
                // and accepts the first true result. This gives the device time to apply a write
                // it has already acknowledged.
                return Common.RetryInvoker.InvokeOperation(IsMaintenanceModeEnabled, TimeSpan.FromSeconds(2), 15, result => result);
            }
            catch (DeviceRegistrationException) { throw; }
            catch (Exception ex)
            {
                // This handler is reached only by exceptions other than
                // DeviceRegistrationException. The catch above rethrows that type so the device's
                // own result code from EnableMaintenanceMode reaches callers.
                _logger.Value.LogError("TryEnableMaintenanceMode() exception: Device:" + Device.Id + ", " + ex.Message);
                return false;
            }
        }

        private bool IsMaintenanceModeEnabled()
        {
            var request = new get_system_settingRequest { type = SYSTEM_SETTING_ENTRY_TYPE.REMOTE_MAINTENANCE };
            var response = _deviceSettingService.get_system_setting(request);
            // A missing information block or remote-maintenance entry counts as not enabled. It is
            // checked before the result code, so the later read of the mode cannot dereference
            // null.
            if (response.information == null || response.information.remote_maintenance_setting == null)
            {
                _logger.Value.LogDebug("IsMaintenanceModeEnabled(): Device:" + Device.Id + ", response.information == null");
                return false;
            }
            if (response.result != RESULT_CODE_TYPE.SUCCESS)
            {
                _logger.Value.LogDebug("IsMaintenanceModeEnabled(): Device:" + Device.Id + ", response.result != SUCCESS");
                return false;
            }

            var mmodeStatus = response.information.remote_maintenance_setting.remote_maintenance_mode;
            _logger.Value.LogDebug($"IsMaintenanceModeEnabled(): Device:{Device.Id}, mmodeStatus={mmodeStatus}");

            // Any value other than ON, including OFF, returns false, which the polling predicate
            // does not accept.
            return mmodeStatus == ON_OFF_TYPE.ON;
        }

        private void EnableMaintenanceMode()
        {
            _logger.Value.LogDebug("EnableMaintenanceMode(): Device:" + Device.Id);
            // Only the remote-maintenance mode is filled in. Its Specified flag is set so that the
            // ON value is included in the serialized request.
            var request = new set_system_settingRequest
            {
                type = SYSTEM_SETTING_ENTRY_TYPE.REMOTE_MAINTENANCE,
                information = new SYSTEM_SETTING_ENTRY
                {
                    remote_maintenance_setting = new REMOTE_MAINTENANCE_SETTING_ENTRY
                    {
                        remote_maintenance_mode = ON_OFF_TYPE.ON,
                        remote_maintenance_modeSpecified = true
                    }
                }
            };
            var response = _deviceSettingService.set_system_setting(request);
            _logger.Value.LogDebug($"EnableMaintenanceMode(): Device:{Device.Id}, result={response.result}");
            if (response.result != RESULT_CODE_TYPE.SUCCESS)
            {
                // ErrorConverter maps the device's result code to a registration error, so callers
                // get a specific reason instead of false.
                throw new DeviceRegistrationException(ErrorConverter.Convert(response.result));
            }
        }

        private get_service_informationResponse GetServiceInformation()
        {
            // The previous timeout is saved and restored in finally, so the 10,000 ms limit
            // applies only to this probe, even when it throws.
            var oldTimeout = _maintenanceService.Timeout;
            _maintenanceService.Timeout = 10*1000;
            try
            {
                return _maintenanceService.get_service_information(new get_service_informationRequest());
            }
            finally
            {
                _maintenanceService.Timeout = oldTimeout;
            }
        }
    }
}
