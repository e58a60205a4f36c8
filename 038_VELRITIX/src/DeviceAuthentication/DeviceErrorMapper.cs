/*
 * Translates result codes from three SOAP services (authentication/authorization, device
 * maintenance and device settings) into the single DeviceRegistrationError set that the
 * registration flow uses. Each service defines its own RESULT_CODE_TYPE, so the aliases below let
 * three MapAuthorizationResult overloads coexist, and the compiler picks one by the argument's
 * enum type. MapMaintenanceDetailResult checks an HTTP-level detail entry first and falls back to
 * the maintenance mapping. Every method is a stateless switch, so calls can come in any order and
 * from any thread.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using AuthorizationResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE;
using MaintenanceResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using SettingsResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE;

namespace DeviceAuthentication;
/// <summary>
/// Holds no fields. Each mapping is a one-to-one or many-to-one switch over enum values, and a code
/// missing from a switch falls to a fallback value instead of throwing.
/// </summary>
internal static class DeviceErrorMapper
{
    #region AJAX AND SOAP
    /// <summary>
    /// Maps an authentication code to the Wsdl_Authorization_ value of the same meaning, e.g.
    /// USER_LOCKED becomes Wsdl_Authorization_UserLocked. Each case returns directly, so none falls
    /// through to the next.
    /// </summary>
    public static DeviceRegistrationError MapAuthorizationResult(AuthorizationResultCode code)
    {
        switch (code)
        {
            case (AuthorizationResultCode.INVALID_PASSWORD):
                return DeviceRegistrationError.Wsdl_Authorization_InvalidPassword;
            case (AuthorizationResultCode.INVALID_CREDENTIALS):
                return DeviceRegistrationError.Wsdl_Authorization_InvalidCredentials;
            case (AuthorizationResultCode.INVALID_LOGIN):
                return DeviceRegistrationError.Wsdl_Authorization_InvalidLogin;
            case (AuthorizationResultCode.USER_LOCKED):
                return DeviceRegistrationError.Wsdl_Authorization_UserLocked;
            case (AuthorizationResultCode.DEVICE_IN_DEEP_SLEEP):
                return DeviceRegistrationError.Wsdl_Authorization_DeviceInDeepSleep;
            case (AuthorizationResultCode.INVALID_DOMAIN):
                return DeviceRegistrationError.Wsdl_Authorization_InvalidDomain;
            case (AuthorizationResultCode.INTERNAL_ERROR):
                return DeviceRegistrationError.Wsdl_Authorization_InternalError;
            case (AuthorizationResultCode.INVALID_AUTHENTICATION_TYPE):
                return DeviceRegistrationError.Wsdl_Authorization_InvalidAuthenticationType;
            case (AuthorizationResultCode.INVALID_TOKEN):
                return DeviceRegistrationError.Wsdl_Authorization_InvalidToken;
            case (AuthorizationResultCode.KERBEROS_SKEW):
                return DeviceRegistrationError.Wsdl_Authorization_KerberosSkew;
            case (AuthorizationResultCode.NOT_SUPPORTED):
                return DeviceRegistrationError.Wsdl_Authorization_NotSupported;
            case (AuthorizationResultCode.LOGIN_OUT_OF_SESSION):
                return DeviceRegistrationError.Wsdl_Authorization_LoginOutOfSession;
            case (AuthorizationResultCode.PASSWORD_EXPIRED):
                return DeviceRegistrationError.Wsdl_Authorization_PasswordExpired;
            case (AuthorizationResultCode.PASSWORD_POLICY_FAIL):
                return DeviceRegistrationError.Wsdl_Authorization_PasswordPolicyFailed;
        }
        // Reached for any code without a case, including a numeric value outside the enum's
        // declared members, so callers always get a value and never an exception.
        return DeviceRegistrationError.Wsdl_UnknownError;
    }

    /// <summary>
    /// Takes the maintenance service's codes under the shared overload name, and a
    /// MaintenanceResultCode argument binds here at compile time. Each code maps to a
    /// Wsdl_Maintenance_ value of the same meaning, e.g. HTTP_ABORTED becomes
    /// Wsdl_Maintenance_HttpAborted.
    /// </summary>
    public static DeviceRegistrationError MapAuthorizationResult(MaintenanceResultCode code)
    {
        switch (code)
        {
            case (MaintenanceResultCode.CAPABILITY_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_CapabilityError;
            case (MaintenanceResultCode.DEVICE_IN_DEEP_SLEEP):
                return DeviceRegistrationError.Wsdl_Maintenance_DeviceInDeepSleep;
            case (MaintenanceResultCode.HTTP_ABORTED):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpAborted;
            case (MaintenanceResultCode.HTTP_AUTHENTIFICATION_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpAuthentificationError;
            case (MaintenanceResultCode.HTTP_COMMUNICATION_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpCommunicationError;
            case (MaintenanceResultCode.HTTP_INTERNAL_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpInternalError;
            case (MaintenanceResultCode.HTTP_INVALID_PARAMETERS):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpInvalidParameters;
            case (MaintenanceResultCode.HTTP_OTHER_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpOtherError;
            case (MaintenanceResultCode.HTTP_OUT_OF_RESOURCE):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpOutOfResource;
            case (MaintenanceResultCode.HTTP_PROCESSING_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpProcessingError;
            case (MaintenanceResultCode.HTTP_REQUEST_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpRequestError;
            case (MaintenanceResultCode.HTTP_RESET_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpResetError;
            case (MaintenanceResultCode.HTTP_SERVER_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpServerError;
            case (MaintenanceResultCode.HTTP_XMPP_LOGIN_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_HttpXmppLoginError;
            case (MaintenanceResultCode.INDIVIDUAL_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_IndividualError;
            case (MaintenanceResultCode.INTERNAL_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_InternalError;
            case (MaintenanceResultCode.INVALID_DATA_TYPE):
                return DeviceRegistrationError.Wsdl_Maintenance_InvalidDataType;
            case (MaintenanceResultCode.NON_REGISTRATION_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_NonRegistrationError;
            case (MaintenanceResultCode.NOT_SUPPORTED):
                return DeviceRegistrationError.Wsdl_Maintenance_NotSupported;
            case (MaintenanceResultCode.XMPP_COMMUNICATION_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_XmppCommunicationError;
            case (MaintenanceResultCode.XMPP_INTERNAL_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_XmppInternalError;
            case (MaintenanceResultCode.XMPP_INVALID_PARAMETERS):
                return DeviceRegistrationError.Wsdl_Maintenance_XmppInvalidParametersError;
            case (MaintenanceResultCode.XMPP_LOGIN_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_XmppLoginError;
            case (MaintenanceResultCode.XMPP_OTHER_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_XmppOtherError;
            case (MaintenanceResultCode.XMPP_OUT_OF_RESOURCE):
                return DeviceRegistrationError.Wsdl_Maintenance_XmppOutOfResourceError;
            case (MaintenanceResultCode.OVERLAPPED_REGISTRATION):
                return DeviceRegistrationError.Wsdl_Maintenance_OverlappedRegistration;
        }
        // Uses the same fallback as the authentication overload, so both services report unlisted
        // codes as Wsdl_UnknownError rather than a service-specific value.
        return DeviceRegistrationError.Wsdl_UnknownError;
    }

    /// <summary>
    /// Prefers the more specific HTTP error in the detail entry over the overall code: an
    /// http_error_code of USER_LOCKED gives Wsdl_Maintenance_UserLocked whatever code holds. Only
    /// four HTTP codes are recognized. Any other HTTP code, or a missing detail, leaves the result
    /// to the code-only mapping.
    /// </summary>
    public static DeviceRegistrationError MapMaintenanceDetailResult(MaintenanceResultCode code, DETAIL_ERROR_INFORMATION_ENTRY? detail)
    {
        // A null detail skips the switch. Because code is typed as MaintenanceResultCode, this
        // call resolves to the maintenance overload, not the authentication one.
        if (detail == null)
            return MapAuthorizationResult(code);

        switch (detail.http_error_code)
        {
            case (HTTP_ERROR_CODE_TYPE.INVALID_ACCESS_CODE):
            {
                return DeviceRegistrationError.Wsdl_Maintenance_InvalidAccessCode;
            }                
            case (HTTP_ERROR_CODE_TYPE.INVALID_USERNAME_OR_PASSWORD):
            {
                return DeviceRegistrationError.Wsdl_Maintenance_InvalidUserNameOrPass;
            }
            case (HTTP_ERROR_CODE_TYPE.USER_LOCKED):
            {
                return DeviceRegistrationError.Wsdl_Maintenance_UserLocked;
            }
            case (HTTP_ERROR_CODE_TYPE.ADMIN_PRIVILEGES_REQUIRED):
            {
                return DeviceRegistrationError.Wsdl_Maintenance_AdminPrivilegesRequired;
            }
        }

        // The detail is present but its HTTP code is not one of the four above, so the overall
        // code decides, exactly as it does with no detail.
        return MapAuthorizationResult(code);
    }

    /// <summary>
    /// Settings codes reuse the Wsdl_Maintenance_ values, so the returned error alone cannot tell a
    /// settings failure from a maintenance failure. Two pairs collapse onto one value each: the two
    /// capability errors, and the two not-supported errors.
    /// </summary>
    public static DeviceRegistrationError MapAuthorizationResult(SettingsResultCode code)
    {
        switch(code)
        {
            // CAPABILITY_XMPP_MITIGATION_ERROR has no value of its own and is reported as the
            // plain capability error.
            case (SettingsResultCode.CAPABILITY_ERROR):
            case (SettingsResultCode.CAPABILITY_XMPP_MITIGATION_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_CapabilityError;
            case (SettingsResultCode.NOT_SUPPORTED):
            case (SettingsResultCode.XMPP_NOT_SUPPORTED):
                return DeviceRegistrationError.Wsdl_Maintenance_NotSupported;
            case (SettingsResultCode.INVALID_DATA_TYPE):
                return DeviceRegistrationError.Wsdl_Maintenance_InvalidDataType;
            case (SettingsResultCode.INDIVIDUAL_ERROR):
                return DeviceRegistrationError.Wsdl_Maintenance_IndividualError;
            case (SettingsResultCode.DEVICE_IN_DEEP_SLEEP):
                return DeviceRegistrationError.Wsdl_Maintenance_DeviceInDeepSleep;
            // Unlike the other two overloads, unlisted settings codes become
            // Wsdl_Maintenance_InternalError rather than Wsdl_UnknownError, so a caller checking
            // for Wsdl_UnknownError will not see them.
            default:
                return DeviceRegistrationError.Wsdl_Maintenance_InternalError;
        }
    }
    #endregion
}
