/*
 * Turns lists into one-line log text and translates device SOAP status codes into application-side
 * values. ListFormatter numbers items from 1 in square brackets. AuthenticationTypeMapper turns a
 * device authentication status into an authentication type. ActivateResultMapper writes the
 * outcome of a device-control result code into a ResultObject supplied by the caller, and uses the
 * activation mode to separate the two meanings of an invalid-mode code. All members are static and
 * keep no state.
 */
#region Using Directives

using System.Text;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.OptionalFunctionsController.Data;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.RESULT_CODE_TYPE;

#endregion

namespace Helpers
{
    class ListFormatter
    {
        /// <summary>
        /// Builds a numbered sequence with a leading space before each entry: items A and B give "
        /// 1. [A] 2. [B]", and an empty sequence gives an empty string. Each item is rendered
        /// through AppendFormat.
        /// </summary>
        public static string Format(IEnumerable<OptionalFunctionType> items)
        {
            uint index = 1;
            var builder = new StringBuilder();
            foreach (var item in items)
            {
                builder.AppendFormat(" {0}. [{1}]", index++, item);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Uses the same numbering as the typed overload, for sequences of objects. A null item
        /// renders as empty brackets, as in " 1. []".
        /// </summary>
        public static string Format(IEnumerable<object> items)
        {
            uint index = 1;
            var builder = new StringBuilder();
            foreach (var item in items)
            {
                builder.AppendFormat(" {0}. [{1}]", index++, item);
            }

            return builder.ToString();
        }
    }

    class AuthenticationTypeMapper
    {
        /// <summary>
        /// LOGIN and NO_AUTHENTICATION_REQUIRED map to None, and only LOGOUT maps to User. Any
        /// other status also falls back to None.
        /// </summary>
        public static AUTHENTICATION_TYPE MapAuthenticationType(AUTHENTICATION_STATUS_TYPE authentication)
        {
            switch (authentication)
            {
                case AUTHENTICATION_STATUS_TYPE.LOGIN:
                case AUTHENTICATION_STATUS_TYPE.NO_AUTHENTICATION_REQUIRED:
                    return AUTHENTICATION_TYPE.None;
                case AUTHENTICATION_STATUS_TYPE.LOGOUT:
                    return AUTHENTICATION_TYPE.User;
                default:
                    return AUTHENTICATION_TYPE.None;
            }
        }
    }

    class ActivateResultMapper
    {
        /// <summary>
        /// Assumes normal activation mode, so an invalid-activate-mode code is reported as an
        /// invalid license key.
        /// </summary>
        public static void ApplyResult(RESULT_CODE_TYPE resultCode, ResultObject result)
        {
            ApplyResult(resultCode, ACTIVATE_MODE_TYPE.SMFP_ACTIVATE_MODE_NORMAL, result);
        }

        /// <summary>
        /// Changes result in place instead of returning a new object. Codes not listed below, and
        /// an invalid-mode code paired with a mode other than normal or trial, leave result as the
        /// caller passed it.
        /// </summary>
        public static void ApplyResult(RESULT_CODE_TYPE resultCode, ACTIVATE_MODE_TYPE activateMode, ResultObject result)
        {
            switch (resultCode)
            {
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_SUCCESS:
                    result.SetSuccess();
                    break;
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_ALREADY_ACTIVATED:
                    result.SetAlreadyActivated();
                    break;
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_TRIAL_MODE_NOT_SUPPORTED:
                    result.SetTrialModeNotSupportedError();
                    break;
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_INVALID_ACTIVATE_MODE:
                    // One device code covers two cases: under normal mode the key was rejected,
                    // and under trial mode no trial is left.
                    switch (activateMode)
                    {
                        case ACTIVATE_MODE_TYPE.SMFP_ACTIVATE_MODE_NORMAL:
                            result.SetInvalidLicenseKeyError();
                            break;
                        case ACTIVATE_MODE_TYPE.SMFP_ACTIVATE_MODE_TRIAL:
                            result.SetNoMoreTrialIsRemained();
                            break;
                        default:
                            break;
                    }
                    break;
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_OPTIONAL_SERVICE_ID_NOT_SUPPORTED:
                    result.SetNotSupportedError();
                    break;
                // These four device conditions are not told apart; all of them end in the unknown
                // state.
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_UNKNOWN_ERROR:
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_APPLICATION_UPDATED_ERROR:
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_BUSY_ANOTHER_SCAN_JOB:
                case RESULT_CODE_TYPE.SMFP_SMFP_RESULT_POWER_ON_WARM_UP:
                    result.SetUnknown();
                    break;
                default:
                    break;
            }
        }

    }
}
