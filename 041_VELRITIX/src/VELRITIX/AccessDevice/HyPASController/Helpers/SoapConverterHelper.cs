/*
 * Translates a SOAP RESULT_CODE_TYPE into the matching state on a HyPasResult that the caller
 * supplies, changing that object in place instead of returning a new one.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;

namespace VELRITIX.AccessDevice.HyPASController.Helpers;

internal sealed class SoapConverterHelper
{
    public static void ToHyPasResult(RESULT_CODE_TYPE fromResult, HyPasResult toResult)
    {
        // A code matched by no case leaves toResult exactly as the caller passed it, since the
        // switch has no default branch.
        switch (fromResult)
        {
            case RESULT_CODE_TYPE.SUCCESS:
            case RESULT_CODE_TYPE.NO_UPDATE:
                toResult.Success();
                break;
            // These four codes carry no more specific outcome, and all of them map to
            // UnknownError.
            case RESULT_CODE_TYPE.INVALID_PARAM:
            case RESULT_CODE_TYPE.NOT_EXECUTABLE:
            case RESULT_CODE_TYPE.FAILURE_WITH_REASON:
            case RESULT_CODE_TYPE.SYSTEM_ERROR:
                toResult.UnknownError();
                break;
            // Each remaining code selects its own error setter on HyPasResult.
            case RESULT_CODE_TYPE.WRONG_LICENSE_KEY:
                toResult.LicenseKeyError();
                break;
            case RESULT_CODE_TYPE.MAX_NUM_OF_USAGE_REACHED:
                toResult.MaximumApplicationReachedError();
                break;
            case RESULT_CODE_TYPE.CONFLICT_APPLICATION:
                toResult.ConflictApplicationCategoryError();
                break;
            case RESULT_CODE_TYPE.MEMORY_INSUFFICIENT:
                toResult.ApplicationWorkMemoryError();
                break;
            case RESULT_CODE_TYPE.MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT:
                toResult.MobileApplicationExceedInstallLimitError();
                break;
        }
    }
}
