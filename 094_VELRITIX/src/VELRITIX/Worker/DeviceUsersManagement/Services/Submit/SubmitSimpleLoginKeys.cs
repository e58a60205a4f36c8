/*
 * Submits simple login key additions, edits and removals through a user controller as one step of
 * a users-management submit. Support is decided by reading one fixed property from the device
 * controller and requiring a successful, non-empty list. The submit itself goes to the simple
 * login key worker service. The onlyDelete flag is forwarded, so a caller can run a delete-only
 * pass and later a full pass with the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.Submit.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Submit
{
    public class SubmitSimpleLoginKeys : SubmitUserManagementEntries<SubmitSimpleLoginKeyModel>
    {
        /// <summary>
        /// Device property id that IsOperationSupported reads to fetch the simple login list.
        /// </summary>
        private const int SimpleLoginListPropertyKey = 2104381;

        private IDeviceController deviceController;
        private readonly Lazy<IDeviceSimpleLoginKeyWorkerService> simpleLoginKeyService = IoC.Instance().GetLazy<IDeviceSimpleLoginKeyWorkerService>();
        private Lazy<IUserController> usersController;

        private IDeviceSimpleLoginKeyWorkerService SimpleLoginKeyService()
        {
            return simpleLoginKeyService.Value;
        }

        public SubmitSimpleLoginKeys(Lazy<IUserController> userController, IDeviceController controller)
        {
            this.usersController = userController;
            this.deviceController = controller;
        }

        protected override MergeOperationResults ExecuteOperation(SubmitSimpleLoginKeyModel model, MergePreference preference, bool onlyDelete = false)
        {
            Logger.LogDebug("SubmitSimpleLoginKeys. Start execute operation");
            // Reading usersController.Value creates the user controller here if no earlier holder
            // of the same lazy has done so. onlyDelete is passed through for the service to decide
            // which changes to apply.
            return SimpleLoginKeyService().SubmitSimpleKeys(usersController.Value, model, preference, onlyDelete);
        }

        protected override bool IsOperationSupported()
        {
            // The property value is cast to RequestResult. The device supports simple login keys
            // only when the read returned a result, its error code is 0 and its vector holds at
            // least one entry. Any other error code, or an empty or null vector, means
            // unsupported.
            var simpleLoginKeys = (RequestResult)deviceController.GetProperty(SimpleLoginListPropertyKey);
            return simpleLoginKeys != null && simpleLoginKeys.getError() == 0 
                                           && simpleLoginKeys.VectorValue != null 
                                           && simpleLoginKeys.VectorValue.Count > 0;
        }

        protected override bool IsNotEmptyModel(SubmitSimpleLoginKeyModel model)
        {
            var isNotNull = base.IsNotEmptyModel(model);
            if (!isNotNull)
            {
                return false;
            }
            // A null list counts as empty, and any single non-empty list makes the model worth
            // submitting.
            return (model.AddValues != null && model.AddValues.Any()) ||
                   (model.EditValues != null && model.EditValues.Any()) ||
                    (model.RemoveValues != null && model.RemoveValues.Any());
        }
        protected override MergeOperationResults CreateErrorResult(SubmitSimpleLoginKeyModel model, OperationStatusInfo errorStatus)
        {
            var result = new MergeOperationResults(SubmitOperationTypeResult.SimpleLoginKeys);
            AddOperationDetails(result, model.AddValues, errorStatus, SubOperationType.AddSimpleLoginKey);
            AddOperationDetails(result, model.EditValues, errorStatus, SubOperationType.EditSimpleLoginKey);
            AddOperationDetails(result, model.RemoveValues, errorStatus, SubOperationType.DeleteSimpleLoginKey);
            return result;
        }

        private void AddOperationDetails(MergeOperationResults operationResults, IEnumerable<SimpleLoginValue> values, OperationStatusInfo status, SubOperationType type)
        {
            if (values == null || !values.Any())
            {
                return;
            }

            foreach (var value in values)
            {
                // Each error detail names the value and uses its LoginUserName as the id, in the
                // order add, edit, remove.
                operationResults.AddOperationDetail(type, value.Name, value.LoginUserName, status);
            }
        }
    }
}
