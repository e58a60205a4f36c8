/*
 * Runs one firmware-upgrade operation per target device for the worker base's request pipeline.
 * ExecuteRequestedOperation parses the JSON parameters and filters out unknown operation types and
 * devices already marked as conflicted. For the rest it blocks on FwUpgradeDevice. That method
 * validates the device, checks that it is connected, and delegates the upgrade to
 * IFwUpgradeService. It forwards progress through the caller's callback and maps the upgrade
 * status onto an OperationExecutionResult. Every failure path except a parse failure attaches a
 * JSON output built by the same service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Worker.FirmwareUpgrade.Controllers
{
    /// <summary>
    /// The self-referencing constraint makes T the concrete derived controller, so the logger
    /// passed in is categorised by that type.
    /// </summary>
    public abstract class FwUpgradeController<T> : WorkerDependendController<T> where T : FwUpgradeController<T>
    {
        /// <summary>
        /// The filter service is resolved from the IoC container only on first access, not when the
        /// controller is constructed.
        /// </summary>
        protected IDeviceFilterService filterService { get => _filterService.Value; }
        readonly IFwUpgradeService _fwUpgradeService; 
        private readonly Lazy<IDeviceFilterService> _filterService;

        protected FwUpgradeController(IRequestContainer requestContainer, IFwUpgradeService fwUpgradeService, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            _filterService = IoC.Instance().GetLazy<IDeviceFilterService>();
            _fwUpgradeService = fwUpgradeService;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var deviceId = operationDetails.Target;
            var operationType = operationDetails.OperationType;

            // If the parameters do not parse, no category or version is available for an output
            // record, so the result carries none. ContinueTargetExecutionChain is false here,
            // unlike every other result in this class.
            var firmwareUpgradeInfo = JsonHelpers.CreateFromJsonString<FirmwareUpgradeInfo>(operationDetails.Parameters);
            if (firmwareUpgradeInfo == null)
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.ExecutionFailed,
                    ContinueTargetExecutionChain = false,
                };


            switch (operationType)
            {
                case OperationType.FirmwareUpgrade:
                    // Conflicted devices listed by the caller are reported as Ignored with retries
                    // disabled, and the upgrade is never attempted on them.
                    if (firmwareUpgradeInfo.SkippedConflictedDeviceIds != null && firmwareUpgradeInfo.SkippedConflictedDeviceIds.Contains(deviceId))
                    {
                        logger.LogDebug("Device " + LogProtector.Hash(deviceId) + " is skipped as conflicted one", operationDetails.OperationType);
                        return new OperationExecutionResult()
                        {
                            Status = OperationExecutionStatus.Ignored,
                            StatusInfo = OperationStatusInfo.Conflicted,
                            IgnoreRetrySettings = true,
                            ContinueTargetExecutionChain = true,
                        };
                    }
                    // Blocks synchronously on the async upgrade, because the base class expects a
                    // plain result from this override.
                    return FwUpgradeDevice(deviceId, firmwareUpgradeInfo, operationProgressUpdateCallback).Result;

                default:
                    logger.LogDebug("No matching operation type found for OperationType = {0}", operationDetails.OperationType);
                    // Any operation type other than FirmwareUpgrade is rejected without retries,
                    // but the chain still continues to the next operation.
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OperationStatusInfo.ProcedureInvalid,
                        OperationOutputResult = _fwUpgradeService.GetOperationResult(operationDetails.Target, new FirmwareUpgradeResultModel(OperationStatusInfo.ProcedureInvalid, firmwareUpgradeInfo.Category, firmwareUpgradeInfo.Version), OperationExecutionStatus.Failed, firmwareUpgradeInfo, string.Empty),
                        IgnoreRetrySettings = true,
                        ContinueTargetExecutionChain = true,
                    };

            }
        }

        private async Task<OperationExecutionResult> FwUpgradeDevice(string deviceId, FirmwareUpgradeInfo firmwareUpgradeInfo, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // Resets progress to the enum's default value before any validation or device work
            // starts.
            operationProgressUpdateCallback(new OperationProgressDetails()
            {
                Progress = default(OperationProgressState),
            });

            // A non-null result means the device failed validation. Its own Status and StatusInfo
            // are kept and only the output record is added.
            var validateResult = filterService.ValidateDevicesForFU(deviceId, SubOperationType.FirmwareUpgrade);
            if (validateResult != null)
            {
                validateResult.OperationOutputResult = _fwUpgradeService.GetOperationResult(deviceId, new FirmwareUpgradeResultModel(validateResult.StatusInfo, firmwareUpgradeInfo.Category, firmwareUpgradeInfo.Version), validateResult.Status, firmwareUpgradeInfo, string.Empty);
                return validateResult;
            }

            DeviceAdaptorParams bankGateDevice = _fwUpgradeService.GetAddaptorsParams(deviceId);

            var deviceController = DeviceController.GetController(bankGateDevice);
            bool isDeviceConnected = false;
            // Connectivity is probed only when IsSameDevice returns true. Otherwise
            // isDeviceConnected stays false and the device takes the unreachable path below.
            if (DeviceIdentifier.IsSameDevice(bankGateDevice, null))
            {
                isDeviceConnected = deviceController.IsDeviceConnected(logger);
            }

            if (!isDeviceConnected)
            {
                logger.LogWarning("UpgradeDevice ip=<{0}>, device is not connected", bankGateDevice.IpAddress);
                // Marks the device as being in Error before reporting DeviceUnreachable.
                _fwUpgradeService.UpdateDeviceStatus(deviceId, DeviceStatus.Error);
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.DeviceUnreachable,
                    OperationOutputResult = _fwUpgradeService.GetOperationResult(deviceId, new FirmwareUpgradeResultModel(OperationStatusInfo.DeviceUnreachable, firmwareUpgradeInfo.Category, firmwareUpgradeInfo.Version), OperationExecutionStatus.Failed, firmwareUpgradeInfo, string.Empty),
                    ContinueTargetExecutionChain = true,
                };
            }

            // Raw integer progress from the service is routed through UpdateOperationProgress, so
            // only values that are valid states reach the callback.
            var fwUpgradeResult = await _fwUpgradeService.UpgradeFirmware(deviceId, firmwareUpgradeInfo, progress => UpdateOperationProgress(progress, operationProgressUpdateCallback));

            operationProgressUpdateCallback(new OperationProgressDetails()
            {
                Progress = OperationProgressState.Completed_100Pct,
            });

            // Conflicted from the upgrade is not a failure: it becomes Ignored below, while
            // StatusInfo still reports Successful. 040's upgraders report success as Success.
            if (fwUpgradeResult.Status != OperationStatusInfo.Success && fwUpgradeResult.Status != OperationStatusInfo.Conflicted)
            {

                // The service's status becomes StatusInfo directly. AgentInfo is serialized to
                // JSON as the result string for the output record.
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = fwUpgradeResult.Status,
                    OperationOutputResult = _fwUpgradeService.GetOperationResult(deviceId, fwUpgradeResult, OperationExecutionStatus.Failed, firmwareUpgradeInfo, JsonConvert.SerializeObject(fwUpgradeResult.AgentInfo)),
                    ContinueTargetExecutionChain = true,
                };
            }
            // Success and Conflicted both reach this point. For example, Conflicted gives Status
            // Ignored, while Success gives Status Successful.
            return new OperationExecutionResult()
            {
                Status = fwUpgradeResult.Status == OperationStatusInfo.Conflicted ? OperationExecutionStatus.Ignored : OperationExecutionStatus.Successful,
                StatusInfo = OperationStatusInfo.Successful,
                OperationOutputResult = _fwUpgradeService.GetOperationResult(deviceId, fwUpgradeResult, OperationExecutionStatus.Successful, firmwareUpgradeInfo, JsonConvert.SerializeObject(fwUpgradeResult.AgentInfo)),
            };
        }

        /// <summary>
        /// Forwards a progress value only if it matches a defined OperationProgressState member.
        /// Values without a member, such as an arbitrary percentage between defined steps, are
        /// dropped silently.
        /// </summary>
        private void UpdateOperationProgress(int progress, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            if (Enum.IsDefined(typeof(OperationProgressState), progress))
                operationProgressUpdateCallback(new OperationProgressDetails() { Progress = (OperationProgressState)progress });
        }
    }
}
