/*
 * Runs worker operations aimed at one gateway device, named by the operation's Target. After
 * checking that a target is present, it dispatches on the operation type to a registration path or
 * a data-posting path. Each path gets adaptor parameters from the service, builds a device
 * controller from them and checks the connection before delegating the actual work back to the
 * service. The service receives a progress action that relays reports to the worker's callback.
 * Every outcome is shaped by GetOperationResult into an OperationExecutionResult holding a single
 * sub-operation entry, and several outcomes also write an audit event.
 */
using System;
using VELRITIX.Worker.GatewayDeviceRegistration.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Worker.GatewayDeviceRegistration.Controllers
{
    /// <summary>
    /// Derived controllers pass themselves as T, so the logger handed to the base class is typed to
    /// the concrete controller.
    /// </summary>
    public abstract class GatewayDeviceRegistrationWorkerController<T> : WorkerDependendController<T> where T : GatewayDeviceRegistrationWorkerController<T>
    {
        /// <summary>
        /// Supplies adaptor parameters, status updates and the registration and posting work; it is
        /// shared by both operation paths.
        /// </summary>
        private readonly IGatewayDeviceRegistrationWorkerService _service;
        private readonly IAuditLogManager _auditLogManager;

        #region constructors

        protected GatewayDeviceRegistrationWorkerController(IRequestContainer requestContainer, ILogger<T> logger, IGatewayDeviceRegistrationWorkerService service, IAuditLogManager auditLogManager)
            : base(requestContainer, logger)
        {
            _service = service;
            _auditLogManager = auditLogManager;
        }

        #endregion

        #region controller foundation methods

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug("GatewayDeviceRegistrationWorkerController.ExecuteRequestedOperation() started.");

            OperationExecutionResult result = null;

            // A null or empty target fails at once with IgnoreRetrySettings set and a failed audit
            // event, and no service call is made.
            if (string.IsNullOrEmpty(operationDetails.Target))
            {
                logger.LogDebug($"GatewayDeviceRegistrationWorkerController.{nameof(ExecuteRequestedOperation)}() returned {result}");
                result = GetOperationResult(OperationExecutionStatus.Failed, OperationStatusInfo.Reconfig_MissingDeviceId, true);
                _auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.GatewayReset, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Failed, "Gateway");
                return result;
            }

            switch (operationDetails.OperationType)
            {
                case OBROVIK.Utility.DomainModel.Service.OperationType.GatewayDeviceRegistration:
                    result = RegisterDevice(operationDetails, operationProgressUpdateCallback);
                    break;
                case OBROVIK.Utility.DomainModel.Service.OperationType.SendStatusUpdate:
                    result = PostDeviceData(operationDetails, operationProgressUpdateCallback);
                    break;
                // Any other operation type returns a failed UnhandledException result directly, so
                // it skips the closing debug log and writes no audit event.
                default:
                    return new OperationExecutionResult { Status = OperationExecutionStatus.Failed, StatusInfo =  OperationStatusInfo.UnhandledException, IgnoreRetrySettings = true };
            }

            logger.LogDebug($"GatewayDeviceRegistrationWorkerController.{nameof(ExecuteRequestedOperation)}() returned {result}");

            return result;
        }

        /// <summary>
        /// Follows the same steps as RegisterDevice but calls PostDataToDORDALIX. An audit event is
        /// written only when the device is not connected.
        /// </summary>
        private OperationExecutionResult PostDeviceData(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            string deviceId = operationDetails.Target;
            logger.LogDebug("Post device data " + LogProtector.Hash(deviceId));
            DeviceAdaptorParams deviceAdaptorParams = _service.GetAdaptorsParams(deviceId);
            IDeviceController deviceController = DeviceController.GetController(deviceAdaptorParams);

            // An unreachable device is marked NotRegistered in the service before returning. The
            // result ignores retry settings, so the base class does not retry it.
            if (!deviceController.IsDeviceConnected(logger))
            {
                logger.LogWarning("Registering ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);

                _service.UpdateDeviceStatus(deviceId, VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.NotRegistered);
                _auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.GatewayReset, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Failed, "Gateway");
                return GetOperationResult(OperationExecutionStatus.Failed, OperationStatusInfo.NotConnected, true);
            }

            // The lambda relays every progress report the service raises to the worker callback
            // while the post runs.
            OperationStatusInfo resultStatusInfo = _service.PostDataToDORDALIX(deviceId, deviceController, (operationProgressDetails) =>
            {
                operationProgressUpdateCallback(operationProgressDetails);
            });
            // Completed is reported once the service returns, whatever status it gave back.
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            // Any status other than S_OK becomes Failed, with the service's status as the reason.
            // Retry settings stay in force here, unlike the not-connected case.
            if (resultStatusInfo != OperationStatusInfo.S_OK)
            {
                return GetOperationResult(OperationExecutionStatus.Failed, resultStatusInfo);
            }

            return GetOperationResult(OperationExecutionStatus.Success, resultStatusInfo);
        }

        /// <summary>
        /// Resolves the device's controller and requires a live connection, then lets the service
        /// register the device. It writes an audit event for every outcome, failed or successful.
        /// </summary>
        private OperationExecutionResult RegisterDevice(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            string deviceId = operationDetails.Target;
            logger.LogDebug("Register " + LogProtector.Hash(deviceId));
            DeviceAdaptorParams deviceAdaptorParams = _service.GetAdaptorsParams(deviceId);
            IDeviceController deviceController = DeviceController.GetController(deviceAdaptorParams);

            if (!deviceController.IsDeviceConnected(logger))
            {
                logger.LogWarning("Registering ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);

                _service.UpdateDeviceStatus(deviceId, VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.NotRegistered);
                _auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.GatewayReset, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Failed, "Gateway");
                return GetOperationResult(OperationExecutionStatus.Failed, OperationStatusInfo.NotConnected, true);
            }

            // Registration progress from the service is relayed unchanged to the worker callback.
            OperationStatusInfo resultStatusInfo = _service.RegisterDevice(deviceId, deviceController, (operationProgressDetails) =>
            {
                operationProgressUpdateCallback(operationProgressDetails);
            });
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            // A non-S_OK result is audited as Failed and returned as a failed operation that still
            // honours retry settings. Only S_OK reaches the success audit below.
            if (resultStatusInfo != OperationStatusInfo.S_OK)
            {
                _auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.GatewayReset, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Failed, "Gateway");
                return GetOperationResult(OperationExecutionStatus.Failed, resultStatusInfo);
            }
            _auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.GatewayReset, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Success, "Gateway");
            return GetOperationResult(OperationExecutionStatus.Success, resultStatusInfo);
        }

        /// <summary>
        /// Wraps a status pair into the worker result. For example, (Failed, NotConnected, true)
        /// yields Status Failed, IgnoreRetrySettings true and one sub-operation of type
        /// GetDeviceData with Result Fail and Reason NotConnected.
        /// </summary>
        private OperationExecutionResult GetOperationResult(OperationExecutionStatus operationStatus, OperationStatusInfo operationStatusInfo, bool ignoreRetrySettings = false,  bool performImmediateRetry = false)
        {
            var result = new OperationExecutionResult
            {
                Status = operationStatus,
                StatusInfo = operationStatusInfo,
                IgnoreRetrySettings = ignoreRetrySettings,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                                {
                                    new SubOperationDetailedJSONResult
                                    {
                                        // Both operation types report the same sub-operation type.
                                        // Result is Success only when the overall status is
                                        // Success and Fail otherwise.
                                        Type = SubOperationType.GetDeviceData,
                                        Result = operationStatus == OperationExecutionStatus.Success ? OperationStatus.Success : OperationStatus.Fail,
                                        Reason = operationStatusInfo
                                    }
                                },
                }
            };
            return result;
        }

        #endregion

    }
}
