/*
 * Runs one device restart request. It reports progress through the supplied callback, reads the
 * restart type from the operation parameters as JSON, and validates the target through the filter
 * service. It then uses a device controller to check that the device is connected and not
 * printing, and hands off to PerformRestart. PerformRestart asks the worker service to start the
 * restart and, when required, to confirm that the device came back. Every rejection is returned as
 * a failed OperationExecutionResult whose StatusInfo names the cause, rather than being thrown.
 */
using System;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Worker.Restart.Service;
using VELRITIX.Worker.Restart.Service.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OperationStatus = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatus;

namespace VELRITIX.Worker.Restart.Controllers;

/// <summary>
/// The self-referencing constraint lets each concrete subclass pass itself as T, so both the base
/// class and this class log under the subclass's category.
/// </summary>
public abstract class RestartWorkerController<T> : WorkerDependendController<T> where T : RestartWorkerController<T>
{
    /// <summary>
    /// Wrapped in Lazy so the filter service is resolved from the IoC container only when
    /// filterService is first read, not at construction.
    /// </summary>
    private readonly Lazy<IDeviceFilterService> _filterService;

    private readonly ILogger<T> _log;

    /// <summary>
    /// Shared by both methods: ExecuteRequestedOperation uses it for adaptor parameters and status
    /// updates, and PerformRestart uses it to issue and verify the restart.
    /// </summary>
    private IRestartWorkerService _workerService;
    protected IDeviceFilterService filterService => _filterService.Value;

    public RestartWorkerController(IRequestContainer requestContainer, ILogger<T> log)
        : base(requestContainer, log)
    {
        _filterService = IoC.Instance().GetLazy<IDeviceFilterService>();
        _workerService = new RestartWorkerService();
        _log = log;
    }

    /// <summary>
    /// Checks run in a fixed order: parameters, filter validation, connection, printing, then
    /// restart type. The first check that fails returns at once, and later progress states are
    /// never reported for that request.
    /// </summary>
    protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
        OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        _log.LogDebug($"{nameof(ExecuteRequestedOperation)}(): " +
                      $"Started, " +
                      $"Operation: [{operationDetails.OperationType}]; " +
                      $"Target: [{LogProtector.Hash(operationDetails.Target)}]");
        // Initial is reported before any validation, so even a request rejected for bad parameters
        // has reported this state.
        operationProgressUpdateCallback(new OperationProgressDetails
        {
            Progress = OperationProgressState.Initial
        });

        RestartType restartType;
        try
        {
            // Empty or whitespace parameters fail with IgnoreRetrySettings set, the same result
            // the catch below gives for input that cannot be parsed.
            if (string.IsNullOrWhiteSpace(operationDetails.Parameters))
            {
                _log.LogWarning($"{nameof(ExecuteRequestedOperation)}(): Failed; " +
                                $"Reason: [Invalid parameters]; " +
                                $"Operation: [{operationDetails.OperationType}]; " +
                                $"Target: [{LogProtector.Hash(operationDetails.Target)}]");
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Fail,
                    StatusInfo = OperationStatusInfo.GeneralError,
                    IgnoreRetrySettings = true
                };
            }

