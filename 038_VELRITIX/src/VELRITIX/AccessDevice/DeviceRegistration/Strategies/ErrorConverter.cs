/*
 * Gives callers one Convert name for result codes of the sign-in, maintenance and setting
 * services. C# picks the overload from the type of the code. Each overload only forwards to
 * DeviceErrorMapper, so the mapping rules themselves live there.
 */
using DeviceAuthentication;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using AuthorizationResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE;
using MaintenanceResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using SettingsResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies
{
    /// <summary>
    /// Maps SOAP result codes of the sign-in and maintenance services onto registration errors;
    /// the mapping itself is DeviceErrorMapper's.
    /// </summary>
    internal static class ErrorConverter
    {
        public static DeviceRegistrationError Convert(AuthorizationResultCode code) => DeviceErrorMapper.MapAuthorizationResult(code);

        public static DeviceRegistrationError Convert(MaintenanceResultCode code) => DeviceErrorMapper.MapAuthorizationResult(code);

        public static DeviceRegistrationError Convert(SettingsResultCode code) => DeviceErrorMapper.MapAuthorizationResult(code);

        /// <summary>
        /// With a detail entry, the maintenance code goes to MapMaintenanceDetailResult together
        /// with the detail, so that mapping sees both. The one-argument overloads all use
        /// MapAuthorizationResult.
        /// </summary>
        public static DeviceRegistrationError Convert(MaintenanceResultCode code, DETAIL_ERROR_INFORMATION_ENTRY detail) => DeviceErrorMapper.MapMaintenanceDetailResult(code, detail);
    }
}
