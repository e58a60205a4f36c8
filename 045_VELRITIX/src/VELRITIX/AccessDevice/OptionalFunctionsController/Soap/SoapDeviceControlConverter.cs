/*
 * Translates a device-control result code into a call on the ResultObject that records the
 * outcome; the activate mode matters only for an authentication error.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap
{
    class SoapDeviceControlConverter
    {
        public static void ToResultObject(RESULT_CODE_TYPE resultCodeType, Data.ResultObject resultObject)
        {
            // Without a mode, release is assumed, so an authentication error here reports an
            // invalid license key.
            ToResultObject(resultCodeType, ACTIVATE_MODE_TYPE.ACTIVATE_MODE_TYPE_RELEASE, resultObject);
        }

        public static void ToResultObject(RESULT_CODE_TYPE resultCodeType, ACTIVATE_MODE_TYPE activateMode, Data.ResultObject resultObject)
        {
            // A code not listed in this switch sets nothing, leaving resultObject as the caller
            // passed it.
            switch (resultCodeType)
            {
                case RESULT_CODE_TYPE.RESULT_SUCCESS:
                    resultObject.SetSuccess();
                    break;
                case RESULT_CODE_TYPE.RESULT_ALREADY_ACTIVATED:
                    resultObject.SetAlreadyActivated();
                    break;
                case RESULT_CODE_TYPE.RESULT_TRIAL_NOT_SUPPORTED:
                    resultObject.SetTrialModeNotSupportedError();
                    break;
                case RESULT_CODE_TYPE.RESULT_AUTHENTICATION_ERROR:
                    // Under release mode the key was rejected; under trial mode no trials remain.
                    // Any other mode leaves resultObject untouched.
                    switch (activateMode)
                    {
                        case ACTIVATE_MODE_TYPE.ACTIVATE_MODE_TYPE_RELEASE:
                            resultObject.SetInvalidLicenseKeyError();
                            break;
                        case ACTIVATE_MODE_TYPE.ACTIVATE_MODE_TYPE_TRIAL:
                            resultObject.SetNoMoreTrialIsRemained();
                            break;
                    }
                    break;
                case RESULT_CODE_TYPE.RESULT_NOT_SUPPORTED:
                    resultObject.SetNotSupportedError();
                    break;
                case RESULT_CODE_TYPE.RESULT_INVALID_PARAMETER:
                // Parameter, internal, not-implemented and equipped results are not told apart and
                // all report unknown.
                case RESULT_CODE_TYPE.RESULT_INTERNAL_ERROR:
                case RESULT_CODE_TYPE.RESULT_NOT_IMPLEMENT:
                case RESULT_CODE_TYPE.RESULT_EQUIPPED:
                    resultObject.SetUnknown();
                    break;
            }
        }
    }
}
