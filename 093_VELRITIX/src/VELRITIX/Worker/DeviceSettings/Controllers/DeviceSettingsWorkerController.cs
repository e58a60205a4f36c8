/*
 * Runs device settings and message board operations for one target device on behalf of a worker,
 * as an abstract base that concrete controllers specialize through T. ExecuteRequestedOperation is
 * the entry point: it validates the device through the filter service and builds a device
 * controller from adaptor parameters. It then refuses message board requests on devices without
 * panel note support, checks connectivity, and dispatches on the operation type to one private
 * handler. Handlers pass the device I/O to the settings service or the message board service,
 * report progress through the callback, and shape an OperationExecutionResult, often with a
 * detailed JSON result from the status converter. Setting values can be followed by a Wi-Fi Direct
 * password reset and a restart or factory reset, whose sub-operation results are appended to the
 * detailed result.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.TaskManager;
using VELRITIX.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Worker.DeviceSettings.Services.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Snmp.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace VELRITIX.Worker.DeviceSettings.Controllers
{
    /// <summary>
    /// Device settings worker controller.
    /// </summary>
    /// <typeparam name="T">Device settings worker controller type</typeparam>
    public abstract class DeviceSettingsWorkerController<T> : WorkerDependendController<T>
        where T : DeviceSettingsWorkerController<T>
    {
        #region DI Dependencies.

        /// <summary>
        /// Get message board worker service.
        /// </summary>
        /// <returns>Message board worker service implementation</returns>
        private IMessageBoardWorkerService MessageBoardWorkerService()
        {
            // Resolves the lazily bound service on first call; later calls reuse the instance the
            // Lazy holds, so the container is only consulted once per controller.
            return _messageBoardWorkerService.Value;
        }

        /// <summary>
        /// Get message board data access.
        /// </summary>
        /// <returns>Message board data access implementation</returns>
        private IMessageBoardDataAccess MessageBoardDataAccess()
        {
            return _messageBoardDataAccess.Value;
        }

        /// <summary>
        /// Get detailed status result converter.
        /// </summary>
        /// <returns>Detailed status result converter implementation</returns>
        private IDetailedStatusResultConverter DetailedStatusResultConverter()
        {
            return _detailedStatusResultConverter.Value;
        }

        /// <summary>
        /// Exposed as a property rather than an accessor method like the others; the Lazy is
        /// resolved only when validation or a support check first runs.
        /// </summary>
        protected IDeviceFilterService _filterService => _deviceFilterService.Value;

        #endregion

        /// <summary>
        /// Device settings worker service.
        /// </summary>
        protected readonly IDeviceSettingsWorkerService service;

        /// <summary>
        /// Lazy version of MessageBoardWorkerService.
        /// </summary>
        private readonly Lazy<IMessageBoardWorkerService> _messageBoardWorkerService;

        /// <summary>
        /// Lazy version of MessageBoardDataAccess.
        /// </summary>
        private readonly Lazy<IMessageBoardDataAccess> _messageBoardDataAccess;

        /// <summary>
        /// Lazy version of DetailedStatusResultConverter.
        /// </summary>
        private readonly Lazy<IDetailedStatusResultConverter> _detailedStatusResultConverter;

        /// <summary>
        /// Lazy version of _deviceFilterService.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> _deviceFilterService;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="requestContainer">Request container implementation</param>
        /// <param name="service">Device settings worker service</param>
        /// <param name="logger">Logger implementation</param>
        public DeviceSettingsWorkerController(IRequestContainer requestContainer, IDeviceSettingsWorkerService service,
            ILogger<T> logger)
            : base(requestContainer, logger)
        {
            // Only lazy handles are taken from the IoC container here, so these four dependencies
            // are not resolved until an operation uses them, while the settings service is
            // injected directly through the constructor.
            _messageBoardWorkerService = IoC.Instance().GetLazy<IMessageBoardWorkerService>();
            _messageBoardDataAccess = IoC.Instance().GetLazy<IMessageBoardDataAccess>();
            _detailedStatusResultConverter = IoC.Instance().GetLazy<IDetailedStatusResultConverter>();
            _deviceFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();
            this.service = service;
        }

        /// <inheritdoc/>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var operationType = operationDetails.OperationType;
            var parameters = operationDetails.Parameters;
            var deviceId = operationDetails.Target;

            logger.LogDebug($"ExecuteRequestedOperation(): OperationType={operationType}; Target={deviceId}; " +
                            $"TargetType={operationDetails.TargetType} ");

            // A non-null result means the device failed validation for device settings and is
            // returned unchanged, so none of the later steps, including controller creation, run
            // for it.
            var validationRes = _filterService.ValidateDevicesForDS(deviceId, SubOperationType.DeviceSettings);
            if (validationRes != null)
            {
                return validationRes;
            }
           
            // The adaptor parameters read here drive controller creation, and the same object is
            // later used for model-based filtering, logging of the IP address and the restart.
            var deviceParams = service.GetAddaptorsParams(deviceId);
            IDeviceController deviceController = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(deviceParams);

            // Panel note support gates both message board operations: a MessageBoard request is
            // refused just below, while a RefreshMessageBoard request is later answered with
            // success without touching the device.
            var isAdvancedSettingsSupport = _filterService.IsPanelNoteSupported(deviceController);
            if (operationType == OperationType.MessageBoard && !isAdvancedSettingsSupport)
            {
                logger.LogWarning("ExecuteRequestedOperation IP=<" + (deviceParams as DeviceAdaptorParams).IpAddress + ">, device is not support message board");
                // Unlike the offline case below, this failure sets IgnoreRetrySettings and
                // ContinueTargetExecutionChain, and it passes through the converter so the
                // operation type and raw parameters shape the failure result.
                var result = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed, StatusInfo = OperationStatusInfo.Unsupported, IgnoreRetrySettings = true, ContinueTargetExecutionChain = true
                };
                return DetailedStatusResultConverter().ConvertFailedResult(result, operationType, parameters);
            }

            // Starts as false, so a device for which the identity check does not pass is handled
            // exactly like an unreachable one, without probing the connection.
            bool isDeviceConnected = false;
            if (DeviceIdentifier.IsSameDevice(deviceParams, null))
            {
                isDeviceConnected = deviceController.IsDeviceConnected(logger);
            }

            if (!isDeviceConnected)
            {
                logger.LogWarning("ExtractGeneralDeviceProperties IP=<" + (deviceParams as DeviceAdaptorParams).IpAddress + ">, device is not connected");
                // Device status is set to Connection before returning, and unlike the unsupported
                // case this result leaves IgnoreRetrySettings and ContinueTargetExecutionChain at
                // their defaults.
                service.UpdateDeviceStatus(deviceId, DeviceStatus.Connection);
                var result = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed, StatusInfo = OperationStatusInfo.DeviceIsOffline
                };
                return DetailedStatusResultConverter().ConvertFailedResult(result, operationType, parameters);
            }

            switch (operationType)
            {
                case OperationType.SetDeviceSettings:
                {
                    // A null deserialization result, for example when parameters holds the JSON
                    // literal null, is logged with the raw parameters and mapped to an unknown
                    // error; malformed JSON throws from this line, outside the try below.
                    SetDeviceSettingsInformation setSettingsInfo = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(parameters);
                    if (setSettingsInfo == null)
                    {
                        logger.LogWarning($"ExecuteRequestedOperation(). Device id - {deviceId}. Invalid parameters - {parameters}");

                        return TaskResultHelper.GetUnknownError();
                    }

                    // Any exception escaping the set, reset or restart flow is logged with a
                    // hashed device id and reported as an unknown error, so the per-key results
                    // already gathered are not returned in that case.
                    try
                    {
                        return SetDeviceSettings(deviceId, setSettingsInfo, deviceController, deviceParams, operationProgressUpdateCallback);
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, $"ExecuteRequestedOperation(). Device id - {LogProtector.Hash(deviceId)} occurred error ex ");

                        return TaskResultHelper.GetUnknownError();
                    }
                }
                case OperationType.GetDeviceSettings:
                {
                    DeviceSettingsUICategory[] parameterObject = null;

                    // Unlike the set case, a deserialization failure here is only logged;
                    // parameterObject stays null and the read still goes ahead with null
                    // categories.
                    try
                    {
                        parameterObject = JsonConvert.DeserializeObject<DeviceSettingsUICategory[]>(parameters);
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, $"ExecuteRequestedOperation(). GetDeviceSettings deviceId - {LogProtector.Hash(deviceId)} occurred error ex ");
                    }

                    return GetDeviceSettingsProperties(deviceId, parameterObject, deviceController, operationProgressUpdateCallback);
                }
                case OperationType.GetAdvancedSettings:
                {
                    // operationDetails.Target is the same value held in deviceId.
                    return GetAdvancedDeviceSettings(operationDetails.Target, deviceController, operationProgressUpdateCallback);
                }
                case OperationType.RefreshMessageBoard:
                {
                    // Devices without panel note support get Succeed with NoError here rather than
                    // a failure, so refresh requests on them complete without any device access.
                    if (isAdvancedSettingsSupport)
                    {
                        return RefreshMessageBoard(deviceId, deviceController, operationProgressUpdateCallback);
                    }
                    else
                    {
                        return new OperationExecutionResult()
                        {
                            Status = OperationExecutionStatus.Succeed, StatusInfo = OperationStatusInfo.NoError
                        };
                    }
                }
                case OperationType.MessageBoard:
                {
                    // There is no try around this call, so malformed JSON throws out of the
                    // method; only a null result is mapped to an unknown error.
                    MessageBoardParams messageBoardParams = JsonConvert.DeserializeObject<MessageBoardParams>(parameters);
                    if (messageBoardParams == null)
                    {
                        logger.LogWarning($"ExecuteRequestedOperation(). Device id - {deviceId}. Invalid parameters - {parameters}");

                        return TaskResultHelper.GetUnknownError();
                    }
                    return ModifyMessageBoardSettings(deviceController, messageBoardParams, operationProgressUpdateCallback);
                }
                default:
                {
                    // Reached only after validation, controller creation and the connection check
                    // have already run for the device.
                    logger.LogDebug($"No matching operation type found for OperationType = {operationType}");
                    return TaskResultHelper.GetUnknownError();
                }
            }
        }

        /// <summary>
        /// Get device settings properties.
        /// </summary>
        /// <param name="deviceId">Target device ID</param>
        /// <param name="parameterObject">GetDeviceSettings parameters</param>
        /// <param name="deviceController">Device controller implementation</param>
        /// <param name="operationProgressUpdateCallback">Operation proggres update callback</param>
        /// <returns>Result of the GetDeviceSettings operation</returns>
        private OperationExecutionResult GetDeviceSettingsProperties(string deviceId, DeviceSettingsUICategory[] parameterObject, IDeviceController deviceController,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug($"GetSettingsProperties(): deviceId = {LogProtector.Hash(deviceId)}");

            // The service reads the requested categories from the device and returns a single
            // status; only NoError becomes Succeed, and any other status becomes Failed while
            // being kept as StatusInfo. Completed is reported whatever the outcome.
            var getSettingsPropertiesResult = service.GetDeviceSettingsFromDevice(deviceId, parameterObject, deviceController);

            //Notify the global progress callback (last arg)
            operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Completed });

            return new OperationExecutionResult()
            {
                Status = getSettingsPropertiesResult == OperationStatusInfo.NoError ? OperationExecutionStatus.Succeed : OperationExecutionStatus.Failed,
                StatusInfo = getSettingsPropertiesResult
            };
        }

        /// <summary>
        /// Set device settings properties.
        /// </summary>
        /// <param name="deviceId">Target device ID</param>
        /// <param name="setSettingsInfo">Set device settings object</param>
        /// <param name="deviceController">Device controller implementation instance</param>
        /// <param name="deviceAdaptorParams">Device adaptor params</param>
        /// <param name="operationProgressUpdateCallback">Operation proggres update callback</param>
        /// <returns>Set device settings operation result</returns>
        private OperationExecutionResult SetDeviceSettings(string deviceId, SetDeviceSettingsInformation setSettingsInfo, IDeviceController deviceController, 
            DeviceAdaptorParams deviceAdaptorParams, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // Started is reported before constraints are read; InProgress follows only when a
            // reset or restart phase runs, and Completed is sent before the early return and after
            // a restart.
            operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Started });
            logger.LogDebug($"SetDeviceSettings deviceId={LogProtector.Hash(deviceId)} get constrains");

            // The constraints are read once and reused three times: for the set itself, for the
            // detailed result and for choosing the restart type from the keys that succeeded.
            var deviceInfoConstrains = service.GetConstrains(deviceId);

            logger.LogDebug($"SetDeviceSettings deviceId={LogProtector.Hash(deviceId)} start set");

            // The service filters setSettingsInfo by device id and the model name from the adaptor
            // params before the set, and the same object is then passed to the set call.
            service.FilterAdvancedSettings(deviceId, deviceAdaptorParams.GetModelName(), setSettingsInfo);

            // The returned dictionary maps each setting key to its own status; the loop below
            // splits it into successes and everything else.
            Dictionary<int, OperationStatusInfo> setDeviceSettingsResult = service.SetDeviceSettings(deviceId, deviceController, deviceInfoConstrains, setSettingsInfo);

            IDictionary<int, OperationStatusInfo> succedSetDeviceSettingsResult = new Dictionary<int, OperationStatusInfo>();
            IDictionary<int, OperationStatusInfo> failedSetDeviceSettingsResult = new Dictionary<int, OperationStatusInfo>();

            StringBuilder notSetItemsKeys = new StringBuilder();
            StringBuilder setItemsKeys = new StringBuilder();
            StringBuilder failedSetItems = new StringBuilder();

            // Each entry is logged in exactly one builder; only NoError entries go into the
            // success dictionary, while SkippedOperation entries join real failures in the failed
            // dictionary. For example, {5: NoError, 7: SkippedOperation, 9: Unsupported} yields
            // one success and two failures.
            foreach (var operationResult in setDeviceSettingsResult)
            {
                if (operationResult.Value == OperationStatusInfo.NoError)
                {
                    succedSetDeviceSettingsResult[operationResult.Key] = operationResult.Value;
                    setItemsKeys.Append($"key: {operationResult.Key} result: {operationResult.Value}; ");
                    continue;
                }

                if (operationResult.Value == OperationStatusInfo.SkippedOperation)
                {
                    notSetItemsKeys.Append($"key: {operationResult.Key} result: {operationResult.Value}; ");
                }
                else
                {
                    failedSetItems.Append($"key: {operationResult.Key} result: {operationResult.Value}; ");
                }

                failedSetDeviceSettingsResult[operationResult.Key] = operationResult.Value;
            }

            logger.LogDebug($"SetDeviceSettings succeedResultsLog: deviceId={LogProtector.Hash(deviceId)}, {setItemsKeys.ToString()}");
            logger.LogDebug($"SetDeviceSettings skipLog: deviceId={LogProtector.Hash(deviceId)}, {notSetItemsKeys.ToString()}");
            logger.LogDebug($"SetDeviceSettings failedResultsdLog: deviceId={LogProtector.Hash(deviceId)}, {failedSetItems.ToString()}");

            // The detailed result is built from the full result dictionary, so skipped and failed
            // keys appear in it alongside the successes.
            OperationResultModel setDeviceSettingsDomain = new OperationResultModel(setDeviceSettingsResult, setSettingsInfo, deviceId);
            OperationDetailedJSONResult detailedResult = DetailedStatusResultConverter().GetDetailedSetDeviceSettingsResult(setDeviceSettingsDomain, deviceInfoConstrains);

            // Any failed or skipped key makes the whole operation Failed. StatusInfo is NoError
            // with no failures, that key's own status with exactly one, and
            // RetryableErrorInSubgroup with two or more; the example above gives
            // RetryableErrorInSubgroup, while {7: SkippedOperation} alone would give
            // SkippedOperation.
            var operationExecutionStatus = failedSetDeviceSettingsResult.Any() ? OperationExecutionStatus.Failed : OperationExecutionStatus.Succeed;
            var operationStatusInfo = OperationStatusInfo.NoError;
            if (failedSetDeviceSettingsResult.Any())
            {
                if (failedSetDeviceSettingsResult.Count > 1)
                {
                    operationStatusInfo = OperationStatusInfo.RetryableErrorInSubgroup;
                }
                else
                {
                    operationStatusInfo = failedSetDeviceSettingsResult.First().Value;
                }
            }

            // ContinueTargetExecutionChain is set whether or not any key failed.
            var result = new OperationExecutionResult
            {
                Status = operationExecutionStatus, StatusInfo = operationStatusInfo, OperationOutputResult = detailedResult, ContinueTargetExecutionChain = true
            };

            // The reset and restart phase runs only when the reset checkbox is set, or when at
            // least one key succeeded and IsRestartAutomatic is exactly true. With no successes
            // and no reset, the result is returned here even if automatic restart was requested.
            if (!setSettingsInfo.ResetCheckBoxValue &&
                (!succedSetDeviceSettingsResult.Any() || setSettingsInfo.IsRestartAutomatic != true))
            {
                operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Completed });

                return result;
            }

            // The restart type is derived from the constraints for the successful keys only, so a
            // failed key cannot by itself call for a restart.
            var restartType = deviceInfoConstrains.GetRestartType(succedSetDeviceSettingsResult.Select(x => x.Key));
            
            operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.InProgress });

            // The password reset is attempted before any restart; its sub-operation is appended to
            // a copy of the existing sub-operation list, which is then assigned back.
            if (setSettingsInfo.ResetCheckBoxValue)
            {
                try
                {
                    service.ResetWifiDirectPass(deviceAdaptorParams);
                    var wifiDirectPasswordResult = GetWifiDirectPasswordTaskData(true);
                    var subOperations = new List<SubOperationDetailedJSONResult>(result.OperationOutputResult.SubOperation) { wifiDirectPasswordResult };
                    result.OperationOutputResult.SubOperation = subOperations;
                }
                catch (Exception ex)
                {
                    // On failure the sub-result carries RestartFailure; since that reason is never
                    // NoError, the check below only downgrades a result that was still Succeed and
                    // keeps an earlier failure's StatusInfo.
                    logger.LogError($"SetDeviceSettings failed to reset wifi direct password. exception:{ex}");

                    var wifiDirectPasswordResult = GetWifiDirectPasswordTaskData(false);
                    var subOperations = new List<SubOperationDetailedJSONResult>(result.OperationOutputResult.SubOperation) { wifiDirectPasswordResult };
                    result.OperationOutputResult.SubOperation = subOperations;

                    if (result.Status == OperationExecutionStatus.Succeed && wifiDirectPasswordResult.Reason != OperationStatusInfo.NoError)
                    {
                        result.Status = OperationExecutionStatus.Failed;
                        result.StatusInfo = wifiDirectPasswordResult.Reason;
                    }
                }
            }

            // when RestartButtonValue is NoRestart but reset checkbox is true, need to call reset to reset wifi direct password
            if (restartType == DeviceSettingsRestartMode.NoRestart && setSettingsInfo.ResetCheckBoxValue)
            {
                // Switching to FactoryReset keeps RestartDevice from returning null, so a checked
                // reset produces a factory reset sub-operation even when no changed key needs a
                // restart.
                restartType = DeviceSettingsRestartMode.FactoryReset;
            }

            // A null sub-result means no restart mode applied, so the settings result is returned
            // without a restart entry.
            var restartResult = RestartDevice(deviceId, deviceController, deviceAdaptorParams, restartType);
            if (restartResult == null)
            {
                return result;
            }

            // A failed restart replaces Status and StatusInfo only when the operation was still
            // Succeed, so a set failure keeps its own StatusInfo; the restart sub-result is
            // appended either way.
            if (result.Status == OperationExecutionStatus.Succeed && restartResult.Reason != OperationStatusInfo.NoError)
            {
                result.Status = OperationExecutionStatus.Failed;
                result.StatusInfo = restartResult.Reason;
            }
            var results = new List<SubOperationDetailedJSONResult>(result.OperationOutputResult.SubOperation) { restartResult };
            result.OperationOutputResult.SubOperation = results;

            // Completed is reported only after the restart and its result check have returned.
            operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Completed });

            return result;
        }

        /// <summary>
        /// Get WIFI DIRECT PASSWORD task data.
        /// </summary>
        /// <param name="isSucceed">Is the operation succeeded</param>
        /// <returns>Task data of the WIFI DIRECT PASSWORD</returns>
        private SubOperationDetailedJSONResult GetWifiDirectPasswordTaskData(bool isSucceed)
        {
            // Value is a fixed mask in both branches, so the password itself does not enter the
            // detailed result; only Result and Reason differ between them.
            if (isSucceed)
            {
                return new SubOperationDetailedJSONResult
                {
                    Name = "WIFI_DIRECT_PASSWORD",
                    Type = SubOperationType.DeviceSettingsWifiDirectPassword,
                    Result = OperationStatus.Succeed,
                    Reason = OperationStatusInfo.NoError,
                    Value = "*******",
                };
            }

            // The failure reason is fixed to RestartFailure whatever exception made the reset
            // fail.
            return new SubOperationDetailedJSONResult
            {
                Name = "WIFI_DIRECT_PASSWORD",
                Type = SubOperationType.DeviceSettingsWifiDirectPassword,
                Result = OperationStatus.Failed,
                Reason = OperationStatusInfo.RestartFailure,
                Value = "*******",
            };
        }

        /// <summary>
        /// Get advanced device settings.
        /// </summary>
        /// <param name="deviceId">Target device ID</param>
        /// <param name="deviceController">Device controller implementation instance</param>
        /// <param name="operationProgressUpdateCallback">Operation proggres update callback</param>
        /// <returns>Get advanced device settings result</returns>
        private OperationExecutionResult GetAdvancedDeviceSettings(string deviceId, IDeviceController deviceController,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // As with the get settings handler, only NoError maps to Succeed, and Completed is
            // reported after the read whatever its outcome.
            OperationStatusInfo getAdvancedSettingsPropertiesResult = service.GetAdvancedSettingsFromDevice(deviceId, deviceController);

            //Notify the global progress callback (last arg)
            operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Completed });

            return new OperationExecutionResult()
            {
                Status = getAdvancedSettingsPropertiesResult == OperationStatusInfo.NoError ? OperationExecutionStatus.Succeed : OperationExecutionStatus.Failed,
                StatusInfo = getAdvancedSettingsPropertiesResult
            };
        }

        /// <summary>
        /// Refresh message board.
        /// </summary>
        /// <param name="deviceId">Target device ID</param>
        /// <param name="deviceController">Device controller implementation instance</param>
        /// <param name="operationProgressUpdateCallback">Operation proggres update callback</param>
        /// <returns>Refresh message board operation result</returns>
        private OperationExecutionResult RefreshMessageBoard(string deviceId, IDeviceController deviceController, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug($"RefreshMessageBoard(): Refresh message board settings for a device {LogProtector.Hash(deviceId)}");

            try
            {
                // Read messages
                MessageBoardSettings messageBoardSettings =
                    MessageBoardWorkerService().GetMessageBoardSettings(deviceController, out OperationStatusInfo? operationStatus);

                // A null settings object or a null item list fails the refresh, using the status
                // the service gave through the out parameter or OperationFailed when it gave none;
                // the database is not touched on this path.
                if (messageBoardSettings == null || messageBoardSettings.MessageBoardItems == null)
                {
                    logger.LogError($"RefreshMessageBoard(): Cannot get message board settings from the device");

                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = operationStatus ?? OperationStatusInfo.OperationFailed,
                        IgnoreRetrySettings = true,
                    };
                }

                // InProgress is reported only once a usable read is in hand, between device access
                // and the database write.
                operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.InProgress });

                // Update DB
                bool isDbOperationSuccessfull = MessageBoardDataAccess().InsertOrUpdateMessageBoardSettings(deviceId, messageBoardSettings);
                // The read settings are stored against deviceId; if the store reports failure, the
                // refresh fails with OperationFailed even though the device read succeeded.
                if (!isDbOperationSuccessfull)
                {
                    logger.LogError($"RefreshMessageBoard(): Cannot update message board settings in DB. Settings: {messageBoardSettings}");

                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OperationStatusInfo.OperationFailed,
                        IgnoreRetrySettings = true,
                    };
                }

                // On success the read items are wrapped as ModifiedMessageBoardItems in a new
                // MessageBoardParams so the converter can build the same detailed result shape as
                // a modification; StatusInfo is left at its default.
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Succeed,
                    OperationOutputResult = DetailedStatusResultConverter().GetMessageBoardResult(new MessageBoardParams()
                    {
                        ModifiedMessageBoardItems = messageBoardSettings.MessageBoardItems
                    }, OperationStatusInfo.NoError, OperationStatus.Succeed)
                };
            }
            catch (DeviceControllerAuthenticationException ex)
            {
                // Failures are mapped by exception type: authentication to AuthenticationFailure,
                // other device controller exceptions to NetworkTimeout and anything else to
                // OperationFailed; every failure path in this method sets IgnoreRetrySettings.
                logger.LogError(ex, $"RefreshMessageBoard(): DeviceControllerAuthenticationException occurred.");

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.AuthenticationFailure,
                    IgnoreRetrySettings = true,
                };
            }
            catch (DeviceControllerException ex)
            {
                logger.LogError(ex, $"RefreshMessageBoard(): DeviceControllerException occurred.");

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.NetworkTimeout,
                    IgnoreRetrySettings = true,
                };
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"RefreshMessageBoard(): Exception occurred.");

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.OperationFailed,
                    IgnoreRetrySettings = true,
                };
            }
        }

        /// <summary>
        /// Modify message board.
        /// </summary>
        /// <param name="deviceController">Device controller implementation instance</param>
        /// <param name="messageBoardParams">Message board params</param>
        /// <param name="operationProgressUpdateCallback">Operation proggres update callback</param>
        /// <returns>Modify message board operation result</returns>
        private OperationExecutionResult ModifyMessageBoardSettings(IDeviceController deviceController, MessageBoardParams messageBoardParams,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // The service applies the requested changes and returns one status, and the detailed
            // result is built from the requested params together with that status.
            OperationStatusInfo result = MessageBoardWorkerService().ModifyMessageBoardSettings(deviceController, messageBoardParams);

            operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Completed });

            // Only NoError counts as success; the same outcome is passed to the converter as an
            // OperationStatus so the detailed result and the overall status agree.
            var status = result == OperationStatusInfo.NoError ? OperationExecutionStatus.Succeed : OperationExecutionStatus.Failed;

            OperationDetailedJSONResult detailedResult = DetailedStatusResultConverter().GetMessageBoardResult(messageBoardParams, result,
                status == OperationExecutionStatus.Succeed ? OperationStatus.Succeed : OperationStatus.Failed);

            return new OperationExecutionResult()
            {
                Status = status,
                StatusInfo = result,
                OperationOutputResult = detailedResult
            };
        }

        /// <summary>
        /// Restart device.
        /// </summary>
        /// <param name="deviceId">Target device id</param>
        /// <param name="deviceController">Device controller instance</param>
        /// <param name="adapterInfo">Adapter info object</param>
        /// <param name="restartType">
        /// Type of restart to be executed.
        /// Possible values: <br/>
        /// <see cref="DeviceSettingsRestartMode.NormalRestart"/> - Normal restart <br/>
        /// <see cref="DeviceSettingsRestartMode.FactoryReset"/> - Factory reset <br/>
        /// </param>
        /// <returns>Suboperation result of the restart operation</returns>
        private SubOperationDetailedJSONResult RestartDevice(string deviceId, IDeviceController deviceController, DeviceAdaptorParams adapterInfo, DeviceSettingsRestartMode restartType)
        {
            // NoRestart yields null rather than a sub-result, which the caller reads as nothing to
            // append.
            if (restartType == DeviceSettingsRestartMode.NoRestart)
            {
                return null;
            }

            // The sub-result starts as a success and is downgraded by the checks below;
            // FactoryReset maps to ExecuteFactoryDefaults and any other mode to RestartDevice.
            var resultRestart = new SubOperationDetailedJSONResult
            {
                Type = restartType == DeviceSettingsRestartMode.FactoryReset
                    ? SubOperationType.ExecuteFactoryDefaults
                    : SubOperationType.RestartDevice,
                Result = OperationStatus.Succeed,
                Reason = OperationStatusInfo.NoError
            };

            try
            {
                // An unsupported restart is reported as a failed sub-result with Unsupported,
                // without sending anything to the device.
                bool isRestartSupported = _filterService.IsRestartDeviceSupportedForDS(deviceController, adapterInfo);

                if (!isRestartSupported)
                {
                    resultRestart.Result = OperationStatus.Failed;
                    resultRestart.Reason = OperationStatusInfo.Unsupported;

                    return resultRestart;
                }

                // The UTC start time is taken before the restart request and handed to
                // CheckRestartResult with the factory reset flag, SNMP parameters built from the
                // adaptor info and the device id; a false check marks the sub-result
                // RestartTimeoutError.
                DateTime startDateTime = DateTime.UtcNow;

                if (!(service.RestartDevice(adapterInfo, restartType)
                        ? VELRITIX.AccessDevice.RestartDeviceController.RestartDeviceController.CheckRestartResult(
                            startDateTime, restartType == DeviceSettingsRestartMode.FactoryReset,
                            new AdaptorParams(adapterInfo).AdaptorSnmpParams,
                            deviceId)
                        : true))
                {
                    resultRestart.Result = OperationStatus.Failed;
                    resultRestart.Reason = OperationStatusInfo.RestartTimeoutError;
                }
            }  
            catch (Exception ex)
            {
                // Exceptions are not rethrown: a controller timeout becomes TimeoutError, an
                // authentication failure AuthenticationFailure and anything else RestartFailure,
                // so every mode other than NoRestart returns a non-null sub-result.
                var reason = ex is DeviceControllerTimeoutException ? OperationStatusInfo.TimeoutError : ex is DeviceControllerAuthenticationException ? OperationStatusInfo.AuthenticationFailure : OperationStatusInfo.RestartFailure;

                logger.LogError(ex, $"Restart device failed. e ");

                resultRestart.Result = OperationStatus.Failed;
                resultRestart.Reason = reason;
            }

            return resultRestart;
        }
    }
}
