/*
 * Runs device-list worker operations: the base worker calls ExecuteRequestedOperation, which picks
 * delete or include by operation type and passes the JSON parameters to the matching private
 * method. Each method reports Preparation, calls IDeviceListWorkerService, writes audit entries
 * for the requesting user, reports Completion and returns a status. Delete first narrows the ids
 * to those the service accepts and reports Execution before deleting, while include goes straight
 * to the service. A failed service call writes one failed audit event and returns Failed without a
 * Completion report.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Worker.DeviceList.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Linq;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Worker.DeviceList.Controllers
{
    /// <summary>
    /// The base class implementing operation execution flow of Device List Worker actions.
    /// </summary>
    public class DeviceListWorkerController<T> : WorkerDependendController<T> where T : DeviceListWorkerController<T>
    {
        /// <summary>
        /// Does the batched data work for both operations, and is shared by them.
        /// </summary>
        private readonly IDeviceListWorkerService _service;
        /// <summary>
        /// Receives the per-user audit entries, both for single failure events and for sessions of
        /// success entries.
        /// </summary>
        private readonly IAuditLogManager _auditLogManager;

        /// <summary>
        /// Initializes the DeviceListWorkerController instance.
        /// </summary>
        public DeviceListWorkerController(IRequestContainer requestContainer, IDeviceListWorkerService service,
            ILogger<T> logger, IAuditLogManager auditLogManager) : 
            base(requestContainer, logger)
        {
            _service = service;
            _auditLogManager = auditLogManager;
        }

        /// <summary>
        /// Dispatches on OperationType; any type other than DeleteDevices or IncludeDevices leaves
        /// result null, and that null is returned to the caller.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback progressCallBack)
        {
            OperationExecutionResult result = null;
            logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}",
                operationDetails.OperationType, operationDetails.Target, operationDetails.TargetType,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            switch (operationDetails.OperationType)
            {
                case OperationType.DeleteDevices:
                    result = DeleteDevices(operationDetails.Parameters, progressCallBack);
                    break;
                case OperationType.IncludeDevices:
                    result = IncludeDevices(operationDetails.Parameters, progressCallBack);
                    break;
            }
            return result;
        }

        /// <summary>
        /// The parameters are deserialized before the Preparation progress is reported, so a parse
        /// failure occurs before any callback is made.
        /// </summary>
        private OperationExecutionResult DeleteDevices(string parametersJson, OperationProgressUpdateCallback progressCallBack)
        {
            var currentPhaseExecutionState = new OperationProgressDetails { Progress = OperationProgressState.Preparation };

            var parameters = JsonHelpers.CreateFromJsonString<DeleteDeviceParams>(parametersJson);

            progressCallBack(currentPhaseExecutionState);
            var validDeviceIdsForDeletion = _service.FilterValidDeviceIdsForDeletion(parameters.DeviceIds);

            // If no ids are left to delete (a null or empty filter result), the operation ends as
            // Completed_with_warnings, with no Execution or Completion progress and no audit
            // entry.
            if (validDeviceIdsForDeletion == null || !validDeviceIdsForDeletion.Any())
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Completed_with_warnings
                };

            progressCallBack(new OperationProgressDetails { Progress = OperationProgressState.Execution });
            // The service deletes in batches and returns false at the first batch that fails.
            var operationSucceeded = _service.DeleteDevices(validDeviceIdsForDeletion);
            if (!operationSucceeded)
            {
                logger.LogError("DeleteDevices(). Operation failed!");
                // A failure is audited once for the whole request, with a single empty string as
                // the event's detail argument.
                _auditLogManager.WriteEvent(parameters.User, AuditEventType.DevicesDeleted, AuditOutcome.Failed, 
                    new string[] { string.Empty });
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed, 
                    StatusInfo = OperationStatusInfo.OperationExecutionError
                };
            }
            else
            {
                // The using block disposes the session after the loop; one success entry is
                // written per id in parameters.DeviceIds, the request list, rather than per id in
                // the filtered list.
                using (AuditLogSession auditLogSession = _auditLogManager.CreateAuditLogSession(parameters.User))
                {
                    foreach (var deviceId in parameters.DeviceIds)
                        auditLogSession.Write(AuditEventType.DevicesDeleted, AuditOutcome.Success, deviceId);
                }
            }

            progressCallBack(new OperationProgressDetails {Progress = OperationProgressState.Completion});
            return new OperationExecutionResult { Status = OperationExecutionStatus.Completed };
        }
        /// <summary>
        /// Same shape as DeleteDevices, but without filtering and without an Execution progress
        /// report; a null or empty id list makes the service return false, so the operation ends as
        /// Failed.
        /// </summary>
        private OperationExecutionResult IncludeDevices(string parametersJson, OperationProgressUpdateCallback progressCallBack)
        {
            var currentPhaseExecutionState = new OperationProgressDetails { Progress = OperationProgressState.Preparation };
            var parameters = JsonHelpers.CreateFromJsonString<IncludeDeviceParams>(parametersJson);
            progressCallBack(currentPhaseExecutionState);
            var operationSucceeded = _service.IncludeDevices(parameters.DeviceIds);
            if (!operationSucceeded)
            {
                logger.LogError("IncludeDevices(). Operation failed!");
                _auditLogManager.WriteEvent(parameters.User, AuditEventType.DevicesIncluded, AuditOutcome.Failed, new string[] { string.Empty });
                return new OperationExecutionResult { Status = OperationExecutionStatus.Failed, StatusInfo = OperationStatusInfo.OperationExecutionError };
            }
            else
            {
                using (AuditLogSession auditLogSession = _auditLogManager.CreateAuditLogSession(parameters.User))
                {
                    foreach (var deviceId in parameters.DeviceIds)
                        auditLogSession.Write(AuditEventType.DevicesIncluded, AuditOutcome.Success, deviceId);
                }
            }

            progressCallBack(new OperationProgressDetails { Progress = OperationProgressState.Completion });
            return new OperationExecutionResult { Status = OperationExecutionStatus.Completed };
        }
    }
}
