/*
 * Submits added, edited and deleted network groups through a PAC controller as one step of a
 * users-management submit. The controller arrives lazily and is only created when ExecuteOperation
 * calls the network group worker service, which also receives the progress callback. Support
 * requires a Gen6 device whose model the SNMP PAC controller accepts. PAC authentication and
 * controller exceptions are turned into error results that give every group in the model the same
 * status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AuthenticationSettings;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceUsersManagement.Services.Abstract;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using VELRITIX.Worker.DeviceUsersManagement.Services.Submit.Abstract;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Submit
{
    public class SubmitNetworkGroups : SubmitUserManagementEntries<SubmitNetworkGroupModel>
    {
        private Lazy<IPACController> pacController;
        private string modelName;
        private DeviceGeneration generation;
        /// <summary>
        /// Passed unchanged to the worker service's Submit so it can report progress while groups
        /// are applied.
        /// </summary>
        private Action<OperationProgressState> updateProgress;

        private readonly Lazy<INetworkGroupWorkerService> networkGroupService = IoC.Instance().GetLazy<INetworkGroupWorkerService>();
        private INetworkGroupWorkerService PacService()
        {
            return networkGroupService.Value;
        }

        public SubmitNetworkGroups(Lazy<IPACController> controller, string modelName, 
                                   DeviceGeneration generation, Action<OperationProgressState> updateProgress)
            : base()
        {
            this.pacController = controller;
            this.generation = generation;
            this.modelName = modelName;
            this.updateProgress = updateProgress;
        }

        protected override bool IsNotEmptyModel(SubmitNetworkGroupModel model)
        {
            var isNotNull = base.IsNotEmptyModel(model);
            if (!isNotNull)
            {
                return false;
            }
            // A null list counts as empty, and any one list with at least one entry is enough.
            return (model.AddedGroups != null && model.AddedGroups.Any()) || (model.DeletedGroups != null && model.DeletedGroups.Any()) || (model.EditedGroups != null && model.EditedGroups.Any());
        }
        protected override MergeOperationResults ExecuteOperation(SubmitNetworkGroupModel model, MergePreference preference,bool onlyDelete = false)
        {
            Logger.LogDebug("SubmitNetworkGroups. Start execute operation");

            try
            {
                // pacController.Value is read inside the try, so a PAC exception raised while the
                // lazy controller is first built is handled by the catches below as well.
                // Exceptions of other types are not caught here.
                return PacService().Submit(pacController.Value, model, preference, updateProgress);
            }
            catch (PACAuthenticationException e)
            {
                Logger.LogError("PACAuthenticationException(). e - {0}", e);
                // An authentication failure becomes access-denied for every group in the model.
                return CreateErrorResult(model, OperationStatusInfo.ErrorAccessDenied);
            }
            catch (PACControllerException e)
            {
                Logger.LogError("PACControllerException(). ex - {0}", e);
                // Other controller failures keep their specific error code, which the private
                // overload maps to an OperationStatusInfo.
                return CreateErrorResult(model, e.ErrorCode);
            }
        }

        protected override bool IsOperationSupported()
        {
            // generation is tested against the Gen6 bit with a mask. A value without that bit
            // returns false without consulting the model name.
            if ((generation & DeviceGeneration.Gen6) == DeviceGeneration.Gen6)
            {
                return SnmpPACController.CheckSupportedModel(modelName);
            }

            return false;
        }

        protected override MergeOperationResults CreateErrorResult(SubmitNetworkGroupModel model, OperationStatusInfo status)
        {
            // Adds one detail per group, in the order added, edited, deleted, all with the same
            // status. The result type is Group even when every list is empty.
            var mergeOperationResults = new MergeOperationResults(SubmitOperationTypeResult.Group);
            AddOperationDetails(mergeOperationResults, model.AddedGroups, status, SubOperationType.AddNetworkGroup);
            AddOperationDetails(mergeOperationResults, model.EditedGroups, status, SubOperationType.EditNetworkGroup);
            AddOperationDetails(mergeOperationResults, model.DeletedGroups, status, SubOperationType.DeleteNetworkGroup);
            return mergeOperationResults;
        }

        private MergeOperationResults CreateErrorResult(SubmitNetworkGroupModel model, NetworkGroupErrorCode code)
        {
            // Translates the controller's error code through the shared
            // NetworkGroupErrorStatusMap, then reuses the status-based overload.
            var errorStatus = NetworkGroupErrorStatusMap.GetInstance().GetOperationStatus(code);
            return CreateErrorResult(model, errorStatus);
        }

        private void AddOperationDetails(MergeOperationResults operationResults, IEnumerable<NetworkGroup> networks, OperationStatusInfo status, SubOperationType type)
        {
            if (networks == null || !networks.Any())
            {
                return;
            }

            foreach (var network in networks)
            {
                // Each detail records the group name and its GroupId converted to a string.
                operationResults.AddOperationDetail(type, network.Name, network.GroupId.ToString(), status);
            }
        }
    }
}
