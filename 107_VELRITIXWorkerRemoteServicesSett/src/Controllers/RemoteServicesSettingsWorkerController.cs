/*
 * Runs a remote-services settings task for one device. ExecuteRequestedOperation takes the
 * operation type, parameters and target from the task details, reports progress through the
 * callback, and passes the device id to the injected service; for a write it also passes the
 * settings decoded from JSON. One overload of CreateOperationExecutionResult folds the service's
 * per-sub-operation results into a single OperationExecutionResult. The other overload turns an
 * unknown operation type, or any exception thrown on the way, into an UnknownOperationError
 * result, so no exception leaves the method.
 */
using System;
using System.Linq;
using VELRITIX.Worker.RemoteServicesSettings.Helpers.Model;
using VELRITIX.Worker.RemoteServicesSettings.Services.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Service;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Worker.Base;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Worker.RemoteServicesSettings.Controllers
{
    /// <summary>
    /// The self-referencing type parameter lets the logger be typed to the concrete derived
    /// controller, and the base class receives both the request container and that logger.
    /// </summary>
    public class RemoteServicesSettingsWorkerController<T> : WorkerDependendController<T> where T : RemoteServicesSettingsWorkerController<T>
    {
        /// <summary>
        /// Performs the device reads and writes; both handled operation types go through it.
        /// </summary>
        private readonly IRemoteServicesSettingsWorkerService _service;

        public RemoteServicesSettingsWorkerController(IRequestContainer requestContainer, ILogger<T> logger,
            IRemoteServicesSettingsWorkerService service) : base(requestContainer, logger)
        {
            _service = service;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var operationType = operationDetails.OperationType;
            var operationsData = operationDetails.Parameters;
            var deviceId = operationDetails.Target;

            logger.LogDebug($@"ExecuteRequestedOperation(): OperationType = {operationType}; Target = {LogProtector.Hash(deviceId)}; TargetType = {operationDetails.TargetType}");

            // Progress goes to 20 percent before dispatch, to 40 percent just before the service
            // call, and to Completed once the call returns; the catch path returns without a
            // further update.
            operationProgressUpdateCallback.Invoke(new OperationProgressDetails { Progress = OperationProgressState.TwentyPercent });

            try
            {
                switch (operationType)
                {
                    case OperationType.ReadRemoteServicesSettings:
                        // The device id is passed through LogProtector.Hash here and in the log
                        // line above, instead of being logged raw.
                        logger.LogDebug("ExecuteRequestedOperation() deviceId = {0}", LogProtector.Hash(deviceId)); 
                        operationProgressUpdateCallback.Invoke(new OperationProgressDetails { Progress = OperationProgressState.FortyPercent });
                        var resultInfo = _service.GetSettings(deviceId);
                        operationProgressUpdateCallback.Invoke(new OperationProgressDetails { Progress = OperationProgressState.Completed });
                        return CreateOperationExecutionResult(resultInfo);
                    case OperationType.WriteRemoteServicesSettings:
                        // Parameters carries the settings as JSON. Malformed JSON throws here,
                        // before the service is called, and is reported by the catch block as
                        // UnknownOperationError.
                        var settings = JsonConvert.DeserializeObject<DeviceRemoteServicesSettings>(operationsData);
                        operationProgressUpdateCallback.Invoke(new OperationProgressDetails { Progress = OperationProgressState.FortyPercent });
                        var opResult = _service.SetSettings(deviceId, settings);
                        operationProgressUpdateCallback.Invoke(new OperationProgressDetails { Progress = OperationProgressState.Completed });
                        return CreateOperationExecutionResult(opResult);
                    default:
                        logger.LogError($@"ExecuteRequestedOperation(): No matching operation type found for OperationType = {operationType}");
                        operationProgressUpdateCallback.Invoke(new OperationProgressDetails { Progress = OperationProgressState.Completed });
                        // An unrecognised type still moves progress to Completed, but the result
                        // is Failed because UnknownOperationError is not Success.
                        return CreateOperationExecutionResult(OperationStatusInfo.UnknownOperationError);
                }
            }
            catch (Exception e)
            {
                logger.LogError(e, "ExecuteRequestedOperation(): Exception occurred during operation executing");
                return CreateOperationExecutionResult(OperationStatusInfo.UnknownOperationError);
            }
        }

        /// <summary>
        /// Maps a single status to a result: only Success gives Completed, and any other status
        /// gives Failed, with the status itself kept as StatusInfo.
        /// </summary>
        private OperationExecutionResult CreateOperationExecutionResult(OperationStatusInfo resultInfo) =>
            new()
            {
                Status = resultInfo == OperationStatusInfo.Success ? OperationExecutionStatus.Completed : OperationExecutionStatus.Failed,
                StatusInfo = resultInfo
            };
        /// <summary>
        /// Folds the per-sub-operation statuses into one result. If any entry is not Success, the
        /// result is Failed and carries the first failing status the dictionary enumerates;
        /// otherwise it is Completed with Success, which includes an empty dictionary. For example,
        /// {A: Success, B: E} gives Failed with E. The sub-operation details are attached in both
        /// cases.
        /// </summary>
        private OperationExecutionResult CreateOperationExecutionResult(RemoteServicesSettingResults results)
        {
            var hasFailures = results.statusInfo.Any(pair => pair.Value != OperationStatusInfo.Success);

            return new OperationExecutionResult()
            {
                Status = hasFailures ? OperationExecutionStatus.Failed : OperationExecutionStatus.Completed,
                StatusInfo = hasFailures
                                ? results.statusInfo.Where(pair => pair.Value != OperationStatusInfo.Success)
                                           .Select(pair => pair.Value)
                                           .First()
                                : OperationStatusInfo.Success,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = results.subOperations
                }
            };
        }
    }
}
