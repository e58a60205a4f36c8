/*
 * Runs a whole users-management submit for one device by driving the per-area submitters in a
 * fixed order and merging their results into one OperationExecutionResult. The order is: simple
 * login key deletions, network groups, users, the remaining simple login key changes, then
 * authentication settings. Progress is reported at 20, 40, 60 and 80. The user controller and the
 * PAC controller are created lazily and shared by the submitters that need them. If the user
 * submit changes the credentials used to reach the device, they are stored and the device
 * controller is rebuilt before the later steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.Submit;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Security;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Submit
{
    public class SubmitUserManagementService
    {
        private readonly Lazy<ILogger<SubmitUserManagementService>> log = IoC.Instance().GetLazy<ILogger<SubmitUserManagementService>>();
        private readonly Lazy<IDeviceUsersManagementWorkerService> deviceUsersManagementService = IoC.Instance().GetLazy<IDeviceUsersManagementWorkerService>();
        private SubmitModel model;
        private IDeviceController deviceController;
        private DeviceAdaptorParams deviceAadaptorParams;
        private string deviceId;

        /// <summary>
        /// Log
        /// </summary>
        private ILogger<SubmitUserManagementService> Log()
        {
            return log.Value;
        }

        /// <summary>
        /// Device users management service
        /// </summary>
        /// <returns>The device users management service.</returns>
        private IDeviceUsersManagementWorkerService DeviceUsersManagementService()
        {
            return deviceUsersManagementService.Value;
        }

        /// <summary>
        /// The device data access.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

        /// <summary>
        /// The device data access.
        /// </summary>
        protected IDeviceDataAccess deviceDataAccess { get { return deviceDataAccessLazy.Value; } }

        public SubmitUserManagementService(string deviceId, SubmitModel model, DeviceAdaptorParams adaptorParams, IDeviceController controller)
        {
            this.deviceId = deviceId;
            this.model = model;
            this.deviceController = controller;
            this.deviceAadaptorParams = adaptorParams;
        }

        public OperationExecutionResult ExecuteOperation(MergePreference preference, Action<OperationProgressState> updateProgress)
        {
            if (model == null)
            {
                var message = $"Submit users model is empty. Device id - {deviceId}";
                Log().LogError(message);
                // A null model ends the run with an ErrorEditModelsIsNull result for UsersSubmit
                // before any progress is reported.
                return DeviceUsersManagementService().GetOperationTypeDependentErrorResult(OperationType.UsersSubmit, OperationStatusInfo.ErrorEditModelsIsNull, message, false);
            }

            updateProgress(OperationProgressState.Progress20);

            var name = deviceAadaptorParams.GetModelName();
            // The generation decides which PAC controller is created and whether the group
            // submitter considers itself supported.
            var generation = deviceController.GetDeviceGeneration(name, Log());

            var mergeResult = new List<MergeOperationResults>();

            // Both lambdas read the deviceAadaptorParams field itself. A controller first created
            // after IsNewCredentialsOnDevice changes its login fields therefore sees the new
            // values.
            var userController = new Lazy<IUserController>(() => VELRITIX.AccessDevice.UserController.UserController.GetController(deviceAadaptorParams, deviceId));
            var networkController = new Lazy<IPACController>(() => NetworkGroupWorkerService.CreateNetworkGroupController(deviceAadaptorParams, generation));

            var submitGroups = new SubmitNetworkGroups(networkController, name, generation, updateProgress);
            var submitUsers = new SubmitUsers(userController, deviceAadaptorParams, deviceId);
            var submitSimpleKeys = new SubmitSimpleLoginKeys(userController, deviceController);

            // First pass with onlyDelete set to true, so removals run before groups and users
            // change. Its result is kept aside and combined with the second pass below.
            var simpleLoginResultDelete = submitSimpleKeys.Submit(model.SubmitSimpleLoginKeyModel, preference, true);
            var resultGroup = submitGroups.Submit(model.SubmitNetworkGroupModel, preference);
            mergeResult.Add(resultGroup);
            updateProgress(OperationProgressState.Progress40);

            var resultUser = submitUsers.Submit(model.SubmitUserModel, preference);
            mergeResult.Add(resultUser);
            // The credential check runs only after a successful user submit, because
            // IsNewCredentialsOnDevice changes deviceAadaptorParams in place while it checks.
            if (resultUser != null && resultUser.GetResultStatus() == OperationStatus.OK && IsNewCredentialsOnDevice(deviceAadaptorParams, model.SubmitUserModel))
            {
                // Persists the new login for the device and builds a fresh device controller from
                // the updated parameters, so the authentication step below connects with them.
                deviceDataAccess.UpdateCredentials(deviceId, deviceAadaptorParams.IpAddress, deviceAadaptorParams.LoginUserName, deviceAadaptorParams.LoginPassword);
                deviceController = DeviceController.GetController(deviceAadaptorParams);
            }

            updateProgress(OperationProgressState.Progress60);

            // Second, full pass over the same simple login key model.
            var simpleLoginResult = submitSimpleKeys.Submit(model.SubmitSimpleLoginKeyModel, preference);

            // If the delete-only pass produced no result, the full-pass result is added on its
            // own. Otherwise the full-pass details are appended to the delete-pass result, and
            // that one result is added, so simple login keys appear once in the merge.
            if (simpleLoginResultDelete == null)
            {
                mergeResult.Add(simpleLoginResult);
            }
            else
            {
                simpleLoginResultDelete.AddOperationDetail(simpleLoginResult.SubOperationDetailedJsonResult);
                mergeResult.Add(simpleLoginResultDelete);
            }

            updateProgress(OperationProgressState.Progress80);

            // Built here rather than with the other submitters so it receives the device
            // controller that may have just been rebuilt. It shares networkController with the
            // group step.
            var submitAuthSettings = new SubmitAuthSettings(deviceId, deviceController, networkController, deviceAadaptorParams);
            // A non-null group result is passed on as HasNetworkGroupSubOperation.
            if (resultGroup != null)
            {
                submitAuthSettings.HasNetworkGroupSubOperation = true;
            }

            mergeResult.Add(submitAuthSettings.Submit(model.SubmitAuthenticationSettings, preference));

            return MergeOperationResults.GetMergedResult(mergeResult);
        }

        /// <summary>
        /// Checks whether the submitted users change the account held in deviceAadaptorParams, and
        /// if so writes the new login name or decrypted password into it. An edit of that account
        /// decides on its own: a new login or a password change returns true, anything else returns
        /// false without looking at new users. Example: login admin edited with UserNewLogin ops
        /// and no password change sets LoginUserName to ops and returns true.
        /// </summary>
        private bool IsNewCredentialsOnDevice(DeviceAdaptorParams deviceAadaptorParams, SubmitUserModel submitUserModel)
        {
            if (submitUserModel.EditUser != null)
            {
                var editedUser = submitUserModel.EditUser.FirstOrDefault(x => x.UserLogin == deviceAadaptorParams.LoginUserName);
                if (editedUser != null)
                {
                    if (editedUser.UserNewLogin != null || editedUser.IsChangePassword)
                    {
                        deviceAadaptorParams.LoginUserName = editedUser.UserNewLogin == null ? editedUser.UserLogin : editedUser.UserNewLogin;
                        if (editedUser.IsChangePassword)
                        {
                            var helper = new EncryptionDesHelper(false);
                            deviceAadaptorParams.LoginPassword = helper.Unprotect(editedUser.UserPassword);
                        }
                        return true;
                    }
                    return false;
                }
            }
            if (submitUserModel.NewUsers != null)
            {
                var newUser = submitUserModel.NewUsers.FirstOrDefault(x => x.UserLogin == deviceAadaptorParams.LoginUserName);
                if (newUser != null)
                {
                    var helper = new EncryptionDesHelper(false);
                    // A new user whose login matches the current one counts as a change only when
                    // its unprotected password differs from the stored password.
                    var newPassword = helper.Unprotect(newUser.UserPassword);
                    if (newPassword != deviceAadaptorParams.LoginPassword)
                    {
                        deviceAadaptorParams.LoginPassword = newPassword;
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
