/*
 * Submits new, edited and deleted device users to one device through the worker service. It plugs
 * into the base class's Submit. A model whose user lists are all empty is skipped, and support is
 * decided from the adaptor's model name. On failure, each user in the model is listed in the error
 * result with the status chosen by the base class. The user controller comes from a lazily
 * supplied instance. When that instance cannot be created, a controller built from the adaptor
 * parameters and device id is used instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.Submit.Abstract;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Submit
{
    /// <remarks/>
    public class SubmitUsers : SubmitUserManagementEntries<SubmitUserModel>
    {
        private readonly Lazy<IUserController> _userControllerLazy;
        private readonly DeviceAdaptorParams _adaptorParams;
        private readonly string _deviceId; 
        private readonly Lazy<IDeviceUsersManagementWorkerService> _deviceUsersManagementWorkerServiceLazy = IoC.Instance().GetLazy<IDeviceUsersManagementWorkerService>();

        private IDeviceUsersManagementWorkerService WorkerServiceLazy
        {
            get
            {
                return _deviceUsersManagementWorkerServiceLazy.Value;
            }
        }

        /// <remarks/>
        public SubmitUsers(Lazy<IUserController> userController, DeviceAdaptorParams adaptorParams, string deviceId)
        {
            _userControllerLazy = userController;
            _adaptorParams = adaptorParams;
            _deviceId = deviceId;
        }


        /// <summary>
        /// Null lists and empty lists are treated alike; one non-empty list among NewUsers,
        /// EditUser and DeleteUsers is enough to submit.
        /// </summary>
        protected override bool IsNotEmptyModel(SubmitUserModel model)
        {
            if (!base.IsNotEmptyModel(model))
            {
                return false;
            }

            // all user lists are empty, so there is nothing to submit
            if ((model.NewUsers == null || !model.NewUsers.Any()) &&
                (model.EditUser == null || !model.EditUser.Any()) &&
                (model.DeleteUsers == null || !model.DeleteUsers.Any()))
            {
                return false;
            }

            return true;
        }

        protected override MergeOperationResults ExecuteOperation(SubmitUserModel model, MergePreference preference, bool onlyDelete = false)
        {
            IUserController controller = null;

            Logger.LogDebug("SubmitUsers. Start execute operation");
            try
            {
                // Reading Value creates the controller. If creation throws, the catch builds one
                // directly instead.
                controller = _userControllerLazy.Value;
            }
            catch (Exception)
            {
                // The fallback controller is built from the same adaptor parameters and device id
                // given to the constructor.
                return WorkerServiceLazy.Submit(VELRITIX.AccessDevice.UserController.UserController.GetController(_adaptorParams, _deviceId), model, preference);
            }

            // Exceptions from the worker service call are not caught here and reach the mapping in
            // the base Submit.
            return WorkerServiceLazy.Submit(controller, model, preference);
        }

        protected override bool IsOperationSupported()
        {
            // Support depends only on the model name, not on the device id.
            return VELRITIX.AccessDevice.UserController.UserController.CheckSupportedModel(_adaptorParams.GetModelName());
        }

        protected override MergeOperationResults CreateErrorResult(SubmitUserModel model, OperationStatusInfo errorStatus)
        {
            // Each user from the three lists gets one detail with the same status. For example,
            // two new users and one deleted user give three details: two UserAdded and one
            // UserDeleted.
            var result = new MergeOperationResults(SubmitOperationTypeResult.Error);
            AddUserExportItemToDetails(result, model.NewUsers, errorStatus, SubOperationType.UserAdded);
            AddUserExportItemToDetails(result, model.EditUser, errorStatus, SubOperationType.UserChanged);
            AddUserExportItemToDetails(result, model.DeleteUsers, errorStatus, SubOperationType.UserDeleted);

            return result;
        }

        private void AddUserExportItemToDetails(MergeOperationResults result, IEnumerable<DeviceUser> users, OperationStatusInfo status, SubOperationType operationType)
        {
            // Null or empty lists add nothing.
            if (users == null || !users.Any())
            {
                return;
            }

            foreach (var user in users)
            {
                // Each detail identifies its user by user name and login only.
                result.AddOperationDetail(operationType, user.UserName, user.UserLogin, status);
            }
        }
    }
}
