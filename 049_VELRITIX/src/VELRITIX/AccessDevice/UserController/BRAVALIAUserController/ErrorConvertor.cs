/*
 * Turns a user-list update response from the device into an OperationStatusInfo status. The
 * response overload handles null first. When the top-level result is Parameter and error entries
 * exist, it maps each entry's result code through the code overload and returns the first status
 * that is not Unknown_Error_has_occurred. Otherwise it maps the top-level result. The code
 * overload is a fixed switch that falls back to Unknown_Error_has_occurred.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.RESULT_CODE_TYPE;
using UserList = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;

namespace VELRITIX.AccessDevice.UserController.BRAVALIAUserController
{
    internal class ErrorConvertor
    {
        internal static OperationStatusInfo GetFaildReason(UserList.update_user_informationResponse response)
        {
            if (response == null)
                return OperationStatusInfo.Unknown_Error_has_occurred; // no response

            // Entries are consulted only under Parameter. For example, entries with codes
            // Parameter then Busy give MFP_Connecting_Timeout, because Parameter maps to
            // Unknown_Error_has_occurred and is skipped.
            if (response.error_information != null && response.error_information.Any() &&
                response.result == RESULT_CODE_TYPE.Parameter)
            {
                foreach (var err in response.error_information)
                {
                    OperationStatusInfo result = GetFaildReason(err.result);
                    if (result != OperationStatusInfo.Unknown_Error_has_occurred)
                        return result;
                }

                return OperationStatusInfo.Unknown_Error_has_occurred;
            }

            return GetFaildReason(response.result);
        }


        internal static OperationStatusInfo GetFaildReason(RESULT_CODE_TYPE error)
        {
            switch (error)
            {
                case RESULT_CODE_TYPE.Complete:
                    return OperationStatusInfo.Synchronize_Fail_Logout_From_Engine;

                case RESULT_CODE_TYPE.Busy:
                    return OperationStatusInfo.MFP_Connecting_Timeout; // Busy
                case RESULT_CODE_TYPE.Process:
                    return OperationStatusInfo.Synchronize_Fail_During_Updating;
                case RESULT_CODE_TYPE.NotInit:
                    return OperationStatusInfo.NotInit_SVC_Application;
                case RESULT_CODE_TYPE.PartlyDone:
                    return OperationStatusInfo.Synchronize_User_Success;
                // Any code without its own case, Parameter among them, lands here.
                default:
                    return OperationStatusInfo.Unknown_Error_has_occurred;
            }
        }
    }
}
