/*
 * Reports whether a device is registered with its maintenance manager by asking the SOAP
 * maintenance service. A SUCCESS reply maps REGS_NOREGI to NotRegistered, REGS_ESTABLISH to
 * Registered and any other status to Unknown. A non-SUCCESS result throws with an error built from
 * the result and the detail code. SoapClientException faults are rewrapped as
 * DeviceRegistrationException, keeping the original as the inner exception.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using MaintenanceService = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.MaintenanceService;
using SoapClientException = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapClientException;
namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Status
{
    class WsdlCheckStatusStrategy : CheckStatusStrategy
    {
        private readonly Lazy<ILogger<WsdlCheckStatusStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlCheckStatusStrategy>>();

        private readonly MaintenanceService _maintenanceService;

        public WsdlCheckStatusStrategy(RegistrationDevice device, MaintenanceService maintenanceService)
            : base(device)
        {
            _maintenanceService = maintenanceService;
        }

        public override RegistrationStatus GetStatus()
        {
            try
            {
                _logger.Value.LogDebug($"GetStatus(): Device:{Device.Id}");

                // The status request is sent with no fields set.
                var response = _maintenanceService.check_maintenance_manager_registration_status(new check_maintenance_manager_registration_statusRequest());
                _logger.Value.LogDebug($"GetStatus(): Device:{Device.Id}, response.result={response?.result}, registration_status={response?.registration_status}");

                if (response == null || response.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    throw new DeviceRegistrationException(ErrorConverter.Convert(response.result, response.detail_code));
                }

                if (response.registration_status == DEVICE_REGISTRATION_STATUS_TYPE.REGS_NOREGI)
                {
                    return RegistrationStatus.NotRegistered;
                }

                if (response.registration_status == DEVICE_REGISTRATION_STATUS_TYPE.REGS_ESTABLISH)
                {
                    return RegistrationStatus.Registered;
                }

                // Any other value of the status type yields Unknown rather than an exception.
                return RegistrationStatus.Unknown;
            }
            catch (SoapClientException ex)
            {
                // The whole exception is logged at error level before it is rewrapped.
                _logger.Value.LogError($"GetStatus(): Device:{Device.Id}, exception {ex}");
                // Access denied is recognised only when the fault code is exactly "999" and the
                // fault string is exactly "FAULT_SUB_CODE_TYPE:AUTHORIZE_FAILED". String == is
                // ordinal and case-sensitive, so any other fault, including a differently worded
                // one, becomes Wsdl_UnknownError.
                if (ex.FaultCode == "999" && ex.FaulString == "FAULT_SUB_CODE_TYPE:AUTHORIZE_FAILED")
                {
                    throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Maintenance_AccessDenied, ex);
                }

                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError, ex);
            }
        }
    }
}
