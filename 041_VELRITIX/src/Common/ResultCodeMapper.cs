/*
 * Translates a device result code into a call on the given HyPasResult, grouping codes that share
 * an outcome. Both success codes call Success, four failure codes collapse into UnknownError, and
 * the remaining listed codes each reach their own error setter.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;

namespace Common
{
    internal sealed class ResultCodeMapper
    {
        /// <summary>
        /// hyPasResult is dereferenced without a null check for every listed code except
        /// NO_CARD_SPACE_ERROR, so callers must pass an instance.
        /// </summary>
        public static void HandleResult(RESULT_CODE_TYPE resultCode, HyPasResult hyPasResult)
        {
            switch (resultCode)
            {
                case RESULT_CODE_TYPE.SUCCESS:
                case RESULT_CODE_TYPE.SUCCESS_WITH_WARNING:
                    hyPasResult!.Success();
                    break;
                // Parameter, duplicate-package, missing-application and device-control codes are
                // not told apart here; the result only records an unknown error.
                case RESULT_CODE_TYPE.INVALID_PARAMETER:
                case RESULT_CODE_TYPE.DUPLICATED_PACKAGE_ERROR:
                case RESULT_CODE_TYPE.NO_APPLICATION_ERROR:
                case RESULT_CODE_TYPE.DEVICE_CONTROL_ERROR:
                    hyPasResult!.UnknownError();
                    break;
                case RESULT_CODE_TYPE.NO_SUFFICIENT_LICENSE_KEYS:
                    hyPasResult!.LicenseKeyError();
                    break;
                case RESULT_CODE_TYPE.MAX_APPLICATION_REACHED:
                    hyPasResult!.MaximumApplicationReachedError();
                    break;
                case RESULT_CODE_TYPE.CONFLICT_APPLICATION_CATEGORY:
                    hyPasResult!.ConflictApplicationCategoryError();
                    break;
                case RESULT_CODE_TYPE.APPLICATION_WORK_MEMORY_ERROR:
                    hyPasResult!.ApplicationWorkMemoryError();
                    break;
                case RESULT_CODE_TYPE.MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT:
                    hyPasResult!.MobileApplicationExceedInstallLimitError();
                    break;
                // NO_CARD_SPACE_ERROR, like any code not listed, calls nothing, so hyPasResult
                // keeps whatever state it had before this method ran.
                case RESULT_CODE_TYPE.NO_CARD_SPACE_ERROR:
                    break;
            }
        }
    }
}
