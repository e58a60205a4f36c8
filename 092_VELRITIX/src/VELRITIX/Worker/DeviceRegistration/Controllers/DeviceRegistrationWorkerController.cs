/*
 * Runs one device registration or unregistration request for a worker and turns the outcome into
 * an `OperationExecutionResult`. Before dispatching, it checks preconditions in a fixed order: the
 * target must be non-empty, the device must not be a local agent, the brand must be Jalrovik, the
 * device must not be offline, and the agent version must be supported. The actual work goes to
 * `IDeviceRegistrationWorkerService`, and failures and successes are written to the audit log. A
 * local `CreateResult` sets retry and chain flags per case.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Service.Device.Filters.Services;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Diagnostics;

namespace VELRITIX.Worker.DeviceRegistration.Controllers
{ 
    /// <summary>
    /// The self-referencing constraint makes `T` the concrete controller type, which types the
    /// `ILogger&lt;T&gt;` passed to the base class.
    /// </summary>
    public abstract class DeviceRegistrationWorkerController<T> : WorkerDependendController<T> where T : DeviceRegistrationWorkerController<T>
    {
        private readonly IDeviceRegistrationWorkerService _service;
        
        /// <summary>
        /// Every event written here uses the same actor `admin`, event type and `Direct` source;
        /// only the outcome differs.
        /// </summary>
        private readonly IAuditLogManager _auditLogManager;

        protected DeviceRegistrationWorkerController(IRequestContainer requestContainer, ILogger<T> logger, IDeviceRegistrationWorkerService service, IAuditLogManager auditLogManager) : base(requestContainer, logger)
        {
            _service = service;
            _auditLogManager = auditLogManager;
        }

        /// <summary>
        /// 執行相應工作
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var operationType = operationDetails.OperationType;

            Stopwatch timer = new Stopwatch();
            timer.Start();
            logger.LogDebug($"ExecuteRequestedOperation() OperationType={operationDetails.OperationType}; Target={operationDetails.Target};" +
                $"TargetType={operationDetails.TargetType}, StartTime=" +
                $"{DateTime.Now.ToString("yyyy - MM - dd HH: mm:ss.fff")}");

            
            // An empty or null target is audited as a failure and ends with `ignoreRetrySettings`
            // set, so this request is not retried.
            if (string.IsNullOrEmpty(operationDetails.Target))
            {
                logger.LogDebug($"ExecuteRequestedOperation(): operationDetails.Target is empty: OperationType={operationDetails.OperationType}");
                _auditLogManager.WriteEvent("admin", AuditEventType.RemoteRegistrationServerSentDeviceInAgentReport, AuditOutcome.Failed, "Direct");
                return CreateResult(OperationStatusInfo.ErrorNoDataReceived, ignoreRetrySettings: true);
            } 

            var targetDeviceId = operationDetails.Target;

            logger.LogDebug($"ExecuteRequestedOperation(): GetAddaptorsParams: {operationDetails.OperationType}, {operationDetails.Target}");
            var deviceAdaptorParams = _service.GetAddaptorsParams(targetDeviceId);
            // Local device agents are rejected before any controller is created, with no audit
            // entry and default retry flags.
            if (deviceAdaptorParams.IsLocalDeviceAgent)
            {
                return CreateResult(OperationStatusInfo.NotRegisteredDevice);
            }
            logger.LogDebug($"ExecuteRequestedOperation(): GetController: {operationDetails.OperationType}, {operationDetails.Target}");
            var deviceController = DeviceController.GetController(deviceAdaptorParams);
            logger.LogDebug($"ExecuteRequestedOperation(): GetDeviceStatus: {operationDetails.OperationType}, {operationDetails.Target}");
            // The status is read before the brand check, so non-Jalrovik devices are still queried
            // even though they are rejected next.
            var deviceStatus = deviceController.GetDeviceStatus();
            logger.LogDebug($"ExecuteRequestedOperation(): GetDeviceStatus={deviceStatus}: {operationDetails.OperationType}, {operationDetails.Target}");
            if (!DeviceFilterInfo.IsJalrovik(deviceAdaptorParams.BrandName))
            {
                logger.LogDebug($"ExecuteRequestedOperation(): Not Jalrovik, {deviceAdaptorParams.BrandName}: {operationDetails.OperationType}, {operationDetails.Target}");
                // Setting `continueTargetExecutionChain` lets the remaining targets run even
                // though this device is skipped without retries.
                return CreateResult(OperationStatusInfo.OperationNotSupportedByDevice, ignoreRetrySettings: true, continueTargetExecutionChain: true);
            }
            if (deviceStatus == DeviceStatus.Offline)
            {
                logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);
                // Only the offline case writes the status back through the service; the result
                // leaves the retry flags at their defaults.
                _service.UpdateDeviceStatus(targetDeviceId, deviceStatus);
                return CreateResult(OperationStatusInfo.DeviceOffline);
            }

            if (DeviceAgentVersionService.GetDeviceAgentVersion(targetDeviceId) == DeviceAgentVersionSupport.VersionNoSupport)
            {
                return CreateResult(OperationStatusInfo.AgentVersionNotSupported);
            }

            // Any operation type other than `Register` or `Unregister` keeps this value, so it
            // falls into the failure branch below.
            var operationStatus = OperationStatusInfo.UnsupportedOperation;
            switch (operationType)
            {
                case OperationType.Register: 
                    operationStatus = _service.RegisterDevice(targetDeviceId, deviceAdaptorParams, operationDetails.Parameters);
                    break;
                case OperationType.Unregister: 
                    operationStatus = _service.UnregisterDevice(targetDeviceId, deviceAdaptorParams, operationDetails.Parameters);
                    break;
                default:
                    break;
            }
            // Any status other than `Success`, including service errors and unsupported types, is
            // audited as failed and lets the chain continue.
            if (operationStatus != OperationStatusInfo.Success)
            {
                _auditLogManager.WriteEvent("admin", AuditEventType.RemoteRegistrationServerSentDeviceInAgentReport, AuditOutcome.Failed, "Direct");
                return CreateResult(operationStatus, continueTargetExecutionChain: true);
            }

            // The progress callback fires only on success, after the service call has returned.
            operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Finished });

            var ret = CreateResult(operationStatus);

            _auditLogManager.WriteEvent("admin", AuditEventType.RemoteRegistrationServerSentDeviceInAgentReport, AuditOutcome.Success, "Direct");

            // The timer is stopped and logged only on the success path; every early return skips
            // the elapsed-time log.
            timer.Stop();
            logger.LogDebug($"ExecuteRequestedOperation device registration operation={operationDetails.OperationType}, time={timer.Elapsed.TotalSeconds}");

            return ret;

            // `Status` is `Success` only for `OperationStatusInfo.Success`; flags passed as null
            // leave the result's own defaults in place.
            OperationExecutionResult CreateResult(OperationStatusInfo operationStatus, bool? ignoreRetrySettings = null, bool? continueTargetExecutionChain = null)
            {
                var result = new OperationExecutionResult
                {
                    Status = operationStatus == OperationStatusInfo.Success ? OperationExecutionStatus.Success : OperationExecutionStatus.Error,
                    StatusInfo = operationStatus
                };

                if (ignoreRetrySettings.HasValue)
                {
                    result.IgnoreRetrySettings = ignoreRetrySettings.Value;
                }

                if (continueTargetExecutionChain.HasValue)
                {
                    result.ContinueTargetExecutionChain = continueTargetExecutionChain.Value;
                }

                return result;
            }
        }
    }
}
