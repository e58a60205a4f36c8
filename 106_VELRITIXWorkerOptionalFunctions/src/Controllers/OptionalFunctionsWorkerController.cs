/*
 * Runs optional-function tasks against one device for the worker. The entry override first returns
 * an error if the device is deleted. Next it returns any result from the filter validation. It
 * then resolves the adaptor parameters and a device controller and checks the connection. After
 * that it dispatches by operation type to a get-list path, an activation path, or an error result
 * for any other type. The get-list and activation paths pass their result through
 * SetupIgnoreRetrySettings in a finally block, which decides whether an error result bypasses the
 * retry settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.OptionalFunctionsController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Worker.OptionalFunctions.Service.Abstract;
using VELRITIX.Worker.OptionalFunctions.Service.Helpers;
using VELRITIX.Worker.OptionalFunctions.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Newtonsoft.Json;
using Util = VELRITIX.Worker.OptionalFunctions.Services.Util;

namespace VELRITIX.Worker.OptionalFunctions.Controllers
{
    /// <summary>
    /// The self-referencing constraint means T is the concrete derived controller, which also types
    /// the logger passed to the base class.
    /// </summary>
    public abstract class OptionalFunctionsWorkerController<T> : WorkerDependendController<T>
        where T : OptionalFunctionsWorkerController<T>
    {
        /// <summary>
        /// Used for the deletion check, adaptor parameters, the connection status update and the
        /// activation itself.
        /// </summary>
        private readonly IOptionalFunctionWorkerService _optionalFunctionService;
        /// <summary>
        /// Its ValidateDevicesForOF returns null when the device may proceed, or a finished result
        /// when it may not.
        /// </summary>
        private readonly IDeviceFilterService           _deviceFilterService;
        /// <summary>
        /// Stores the supported optional functions found by GetList.
        /// </summary>
        private readonly IDeviceWorkerDataAccess        _workerDataAccess;

        /// <summary>
        /// Resolves the three services from the IoC container singleton. The second constructor
        /// accepts them directly instead.
        /// </summary>
        public OptionalFunctionsWorkerController(IRequestContainer requestContainer, ILogger<T> logger)
            : this(requestContainer, logger,
                   IoC.Instance().Get<IOptionalFunctionWorkerService>(),
                   IoC.Instance().Get<IDeviceFilterService>(),
                   IoC.Instance().Get<IDeviceWorkerDataAccess>())
        {
        }

        public OptionalFunctionsWorkerController(IRequestContainer        requestContainer, ILogger<T> logger,
                                                  IOptionalFunctionWorkerService optionalFunctionService,
                                                  IDeviceFilterService      deviceFilterService,
                                                  IDeviceWorkerDataAccess   workerDataAccess)
            : base(requestContainer, logger)
        {
            _optionalFunctionService = optionalFunctionService;
            _deviceFilterService     = deviceFilterService;
            _workerDataAccess        = workerDataAccess;
        }

        /// <summary>
        /// Each early exit returns a complete result without touching the device. The order is
        /// deleted device, then filter rejection, then no connection. Only a device that passes all
        /// three checks gets an optional-functions controller and reaches the switch on
        /// OperationType.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails               operationDetails,
                                                                               OperationProgressUpdateCallback progressCallBack)
        {
            logger.LogDebug("ExecuteRequestedOperation() started.");
            // The elapsed time is logged only for the get-list and activation branches. The
            // default branch and the early exits stop before it is logged.
            var sw = new Stopwatch();
            sw.Start();

            var deviceId = operationDetails.Target;

            var isDeviceDeleted = _optionalFunctionService.IsDeviceDeleted(deviceId);
            // Computed before the deletion branch because the deleted-device result reports it as
            // the sub-operation type and as the AdditionalParams key.
            var subOtperationType = Util.GetSubOperationType(deviceId, operationDetails);
            if (isDeviceDeleted)
            {
                logger.LogError("ExecuteRequestedOperation() has failed for deviceId=<{0}>. Device has been already deleted", LogProtector.Hash(deviceId));

                // The deleted-device result holds one sub-operation naming "Device ID" with the
                // raw id as its value. It also holds one AdditionalParams entry keyed by the
                // sub-operation type's string form.
                var result = new OperationExecutionResult
                             {
                                 Status = OperationExecutionStatus.Error,
                                 StatusInfo = OperationStatusInfo.DeviceDeletedBeforeOperationComplete
                             };
                result.OperationOutputResult = new OperationDetailedJSONResult
                                               {
                                                   SubOperation = new[]
                                                                  {
                                                                      new SubOperationDetailedJSONResult
                                                                      {
                                                                          Type   = subOtperationType,
                                                                          Result = OperationStatus.Error,
                                                                          Reason = OperationStatusInfo.DeviceDeletedBeforeOperationComplete,
                                                                          Name   = "Device ID",
                                                                          Value  = deviceId
                                                                      }
                                                                  },
                                                                  AdditionalParams = new Dictionary<string, string>
                                                                  {
                                                                      { subOtperationType.ToString(), "Device has been already deleted." }
                                                                  }
                                               };
                // Set directly here because this early exit does not go through
                // SetupIgnoreRetrySettings.
                result.IgnoreRetrySettings = true;

                return result;
            }

            // A non-null value is returned as is, so no device access happens for a device the
            // filter rejects.
            var resultExecutionResult = _deviceFilterService.ValidateDevicesForOF(deviceId, subOtperationType);
            if (resultExecutionResult != null)
            {
                // For an activation, each parameter entry whose DeviceId matches this device
                // ordinally (case-sensitive) is added as a sub-operation carrying the filter's
                // StatusInfo. For example, a parameter list of three entries with two for this
                // device adds two sub-operations.
                if (operationDetails.OperationType == OperationType.ActivateOF)
                {
                    foreach (var activationInfo in JsonConvert.DeserializeObject<List<ActivationInfo>>(operationDetails.Parameters)
                                                              .Where(a => string.CompareOrdinal(deviceId, a.DeviceId) == 0)
                                                              .ToList())
                    {
                        Util.AddSubOperation(resultExecutionResult, activationInfo, resultExecutionResult.StatusInfo);
                    }
                }

                return resultExecutionResult;
            }

            var deviceAdaptorParams = _optionalFunctionService.GetAddaptorsParams(deviceId);
            // The wrapped AdaptorParams feeds the optional-functions controller, while the raw
            // parameters feed DeviceController and GetList.
            var adaptorParamaters   = new AccessDevice.DeviceController.Core.Adaptors.AdaptorParams(deviceAdaptorParams);
            var deviceController    = DeviceController.GetController(deviceAdaptorParams);

            var deviceConnected = false;

            // The connection probe runs only when IsSameDevice is true. Otherwise deviceConnected
            // stays false, and the device is treated as not connected.
            if (DeviceIdentifier.IsSameDevice(deviceAdaptorParams))
            {
                deviceConnected = deviceController.IsDeviceConnected(logger);
            }

            if (!deviceConnected)
            {
                logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);
                // The stored status becomes NoConnection before the error is returned. This result
                // does not set IgnoreRetrySettings itself.
                _optionalFunctionService.UpdateDeviceStatus(deviceId, DeviceStatus.NoConnection);
                return TaskResultHelper.GetErrorResult(subOtperationType,
                                                       OperationStatusInfo.TaskFailed,
                                                       "Device is not connected");
            }

            // Chosen by model name and created before the switch, although only the activation
            // branch uses it.
            var optionalFunctionController = BaseOptionalFunctionsController.GetController(deviceAdaptorParams.GetModelName(), adaptorParamaters, logger);

            switch (operationDetails.OperationType)
            {
                case OperationType.GetListOF:
                    var getListResult = GetList(deviceId, deviceAdaptorParams, progressCallBack);
                    sw.Stop();
                    logger.LogDebug($"ExecuteRequestedOperation() returned {getListResult}. Operation type={operationDetails.OperationType}, time={sw.Elapsed.TotalSeconds}");
                    return getListResult;
                case OperationType.ActivateOF:
                    var activateResult = ActivateOptionalFunctions(deviceId, optionalFunctionController, deviceController, operationDetails, progressCallBack);
                    sw.Stop();
                    logger.LogDebug($"ExecuteRequestedOperation() returned {activateResult}. Operation type={operationDetails.OperationType}, time={sw.Elapsed.TotalSeconds}");
                    return activateResult;
                default:
                    return DefaultOperation(operationDetails, progressCallBack);
            }
        }

        /// <summary>
        /// Reads the supported functions from the adaptor parameters and stores them for the
        /// device. Progress is reported only on success.
        /// </summary>
        private OperationExecutionResult GetList(string                      deviceId,
                                                 DeviceAdaptorParams        adaptorParamaters,
                                                 OperationProgressUpdateCallback operationProgressCallback)
        {
            logger.LogDebug("GetList(\"" + LogProtector.Hash(deviceId) + "\", deviceAdaptorParams, operationProgressCallback) started.");
            OperationExecutionResult result = null;
            try
            {
                // A null or empty id returns early, but the finally block still runs on that
                // result.
                if (string.IsNullOrEmpty(deviceId))
                {
                    result = TaskResultHelper.GetErrorResult(SubOperationType.OFGetListSubOperation,
                                                             OperationStatusInfo.OptionalFunctionGetFailed,
                                                             "Invalid deviceId.");
                    return result;
                }

                var supportedFunctions = new OptionalFunctionsExtractor(adaptorParamaters).ExtractProperties();

                // A false return from the data access means the store failed, which turns into an
                // update-failed error instead of an exception.
                if (!_workerDataAccess.UpdateOptionalFunctions(deviceId, supportedFunctions))
                {
                    logger.LogDebug("GetList(\"" + LogProtector.Hash(deviceId) + "\", deviceAdaptorParams, operationProgressCallback) has failed. Error occured during updating the optional functions in the DB");
                    result = TaskResultHelper.GetErrorResult(SubOperationType.OFGetListSubOperation,
                                                             OperationStatusInfo.OptionalFunctionUpdateFailed,
                                                             "Updating optional functions in the DB failed");
                    return result;
                }

                operationProgressCallback(new OperationProgressDetails {Progress = OperationProgressState.Progress100});
                result = TaskResultHelper.GetOkResult(SubOperationType.OFGetListSubOperation);
            }
            catch (Exception ex)
            {
                // The reason text carries the raw device id while the log line hashes it. The
                // status info comes from converting the exception to a result object and mapping
                // its reason code to a localized value.
                var reason = "Could not retrieve optional functions for device ID=\"" + deviceId + "\"";
                logger.LogError($"Could not retrieve optional functions for device ID=\"{LogProtector.Hash(deviceId)}\". Exception: {ex}");
                var osi    = OptionalFunctionUtility.GetLocalizedStringReasonByCode(ExceptionConverter.ExceptionToResultObject(ex).Reason);
                result = TaskResultHelper.GetErrorResult(SubOperationType.OFGetListSubOperation,
                                                         osi,
                                                         reason,
                                                         "Device ID",
                                                         deviceId);
            }
            finally
            {
                // Passing true means every error from this path bypasses the retry settings,
                // whatever its StatusInfo.
                SetupIgnoreRetrySettings(result, true);

                logger.LogDebug($"{nameof(GetList)}(\"{LogProtector.Hash(deviceId)}\") returned {result}.");
            }

            return result;
        }

        /// <summary>
        /// There is no catch, so a deserialization or service exception propagates after the
        /// finally block. In that case result is still null and SetupIgnoreRetrySettings leaves it
        /// alone.
        /// </summary>
        private OperationExecutionResult ActivateOptionalFunctions(string                      deviceId,
                                                                   IOptionalFunctionsController optionalFunctionController,
                                                                   IDeviceController            deviceController,
                                                                   OperationDetails            operationDetails,
                                                                   OperationProgressUpdateCallback operationProgressCallback)
        {
            // Starts as true so the finally block has a value even if deserialization throws
            // before it is assigned.
            var            isSingleSet = true;
            logger.LogDebug("ActivateOptionalFunctions() started. deviceId=" + LogProtector.Hash(deviceId));
            OperationExecutionResult result = null;
            try
            {
                var requestedOfList = JsonConvert.DeserializeObject<List<ActivationInfo>>(operationDetails.Parameters);

                // Only the first requested entry decides this flag for the whole list.
                isSingleSet = AreSingleSetRequested(requestedOfList);

                // Progress goes to 20 before the service call and to 100 after it returns.
                operationProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Progress20 });

                result = _optionalFunctionService.Activate(deviceId, optionalFunctionController, deviceController, requestedOfList);

                operationProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Progress100 });
            }
            finally
            {
                SetupIgnoreRetrySettings(result, isSingleSet);
            }

            // Reached only when no exception was thrown.
            logger.LogDebug($"ActivateOptionalFunctions() returned {result} for deviceId={LogProtector.Hash(deviceId)}");

            return result;
        }

        /// <summary>
        /// Handles any operation type other than GetListOF and ActivateOF. It returns an
        /// IncorrectData error with an empty sub-operation array and IgnoreRetrySettings set; the
        /// progress callback is not called.
        /// </summary>
        private OperationExecutionResult DefaultOperation(OperationDetails               operationDetails,
                                                          OperationProgressUpdateCallback operationProgressCallback)
        {
            var result = new OperationExecutionResult
                         {
                             Status = OperationExecutionStatus.Error,
                             StatusInfo = OperationStatusInfo.IncorrectData,
                             IgnoreRetrySettings = true,
                             OperationOutputResult = new OperationDetailedJSONResult { SubOperation = new SubOperationDetailedJSONResult[] { } }
                         };

            logger.LogError($"{nameof(DefaultOperation)}() returned {result}. Invalid operation type - \"{operationDetails.OperationType}\".");

            return result;
        }

        /// <summary>
        /// Only error results are changed, and the flag is only ever set to true, never cleared. A
        /// single-set request always sets it. A multi-set request sets it only for codes that
        /// IsFatalErrorDetected reports as not fatal. For example, a multi-set IncorrectData error
        /// gets true, while a multi-set TaskFailed error is left unchanged and stays subject to
        /// retry.
        /// </summary>
        private void SetupIgnoreRetrySettings(OperationExecutionResult executionResult, bool isSingleSet)
        {
            logger.LogDebug($"{nameof(SetupIgnoreRetrySettings)}({executionResult}, {isSingleSet}) started");
            if (executionResult != null && executionResult.Status == OperationExecutionStatus.Error)
            {
                if (isSingleSet)
                {
                    executionResult.IgnoreRetrySettings = true;
                }
                else if (!IsFatalErrorDetected(executionResult.StatusInfo))
                {
                    executionResult.IgnoreRetrySettings = true;
                }
            }
            logger.LogDebug($"{nameof(SetupIgnoreRetrySettings)}({executionResult}, {isSingleSet}) finished");
        }

        /// <summary>
        /// A null or empty list counts as a single set. Otherwise the first entry's IsSingleSet is
        /// returned and later entries are not read.
        /// </summary>
        private bool AreSingleSetRequested(IEnumerable<ActivationInfo> requestedOfList)
        {
            var result = true;
            if (requestedOfList != null && requestedOfList.Any())
            {
                result = requestedOfList.First().IsSingleSet;
            }

            return result;
        }

        /// <summary>
        /// Returns true for every status except the eight listed codes, which return false.
        /// </summary>
        private static bool IsFatalErrorDetected(OperationStatusInfo result)
        {
            bool resultIndicator = true;

            switch (result)
            {
                case OperationStatusInfo.OptionalFunctionGetFailed:
                case OperationStatusInfo.IncorrectData:
                case OperationStatusInfo.AccessToDeviceFailedMB:
                case OperationStatusInfo.InformationMissingMB:
                case OperationStatusInfo.ConnectedDeviceVersionIsHigher:
                case OperationStatusInfo.ConnectedDeviceVersionIsLower:
                case OperationStatusInfo.CompatibilityCheckFailed:
                case OperationStatusInfo.OptionalFunctionActivationAlreadyOngoing:
                    resultIndicator = false;
                    break;
                default:
                    break;
            }

            return resultIndicator;
        }
    }
}
