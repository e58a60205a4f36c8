/*
 * Contract for a device's user management worker, extending IWorkerServiceExtension. It reads and
 * stores a device's user list and user constraints, submits user changes under a merge preference,
 * and applies authentication settings checked against the device's supported capabilities.
 * Password policy and account lockout settings are inserted or updated by device id, each
 * reporting success as a bool. User export and import run as operations that return an
 * OperationExecutionResult, and a separate method builds the error result for a given operation
 * type.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;
using System;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Abstract
{
    public interface IDeviceUsersManagementWorkerService: IWorkerServiceExtension
    {
        void GetAndSaveUserList(IUserController userController, string deviceId);

        DeviceUserConstrains GetDeviceUserModelConstrains(IUserController userController, string deviceId);
        MergeOperationResults Submit(IUserController userController, SubmitUserModel model, MergePreference mergePreference);

        /// <summary>
        /// The group controller is Lazy, so it is created only if an implementation reads its
        /// Value; capabilities lists the authentication settings this device supports.
        /// </summary>
        MergeOperationResults SetAuthenticationSettings(IDeviceController controller,
            Lazy<IPACController> groupController,
            DeviceAdaptorParams adaptorParams,
            SubmitAuthenticationSettings settings,
            SupportedUserAuthenticationSettings capabilities);

        bool InsertOrUpdatePasswordPolicy(string deviceId, PasswordPolicySettings settings);

        bool InsertOrUpdateAccountLockout(string deviceId , AccountLockoutSettings settings);
        OperationExecutionResult ExportDeviceUsers(string deviceId, ExportUsersParams request);

        /// <summary>
        /// Import is keyed by a model name rather than a device id, unlike export.
        /// </summary>
        OperationExecutionResult ImportDeviceUsers(string modelName, ImportUsersParams importParams);

        /// <summary>
        /// result defaults to null and retryAllowed to true, so callers need only pass the
        /// operation type and status info in the common case.
        /// </summary>
        OperationExecutionResult GetOperationTypeDependentErrorResult(OperationType operationType, OperationStatusInfo info, string result = null, bool retryAllowed = true);
        /// <summary>
        /// Settable on the instance, so its value persists between calls on the same service
        /// object.
        /// </summary>
        bool HasNetworkGroupSubOperation { get; set; }
    }
}
