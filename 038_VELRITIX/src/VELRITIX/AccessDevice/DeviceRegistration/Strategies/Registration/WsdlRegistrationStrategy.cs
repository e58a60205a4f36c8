/*
 * Registers and unregisters a device through its SOAP maintenance service. Register sends a
 * request built from Options by BuildRegistrationRequest, while Unregister sends an empty request.
 * In both cases any result other than SUCCESS is turned into a DeviceRegistrationException whose
 * error comes from ErrorConverter.Convert.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using MaintenanceService = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.MaintenanceService;
namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration
{
    class WsdlRegistrationStrategy : RegistrationStrategy
    {
        /// <summary>
        /// Resolved from the container on the first access to Value.
        /// </summary>
        private readonly Lazy<ILogger<WsdlRegistrationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlRegistrationStrategy>>();

        private readonly MaintenanceService _maintenanceService;

        public WsdlRegistrationStrategy(RegistrationOptions options, RegistrationDevice device, MaintenanceService maintenanceService)
            : base(options, device)
        {
            _maintenanceService = maintenanceService;
        }

        public override void Register()
        {
            _logger.Value.LogDebug($"Register(): Device:{Device.Id}");

            var response = _maintenanceService.register_to_maintenance_manager(BuildRegistrationRequest());
            _logger.Value.LogDebug($"Register(): Device:{Device.Id}, response.result={response?.result}");
            if (response == null || response.result != RESULT_CODE_TYPE.SUCCESS)
            {
                throw new DeviceRegistrationException(ErrorConverter.Convert(response.result));
            }
        }

        public override void Unregister()
        {
            _logger.Value.LogDebug($"Unregister(): Device:{Device.Id}");

            // The unregister request is sent with no fields set.
            var response = _maintenanceService.unregister_from_maintenance_manager(new unregister_from_maintenance_managerRequest());
            _logger.Value.LogDebug($"Unregister(): Device:{Device.Id}, response.result={response?.result}");
            if (response == null || response.result != RESULT_CODE_TYPE.SUCCESS)
            {
                throw new DeviceRegistrationException(ErrorConverter.Convert(response.result));
            }
        }

        private register_to_maintenance_managerRequest BuildRegistrationRequest()
        {
            var request = new register_to_maintenance_managerRequest
            {
                url = Options.ServerUrl,
                device_description = string.Empty,
            };

            // Without credentials the entry carries only the access code, which may be null, and
            // no user name or password.
            if (Options.Credentials == null)
            {
                request.remote_maintenance_credential = new REMOTE_MAINTENANCE_CREDENTIAL_ENTRY
                {
                    access_code = Options.AccessCode,
                };

                return request;
            }

            // Only null counts as no access code: "admin" with "1234" becomes "admin:1234",
            // "admin" with an empty code becomes "admin:", and a null code leaves "admin".
            bool hasAccessCode = Options.AccessCode != null;
            request.remote_maintenance_credential = new REMOTE_MAINTENANCE_CREDENTIAL_ENTRY
            {
                user_name = Options.Credentials.UserName + (hasAccessCode ? ":" + Options.AccessCode : string.Empty),
                password = Options.Credentials.Password,
            };

            return request;
        }
    }
}
