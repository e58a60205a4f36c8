/*
 * Turns the outcome of an update_user_information call into an OperationStatusInfo value.
 * ToOperationStatus chooses which result code to look at, either the top-level one or the
 * per-field ones. It passes that code to ToOperationStatusFromResult, which maps five codes and
 * returns Unknown for every other code.
 */
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace UserControllerInternal
{
    internal class OperationStatusMapper
    {
        #region Methods

        internal static OperationStatusInfo ToOperationStatus(update_user_informationResponse response)
        {
            if (response == null)
                return OperationStatusInfo.Unknown;
            // Per-field errors are read only when the top-level result is ERROR_FIELD and the list
            // has entries. With ERROR_FIELD and an empty list, the else branch maps ERROR_FIELD
            // itself, which falls through to Unknown.
            if (response.error_information != null && response.error_information.Any() && response.result == RESULT_CODE_TYPE.ERROR_FIELD)
            {
                // The first error whose code maps to something other than Unknown wins, and the
                // errors after it are not examined.
                foreach (var error in response.error_information)
                {
                    var result = ToOperationStatusFromResult(error.result);
                    if (result != OperationStatusInfo.Unknown)
                        return result;
                }

                return OperationStatusInfo.Unknown;
            }
            else
                return ToOperationStatusFromResult(response.result);
        }
        /// <summary>
        /// A null response never reaches this method, because ToOperationStatus returns Unknown for
        /// it first.
        /// </summary>
        internal static OperationStatusInfo ToOperationStatusFromResult(RESULT_CODE_TYPE result)
        {
            switch (result)
            {
                case RESULT_CODE_TYPE.ERROR_NOT_POSSIBLE_WITH_ADMIN_USER:
                    return OperationStatusInfo.NotPossibleWithAdminUser;
                case RESULT_CODE_TYPE.ERROR_NOT_ENOUGH_DISK_CAPACITY:
                    return OperationStatusInfo.NotEnoughDiskCapacity;
                case RESULT_CODE_TYPE.ERROR_SIMPLE_LOGIN_NAME_EXISTS:
                    return OperationStatusInfo.CrWithSameNameAlreadyExists;
                case RESULT_CODE_TYPE.ERROR_USER_LOGIN_REGISTERD:
                    return OperationStatusInfo.UserLoginRegistered;
                case RESULT_CODE_TYPE.ERROR_REGISTER_OTHER_OPTIONS_LACK:
                    return OperationStatusInfo.LackOfResources;
                default:
                    return OperationStatusInfo.Unknown;
            }
        }
        #endregion
    }
}