            // An exception from the Executing callback on the next line is also caught below and
            // logged as a deserialization failure.
            restartType = JsonConvert.DeserializeObject<RestartType>(operationDetails.Parameters);
            operationProgressUpdateCallback(new OperationProgressDetails
            {
                Progress = OperationProgressState.Executing
            });
        }
        catch (Exception exception)
        {
            _log.LogWarning($"{nameof(ExecuteRequestedOperation)}(): Failed; " +
                            $"Operation: [{operationDetails.OperationType}]; " +
                            $"Target: [{LogProtector.Hash(operationDetails.Target)}]. " +
                            $"Exception occurred during operationDetails.Parameters deserialization {exception}");

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Fail,
                StatusInfo = OperationStatusInfo.GeneralError,
                IgnoreRetrySettings = true
            };
        }

        // Checking is reported before the device lookup and validation below.
        operationProgressUpdateCallback(new OperationProgressDetails
        {
            Progress = OperationProgressState.Checking
        });

        // PowerCycle maps to DeviceRestart; every other value, Network included, maps to
        // PanelRestart.
        var subOperationType = restartType == RestartType.PowerCycle ? SubOperationType.DeviceRestart : SubOperationType.PanelRestart;

        var deviceId = operationDetails.Target;

        // The adaptor parameters are used both for filter validation and to build the device
        // controller below.
        var deviceParameter = _workerService.GetAddaptorsParams(deviceId);
        // Check if device exists and device is managed by server.
        var result = filterService.ValidateDevicesForRestart(deviceId, deviceParameter, subOperationType);
        // A non-null result means validation rejected the device, and it is returned unchanged.
        if (result != null)
        {
            return result;
        }

        IDeviceController deviceController = DeviceController.GetController(deviceParameter);
        var isConnected = false;

        // The connection is probed only when this call returns true. Otherwise isConnected stays
        // false and the request fails below as not connected.
        if (DeviceIdentifier.IsSameDevice(deviceParameter, null))
        {
            isConnected = deviceController.IsDeviceConnected(_log);
        }

        if (!isConnected)
        {
            _log.LogWarning($"{nameof(ExecuteRequestedOperation)}(): ip=<{deviceParameter.IpAddress}>, device is not connected");

            // The device is marked Offline before the failure is returned.
            _workerService.UpdateDeviceStatus(deviceId, DeviceStatus.Offline);

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Fail,
                StatusInfo = OperationStatusInfo.DeviceIsNotConnected,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult()
                        {
                            Type = subOperationType,
                            Result = OperationStatus.Fail,
                            Reason = OperationStatusInfo.DeviceIsNotConnected,
                        }
                    }
                }
            };
        }

        // Reached only for a connected device. A printing device is also marked Offline and
        // reported as DeviceIsInUse.
        if (deviceController.IsDevicePrinting(_log))
        {
            _log.LogWarning($"{nameof(ExecuteRequestedOperation)}(): ip=<{deviceParameter.IpAddress}>, device is printing");

            _workerService.UpdateDeviceStatus(deviceId, DeviceStatus.Offline);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Fail,
                StatusInfo = OperationStatusInfo.DeviceIsInUse,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult()
                        {
                            Type = restartType == RestartType.PowerCycle ? SubOperationType.DeviceRestart : SubOperationType.PanelRestart,
                            Result = OperationStatus.Fail,
                            Reason = OperationStatusInfo.DeviceIsInUse,
                        }
                    }
                }
            };
        }

        // Only these two types go on to a restart. Any other deserialized value falls through to
        // the GeneralError result below.
        if (restartType == RestartType.PowerCycle
            || restartType == RestartType.Network)
        {
            return PerformRestart(operationDetails.Target, restartType, operationProgressUpdateCallback);
        }

        _log.LogWarning($"{nameof(ExecuteRequestedOperation)}(): Failed; " +
                        $"Unknown operation: [{operationDetails.OperationType}]; " +
                        $"Target: [{LogProtector.Hash(operationDetails.Target)}]");

        // Unlike the not-connected and printing results, this one sets IgnoreRetrySettings.
        return new OperationExecutionResult
        {
            Status = OperationExecutionStatus.Fail,
            StatusInfo = OperationStatusInfo.GeneralError,
            OperationOutputResult = new OperationDetailedJSONResult
            {
                SubOperation = new[]
                {
                    new SubOperationDetailedJSONResult()
                    {
                        Type = restartType == RestartType.PowerCycle ? SubOperationType.DeviceRestart : SubOperationType.PanelRestart,
                        Result = OperationStatus.Fail,
                        Reason = OperationStatusInfo.GeneralError,
                    }
                }
            },
            IgnoreRetrySettings = true
        };
    }

    /// <summary>
    /// Returns OperationNotSupported when the service cannot start the restart, and maps a thrown
    /// exception to a status. On success it reports Progress, optionally verifies recovery, then
    /// reports Processing and Finished.
    /// </summary>
    private OperationExecutionResult PerformRestart(string deviceId, RestartType restartType,
        OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        _log.LogDebug($"{nameof(PerformRestart)}(): " +
                      $"Operation: [{restartType}]; Target: [{LogProtector.Hash(deviceId)}]");
        SnmpParams snmpParams = null;
        // Captured before the restart command is sent, so CheckRestartResult receives a time no
        // later than the restart itself.
        DateTime restartTime = DateTime.UtcNow;
        var isCheckRequired = false;
        try
        {
            // The service returns false with null snmpParams when it finds no adaptor parameters
            // or no restart controller. Either condition, false or null, is treated as
            // unsupported.
            if (!_workerService.PerformRestart(deviceId, restartType, out snmpParams, out isCheckRequired)
                || snmpParams == null)
            {
                _log.LogDebug($"{nameof(PerformRestart)}(): " +
                              $"Operation: [{restartType}]; Target: [{LogProtector.Hash(deviceId)}]. Restart operation is not supported");

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Fail,
                    StatusInfo = OperationStatusInfo.OperationNotSupported,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = new[]
                        {
                            new SubOperationDetailedJSONResult()
                            {
                                Type = restartType == RestartType.PowerCycle ? SubOperationType.DeviceRestart : SubOperationType.PanelRestart,
                                Result = OperationStatus.Fail,
                                Reason = OperationStatusInfo.OperationNotSupported,
                            }
                        }
                    },
                    IgnoreRetrySettings = true
                };
            }
        }
        catch (Exception exception)
        {
            _log.LogDebug($"{nameof(PerformRestart)}(): " + $"Target: [{LogProtector.Hash(deviceId)}]; Exception: {exception}");

            _log.LogDebug($"{nameof(PerformRestart)}(): Failed; " +
                          $"Operation: [{restartType}]; Target: [{LogProtector.Hash(deviceId)}]");

            // Types are tested in this order and the first match wins. For example, a
            // DeviceControllerTimeoutException yields DeviceTimeout even if it also derives from
            // DeviceControllerException. Any unmatched exception becomes UnknownError.
            var operationStatusInfo = exception is DeviceControllerTimeoutException
                ? OperationStatusInfo.DeviceTimeout
                : exception is DeviceControllerAuthenticationException
                    ? OperationStatusInfo.DeviceSnmpFailed
                    : exception is DeviceControllerException
                        ? OperationStatusInfo.DeviceRestErrorState
                        : OperationStatusInfo.UnknownError;

            // Unlike the unsupported result above, results built from an exception do not set
            // IgnoreRetrySettings.
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Fail,
                StatusInfo = operationStatusInfo,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult()
                        {
                            Type = restartType == RestartType.PowerCycle ? SubOperationType.DeviceRestart : SubOperationType.PanelRestart,
                            Result = OperationStatus.Fail,
                            Reason = operationStatusInfo,
                        }
                    }
                }
            };
        }

        // Progress is reported once the restart command has been sent, before any verification.
        operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress });

        // The service leaves isCheckRequired false for a Network restart through
        // SnmpRestartDeviceController, so that case skips verification and is reported as a
        // success straight away.
        if (isCheckRequired && !_workerService.CheckRestartResult(restartTime, restartType, snmpParams, deviceId))
        {
            _log.LogDebug($"{nameof(PerformRestart)}(): Failed; Operation: [{restartType}]; Target: [{LogProtector.Hash(deviceId)}]");
            return new OperationExecutionResult()
            {
                Status = OperationExecutionStatus.Fail,
                StatusInfo = OperationStatusInfo.DeviceFailedToRecover,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult()
                        {
                            Type = restartType == RestartType.PowerCycle ? SubOperationType.DeviceRestart : SubOperationType.PanelRestart,
                            Result = OperationStatus.Fail,
                            Reason = OperationStatusInfo.DeviceFailedToRecover,
                        }
                    }
                }
            };
        }

        // Processing and Finished are reported one after the other, with no work between them.
        operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Processing });
        operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Finished });

        _log.LogDebug($"{nameof(PerformRestart)}(): " +
                      $"Succeed; Operation: [{restartType}]; Target: [{LogProtector.Hash(deviceId)}]");

        // The success sub-operation type follows the same PowerCycle to DeviceRestart, otherwise
        // PanelRestart mapping as every failure result.
        return new OperationExecutionResult
        {
            Status = OperationExecutionStatus.Success,
            StatusInfo = OperationStatusInfo.Success,
            OperationOutputResult = new OperationDetailedJSONResult
            {
                SubOperation = new[]
                {
                    new SubOperationDetailedJSONResult()
                    {
                        Type = restartType == RestartType.PowerCycle ? SubOperationType.DeviceRestart : SubOperationType.PanelRestart,
                        Result = OperationStatus.Success,
                        Reason = OperationStatusInfo.Success
                    }
                }
            }
        };
    }
}
