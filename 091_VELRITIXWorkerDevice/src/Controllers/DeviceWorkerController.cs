/*
 * Runs device operations for a worker. Each request names a device, or for USB polling an IP
 * address with several registered devices behind it. For each device the code checks whether it is
 * deleted, gets its status, and then sends the request to one handler by operation type. Each
 * handler reads data from the device through an extractor, stores it through the worker service,
 * and compares it with the values stored before. The result JSON holds the changed properties plus
 * any change in device status. A static set of IP addresses, guarded by a lock, stops two USB
 * polling runs from working on the same IP at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.AccessDevice.FunctionalityController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Counters;
using VELRITIX.Utility.Common.DistinguishableLogging;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors;
using VELRITIX.Worker.Device.Services;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Worker.Device.Controllers
{
    /// <summary>
    /// T is the concrete controller type, constrained to derive from this class. It is what the
    /// constructor's ILogger&lt;T&gt; is closed over. Static fields in a generic class exist once
    /// per closed type, so the USB IP list below is shared only by controllers with the same T.
    /// </summary>
    public class DeviceWorkerController<T> : WorkerDependendController<T> where T : DeviceWorkerController<T>
    {
        /// <summary>
        /// Every read and write of stored device data in this class goes through this service:
        /// status, toners, counters, alerts, properties, certificates, location and asset number.
        /// </summary>
        private readonly IDeviceWorkerService _service;
        private readonly IAuditLogManager _auditLogManager;
        /// <summary>
        /// Resolved from the container as a Lazy, so the constructor does no lookup for it; the
        /// value is only built on first access of _pollingDataAccess.
        /// </summary>
        private readonly Lazy<IPollingDataAccess> _pollingDataAccessLazy;
        /// <summary>
        /// IP addresses whose USB polling run is in progress. An IP is added when a run starts and
        /// removed on every exit path of that run, so a second request for the same IP is rejected
        /// while the first is still running.
        /// </summary>
        private static readonly List<string> UsbPollingExecutingIps = new List<string>();
        /// <summary>
        /// Every check, add and remove on UsbPollingExecutingIps happens inside a lock on this
        /// object, because requests for different targets may run at the same time.
        /// </summary>
        private static readonly object UsbPollingExecutingIpsLock = new object();
        private IPollingDataAccess _pollingDataAccess => _pollingDataAccessLazy.Value;

        /// <summary>
        /// The device worker service the controller was built with, for derived controllers.
        /// </summary>
        protected IDeviceWorkerService workerService => _service;

        /// <summary>
        /// Keeps the service and audit log manager and passes the request container and logger on
        /// to the base controller.
        /// </summary>
        public DeviceWorkerController
        (
            IRequestContainer requestContainer,
            IDeviceWorkerService service,
            ILogger<T> logger,
            IAuditLogManager auditLogManager
        ) : base(requestContainer, logger)
        {
            // Only a Lazy wrapper is obtained here; the polling data access itself is not created
            // until _pollingDataAccess is read.
            _pollingDataAccessLazy = IoC.Instance().GetLazy<IPollingDataAccess>();
            this._service = service;
            this._auditLogManager = auditLogManager;
        }

        /// <summary>
        /// Entry point for one requested operation. For UsbPolling the Target is an IP address: the
        /// code runs the per-device path once for each device registered behind that IP and merges
        /// the results. For every other operation type the Target is a device id, and the request
        /// goes straight to the per-device path.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback progressCallBack)
        {
            logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}", operationDetails.OperationType, operationDetails.Target,
                operationDetails.TargetType, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            // Only USB polling uses the duplicate guard and the fan-out; all other types skip to
            // the single-device call at the end.
            if (operationDetails.OperationType == OperationType.UsbPolling)
            {
                var ip = operationDetails.Target;
                var notDuplicated = false;
                lock (UsbPollingExecutingIpsLock)
                {
                    // The membership test and the add happen under the same lock. Two concurrent
                    // requests for one IP therefore cannot both see it as free; exactly one of
                    // them gets notDuplicated = true.
                    notDuplicated = !UsbPollingExecutingIps.Contains(ip);
                    if (notDuplicated)
                    {
                        UsbPollingExecutingIps.Add(ip);
                    }
                }

                if (notDuplicated)
                {
                    try
                    {
                        // Gets the device ids registered for this IP. A null answer is treated as
                        // an internal error, and the run ends after the IP is released.
                        var registeredUsbDeviceIds = _service.GetRegisteredUsbDeviceIds(ip);
                        if (registeredUsbDeviceIds == null)
                        {
                            // The IP must be released before returning. Otherwise every later USB
                            // polling request for this IP would be rejected as already executing.
                            lock (UsbPollingExecutingIpsLock)
                            {
                                UsbPollingExecutingIps.Remove(ip);
                            }

                            return new OperationExecutionResult
                                   {ContinueTargetExecutionChain = true, Status = OperationExecutionStatus.Fail, StatusInfo = OperationStatusInfo.InternalError};
                        }

                        // The first device's result becomes the accumulator and the later ones are
                        // merged into it. If the id list is empty, the loop never runs and this
                        // method returns null.
                        OperationExecutionResult result = null;
                        foreach (var registeredUsbDeviceId in registeredUsbDeviceIds)
                        {
                            // The same operationDetails is passed on, so inside the per-device
                            // path the type is still UsbPolling. That sends each device to
                            // HandleDevicePropertiesPolling through the switch.
                            var deviceResult = InternalExecuteRequestedOperation(registeredUsbDeviceId, operationDetails, progressCallBack);
                            if (result == null)
                            {
                                result = deviceResult;
                            }
                            else
                            {
                                // Example: for registered ids A, B and C, result is A's result
                                // object with B's and then C's results merged into it in that
                                // order.
                                TaskResultHelper.MergeWith(result, deviceResult);
                            }
                        }

                        // Releases the IP on the normal path once every registered device has been
                        // processed.
                        lock (UsbPollingExecutingIpsLock)
                        {
                            UsbPollingExecutingIps.Remove(ip);
                        }

                        return result;
                    }
                    catch (Exception exception)
                    {
                        // Catches anything thrown by the id lookup or by any per-device run. One
                        // failing device ends the whole USB run with an internal error, and
                        // results already merged are dropped.
                        logger.LogError(exception, "Exception was thrown");
                        lock (UsbPollingExecutingIpsLock)
                        {
                            // The entry is removed only if it is still present, since the
                            // exception may come after one of the earlier release paths.
                            if (UsbPollingExecutingIps.Contains(ip))
                            {
                                UsbPollingExecutingIps.Remove(ip);
                            }
                        }

                        return new OperationExecutionResult
                               {ContinueTargetExecutionChain = true, Status = OperationExecutionStatus.Fail, StatusInfo = OperationStatusInfo.InternalError};
                    }
                }

                // Reached only when another run already holds this IP. The request fails with
                // UsbPollingAlreadyExecuting but still sets ContinueTargetExecutionChain to true.
                logger.LogDebug("Another USB pollind executes for IP = " + ip);
                return new OperationExecutionResult
                       {ContinueTargetExecutionChain = true, Status = OperationExecutionStatus.Fail, StatusInfo = OperationStatusInfo.UsbPollingAlreadyExecuting};
            }

            // For non-USB operations the Target is used directly as the device id.
            var deviceId = operationDetails.Target;
            return InternalExecuteRequestedOperation(deviceId, operationDetails, progressCallBack);
        }

        /// <summary>
        /// Per-device pipeline, in this order: deleted check, adaptor parameters,
        /// SetDeviceProperties shortcut, ping log, status and identity check, stored status update,
        /// AuditLogPolling shortcut, offline gate, dispatch by type, timing log. The list of status
        /// changes worked out here is added to the JSON of every polling result below.
        /// </summary>
        private OperationExecutionResult InternalExecuteRequestedOperation(string deviceId, OperationDetails operationDetails, OperationProgressUpdateCallback progressCallBack)
        {
            // Times the whole per-device run. The time is only logged when the method reaches its
            // final return, not on its early returns.
            var propertiesSw = new Stopwatch();
            propertiesSw.Start();

            // The feature set is read once and used for the deleted check, the Gateway and
            // non-Gateway choice in the switch, and the Backup skip.
            var featureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet;
            // In the Backup feature set the deleted check is skipped, so the operation goes on
            // even for a device the service reports as deleted.
            if (featureSet != FeatureSet.Backup && _service.IsDeviceDeleted(deviceId))
            {
                logger.LogWarning("ExecuteRequestedOperation deviceId=<{0}>, device is deleted", LogProtector.Hash(deviceId));
                return TaskResultHelper.GetErrorResult(SubOperationType.DevicePolling, OperationStatusInfo.DeviceDeleted);
            }

            var deviceParams = _service.GetAddaptorsParams(deviceId);
            // SetDeviceProperties returns before the ping, the status query and the offline gate,
            // so it runs without the device status being checked or updated. IsLocalDeviceAgent is
            // passed on as applySettingsInNonConfigurationMode.
            if (operationDetails.OperationType == OperationType.SetDeviceProperties)
            {
                return InternalHandleSetDeviceProperties(deviceId, operationDetails.Parameters, deviceParams.IsLocalDeviceAgent, progressCallBack);
            }

            // Only writes a log entry when the device does not answer a ping; the reply has no
            // effect on the status used below.
            LogDevicePingAndIamAlive(deviceId, deviceParams);

            // A controller is built from the adaptor parameters, and its own status query decides
            // whether the device counts as online.
            var deviceController = DeviceController.GetController(deviceParams);
            var status = deviceController.GetDeviceStatus();
            var offlineReason = OfflineReason.Unknown;
            // Offline from the controller gives NetworkOffline. If the device answers but
            // DeviceIdentifier reports it is not the same device, it is forced to Offline with
            // SerialNumberMismatch. Otherwise the reason stays Unknown alongside whatever status
            // was returned.
            if (status == DeviceStatus.Offline)
            {
                offlineReason = OfflineReason.NetworkOffline;
            }
            else if (!DeviceIdentifier.IsSameDevice(deviceParams, deviceController))
            {
                status = DeviceStatus.Offline;
                offlineReason = OfflineReason.SerialNumberMismatch;
            }

            // Stores the status and gives back the old and new status records. The tracked status
            // extractor turns them into the change list that every handler appends to its own
            // changes.
            _service.UpdateDeviceStatus(deviceId, status, out var oldDeviceStatus, out var newDeviceStatus, offlineReason);
            var deviceStatusChangedProperties = new TrackedStatusesExtractor().ExtractChangedProperties(newDeviceStatus, oldDeviceStatus);

            // AuditLogPolling only refreshes the stored status. It always reports success with the
            // status changes as its payload, whether the device is online or offline.
            if (operationDetails.OperationType == OperationType.AuditLogPolling)
            {
                logger.LogDebug($"ExecuteRequestedOperation() device status is {status}");
                var pollingJobResult = PollingJobResult.Create(PollingCategory.Functionality);
                pollingJobResult.JobResult = deviceStatusChangedProperties;
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Success,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = new[]
                        {
                            new SubOperationDetailedJSONResult
                            {
                                Type = SubOperationType.DevicePolling,
                                Result = OperationStatus.OK
                            }
                        },
                        AdditionalParams = new Dictionary<string, string>
                        {
                            {SubOperationType.DevicePolling.ToString(), pollingJobResult.AsJson()}
                        }
                    }
                };
            }

            // Offline devices stop here with ConnectionFailed, except for the two alerts
            // operations. Those go on so the alerts handler can store an empty alert set together
            // with the Offline status. This gate applies in the Backup feature set as well.
            if (status == DeviceStatus.Offline && operationDetails.OperationType != OperationType.DeviceAlertsPolling &&
                operationDetails.OperationType != OperationType.AlertsPollingForced)
            {
                logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, OperationType=<{1}>, device is not connected",
                    deviceParams.IpAddress, operationDetails.OperationType);
                DistinguishableLoggingExtension.DistinguishableLogging(logger, deviceId, deviceParams.IpAddress,
                    "Device status is not connected", "Please check network settings");
                // Even on this failure, the status changes are serialized into the additional
                // parameters under the DevicePolling key, so a status change is still reported.
                var errorPollingJobResult = PollingJobResult.Create(PollingCategory.Functionality);
                errorPollingJobResult.JobResult = deviceStatusChangedProperties;
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Fail,
                    StatusInfo = OperationStatusInfo.ConnectionFailed,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = new[]
                        {
                            new SubOperationDetailedJSONResult
                            {
                                Type = SubOperationType.DevicePolling,
                                Result = OperationStatus.Fail
                            }
                        },
                        AdditionalParams = new Dictionary<string, string>
                        {
                            {SubOperationType.DevicePolling.ToString(), errorPollingJobResult.AsJson()}
                        }
                    }
                };
            }

            OperationExecutionResult result;
            // Handlers only run outside the Backup feature set; in Backup mode any online device
            // gets a plain OK result without being read.
            if (featureSet != FeatureSet.Backup)
            {
                // Adapts the request's progress callback, which takes OperationProgressDetails, to
                // the simpler Action<OperationProgressState> that the toner, counter and alerts
                // handlers expect.
                Action<OperationProgressState> progressCallbackWeak = state =>
                    {
                        progressCallBack(new OperationProgressDetails {Progress = state});
                    };

                // Tries a WSDL login only to log a hint when it fails; the outcome does not change
                // which handler runs or its result.
                LogDeviceWsdlConnection(deviceId, deviceParams, deviceController);

                switch (operationDetails.OperationType)
                {
                    // DevicePropertiesPolling and GetFunctionalityPolling use the same handler.
                    // The only difference is isPollingMode: true here, null for
                    // GetFunctionalityPolling.
                    case OperationType.DevicePropertiesPolling:
                        result = ExtractGeneralDeviceProperties(deviceId, deviceParams, deviceController, new FunctionalityController(deviceParams, true),
                            deviceStatusChangedProperties, progressCallBack, status, true);
                        break;
                    case OperationType.GetFunctionalityPolling:
                        result = ExtractGeneralDeviceProperties(deviceId, deviceParams, deviceController, new FunctionalityController(deviceParams, true),
                            deviceStatusChangedProperties, progressCallBack, status);
                        break;
                    // Under the Gateway feature set toners are read with the gateway extractor and
                    // stored with UpdateTonersGateway; otherwise the general extractor is used.
                    // The scheduled variant passes isPollingMode true and the Forced variant
                    // leaves it null.
                    case OperationType.TonerCountersPolling:
                        result = featureSet == FeatureSet.Gateway ?
                            HandleGatewayTonersPolling(deviceId, deviceParams.IpAddress, deviceController, progressCallbackWeak, deviceStatusChangedProperties,
                                true) :
                            ExtractTonerLevel(deviceId, deviceParams.IpAddress, deviceController, progressCallbackWeak,
                                deviceStatusChangedProperties, true);
                        break;
                    case OperationType.TonerCountersPollingForced:
                        result = featureSet == FeatureSet.Gateway ?
                            HandleGatewayTonersPolling(deviceId, deviceParams.IpAddress, deviceController, progressCallbackWeak, deviceStatusChangedProperties) :
                            ExtractTonerLevel(deviceId, deviceParams.IpAddress, deviceController, progressCallbackWeak,
                                deviceStatusChangedProperties);
                        break;
                    // Counters follow the same pattern as toners: the Gateway feature set selects
                    // the gateway extractor and storage calls, and only the scheduled variant
                    // passes isPollingMode true.
                    case OperationType.CountersPolling:
                        result = featureSet == FeatureSet.Gateway ?
                            HandleGatewayCountersPolling(deviceId, deviceParams.IpAddress, deviceController, deviceParams, progressCallbackWeak,
                                deviceStatusChangedProperties, true) :
                            InternalHandleDeviceCounterPolling(deviceId, deviceParams.IpAddress, deviceController, deviceParams, progressCallbackWeak,
                                deviceStatusChangedProperties, true);
                        break;
                    case OperationType.CountersPollingForced:
                        result = featureSet == FeatureSet.Gateway ?
                            HandleGatewayCountersPolling(deviceId, deviceParams.IpAddress, deviceController, deviceParams, progressCallbackWeak,
                                deviceStatusChangedProperties) :
                            InternalHandleDeviceCounterPolling(deviceId, deviceParams.IpAddress, deviceController, deviceParams, progressCallbackWeak,
                                deviceStatusChangedProperties);
                        break;
                    // Alerts get the status computed above, because this handler is the one that
                    // can run for an Offline device.
                    case OperationType.DeviceAlertsPolling:
                        result = InternalHandleDeviceAlertsPolling(deviceId, deviceParams.IpAddress, deviceController, progressCallbackWeak,
                            deviceStatusChangedProperties, status,
                            deviceParams.BaseModelName, true);
                        break;
                    case OperationType.AlertsPollingForced:
                        result = InternalHandleDeviceAlertsPolling(deviceId, deviceParams.IpAddress, deviceController, progressCallbackWeak,
                            deviceStatusChangedProperties, status,
                            deviceParams.BaseModelName);
                        break;
                    // USB polling runs alerts, gateway counters and gateway toners together,
                    // whatever the feature set is, and returns one merged result.
                    case OperationType.UsbPolling:
                        result = HandleDevicePropertiesPolling(deviceId, deviceParams, deviceController, deviceStatusChangedProperties, progressCallbackWeak,
                            status, true);
                        break;
                    case OperationType.SetDeviceLocation:
                        // For this operation the raw Parameters string is the location value
                        // itself, not JSON.
                        result = InternalHandleSetDeviceLocation(deviceId, deviceParams.IpAddress, deviceController, operationDetails.Parameters, progressCallBack);
                        break;
                    case OperationType.SetDeviceAssetNumber:
                        result = InternalHandleSetDeviceAssetNumber(deviceId, deviceParams.IpAddress, deviceController, operationDetails.Parameters, progressCallBack);
                        break;
                    case OperationType.UpdateDeviceCertificates:
                        // Certificates are read using only the adaptor parameters; the device
                        // controller built above is not passed in.
                        result = HandleGetCertificates(deviceId, deviceParams, progressCallBack);
                        break;
                    case OperationType.LoginControllerDeviceInfoPolling:
                        result = InternalHandleLoginControllerDeviceInfoPolling(deviceId, deviceParams, deviceController, progressCallBack);
                        break;
                    // An unknown operation type returns at once, before the timing log.
                    default:
                        logger.LogDebug("No matching operation type found for OperationType = {0}, deviceId={1}", operationDetails.OperationType, deviceId);
                        return TaskResultHelper.GetInvalidOperationType();
                }
            }
            else
            {
                result = TaskResultHelper.GetOkResult(SubOperationType.DevicePolling);
            }

            // For the four scheduled polling types, a failure caused by a USB device connection
            // error or a USB network error is logged at error level. The handlers themselves only
            // log failures at debug level.
            if (operationDetails.OperationType == OperationType.TonerCountersPolling ||
                operationDetails.OperationType == OperationType.DevicePropertiesPolling || operationDetails.OperationType == OperationType.CountersPolling ||
                operationDetails.OperationType == OperationType.DeviceAlertsPolling)
            {
                if (result.Status == OperationExecutionStatus.Fail)
                {
                    if (result.StatusInfo == OperationStatusInfo.UsbPollingDeviceConnectionError ||
                        result.StatusInfo == OperationStatusInfo.UsbPollingNetworkError)
                    {
                        logger.LogError($"Polling job failed operation={operationDetails.OperationType}, status info={result.StatusInfo}");
                    }
                }
            }

            // Stops the timer started at the top and logs the elapsed seconds together with the
            // operation type.
            propertiesSw.Stop();
            logger.LogDebug($"ExecuteRequestedOperation device properties operation={operationDetails.OperationType}, time={propertiesSw.Elapsed.TotalSeconds}");

            return result;
        }

        /// <summary>
        /// Reads toner levels from the device, records periodic days, then saves them through the
        /// service. The result lists changes against the toners stored before. The last stored
        /// toners are fetched before UpdateDeviceToners, so the comparison uses the earlier values
        /// and not the ones just written.
        /// </summary>
        internal OperationExecutionResult ExtractTonerLevel(string deviceId, string ip, IDeviceController deviceController,
            Action<OperationProgressState> progressCallback, IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties,
            bool? isPollingMode = null)
        {
            logger.LogDebug("ExtractTonerLevel() deviceId = {0}, ip = {1}", LogProtector.Hash(deviceId), ip);
            // Capabilities decide whether the extractor treats the device as colour.
            var capabilities = _service.GetDeviceCapability(deviceId);

            var tonersExtractor = new TonersExtractor<Toners>(deviceController, ip, capabilities.IsColor);

            var toners = tonersExtractor.ExtractProperties(isPollingMode);

            // When the device returns no toners, the result is an unknown error carrying only the
            // status changes. Across this file, false is passed for failures while reading from
            // the device and true for failures while saving.
            if (toners == null)
            {
                logger.LogDebug("ExtractTonerLevel() Failed to retrieve device toners deviceId = {0}, ip ={1}", LogProtector.Hash(deviceId), ip);
                var errorPollingJobResult = PollingJobResult.Create(PollingCategory.Toner);
                errorPollingJobResult.JobResult = deviceStatusChangedProperties;
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, errorPollingJobResult.AsJson(), false);
            }

            // Progress goes to 60 once the device read succeeds, and to 100 inside
            // CreateExtractTonersOperationResult after a successful save.
            progressCallback(OperationProgressState._60_ProgressPercentage);
            _service.AddTonerPeriodicDays(deviceId, toners);

            var currentToners = _service.GetLastDeviceToners(deviceId);
            var updateResult = _service.UpdateDeviceToners(deviceId, toners);

            return CreateExtractTonersOperationResult(deviceId, toners, currentToners, progressCallback,
                deviceStatusChangedProperties, updateResult);
        }

        /// <summary>
        /// Gateway variant of toner polling. It uses the gateway extractor and UpdateTonersGateway
        /// and does not call AddTonerPeriodicDays; otherwise it runs in the same order as
        /// ExtractTonerLevel.
        /// </summary>
        internal OperationExecutionResult HandleGatewayTonersPolling(string deviceId, string ip, IDeviceController deviceController,
            Action<OperationProgressState> progressCallback, IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties,
            bool? isPollingMode = null)
        {
            logger.LogDebug("ExtractTonerLevelGateway() deviceId = {0}, ip = {1}", LogProtector.Hash(deviceId), ip);
            var capabilities = _service.GetDeviceCapability(deviceId);

            var tonersPropertiesExtractor = new TonersGatewayExtractor(deviceController, ip, capabilities.IsColor);

            var toners = tonersPropertiesExtractor.ExtractProperties(isPollingMode);

            if (toners == null)
            {
                logger.LogDebug("ExtractTonerLevelGateway() Failed to retrieve device toners deviceId = {0}, ip ={1}", LogProtector.Hash(deviceId), ip);
                var errorPollingJobResult = PollingJobResult.Create(PollingCategory.Toner);
                errorPollingJobResult.JobResult = deviceStatusChangedProperties;
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, errorPollingJobResult.AsJson(), false);
            }

            progressCallback(OperationProgressState._60_ProgressPercentage);
            // Read before UpdateTonersGateway, for the same reason as in ExtractTonerLevel: the
            // comparison needs the values stored before this poll.
            var currentToners = _service.GetLastDeviceToners(deviceId);
            var updateResult = _service.UpdateTonersGateway(deviceId, toners);

            return CreateExtractTonersOperationResult(deviceId, toners, currentToners, progressCallback,
                deviceStatusChangedProperties, updateResult);
        }

        /// <summary>
        /// Builds the shared toner result. A failed save gives an error with only the status
        /// changes. With no earlier toners stored, the result is OK with only the status changes.
        /// Otherwise the toner changes come first in the list, followed by the status changes.
        /// </summary>
        private OperationExecutionResult CreateExtractTonersOperationResult(string deviceId, Toners newToners, Toners lastToners,
            Action<OperationProgressState> progressCallback, IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties, bool dbUpdateResult)
        {
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Toner);
            pollingJobResult.JobResult = deviceStatusChangedProperties;

            // The save result is checked before progress reaches 100, so a failed save never
            // reports full progress.
            if (!dbUpdateResult)
            {
                logger.LogDebug("ExtractTonerLevel() Failed to update device toners in the DB");
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), true);
            }

            progressCallback(OperationProgressState._100_ProgressPercentage);

            // With no earlier toner record, for example on a device's first toner poll, there is
            // nothing to compare against, so no toner changes are reported.
            if (lastToners == null)
            {
                return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, pollingJobResult.AsJson());
            }

            // Argument order is the earlier toners first and the new toners second.
            var extractedWithPropertiesResult = new TrackedTonersExtractor()
                .ExtractChangedProperties(lastToners, newToners);
            var combinedProperties = extractedWithPropertiesResult.ToList();
            combinedProperties.AddRange(deviceStatusChangedProperties);
            pollingJobResult.JobResult = combinedProperties;
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, pollingJobResult.AsJson());
        }

        /// <summary>
        /// Reads general properties from the device and stamps them with this run's status. For
        /// qualifying devices it also checks registration, merges stored values where the new ones
        /// are missing, saves, and reports changes against the stored record. isPollingMode is
        /// passed straight to the extractor.
        /// </summary>
        private OperationExecutionResult ExtractGeneralDeviceProperties(string deviceId, DeviceAdaptorParams deviceParams, IDeviceController deviceController,
            IFunctionalityController deviceFunctionalityController, IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties,
            OperationProgressUpdateCallback progressCallback, DeviceStatus deviceStatus, bool? isPollingMode = null)
        {
            var ip = deviceParams.IpAddress;
            logger.LogDebug("ExtractGeneralDeviceProperties: " + LogProtector.Hash(deviceId) + " " + ip + " ...");

            // The functionality controller is passed to the extractor along with the device
            // controller and the adaptor parameters.
            var properties = new GeneralPropertiesExtractor(deviceController, deviceFunctionalityController, ip, deviceParams).ExtractProperties(isPollingMode);
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Functionality);
            pollingJobResult.JobResult = deviceStatusChangedProperties;

            // When the device read fails, the error carries only the status changes. Progress
            // stays below 60.
            if (properties == null)
            {
                logger.LogDebug("ExtractGeneralDeviceProperties() Failed to retrieve the properties deviceId = {0}, ip ={1}", LogProtector.Hash(deviceId), ip);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), false);
            }

            // The stored status field is replaced by the status computed for this run, so it
            // matches what UpdateDeviceStatus just stored.
            properties.DeviceStatus = deviceStatus;

            // Three-state value: null means registration was not checked or the check failed, and
            // true or false means the check ran.
            bool? isDeviceRegistered = null;
            string registrationServerUrl = null;
            // Registration is checked only outside the Gateway feature set, only when the brand
            // check on BrandName passes, and never for a USB controller.
            if (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet != FeatureSet.Gateway &&
                DeviceFilterInfo.IsJalrovik(deviceParams.BrandName) && !(deviceController is UsbDeviceController))
            {
                isDeviceRegistered = IsDeviceRegistered(deviceId, deviceParams);
                if (isDeviceRegistered == true)
                {
                    try
                    {
                        // This string property is read only for a registered device. If reading it
                        // throws, the error is logged and the URL stays null.
                        registrationServerUrl = deviceController.GetStringProperty(60025);
                    }
                    catch (Exception e)
                    {
                        logger.LogError(e, "ExtractGeneralDeviceProperties(): Exception occurred while obtaining registration server URL");
                    }
                }
            }

            logger.LogDebug($"ExtractGeneralDeviceProperties(): {LogProtector.Hash(deviceId)} {ip} IsDeviceRegistered: {isDeviceRegistered} server URL: {registrationServerUrl}");
            progressCallback(new OperationProgressDetails {Progress = OperationProgressState._60_ProgressPercentage});

            // The stored record is read before UpdateGeneralDeviceProperties, so it supplies both
            // the fallback values below and the earlier side of the comparison at the end.
            var lastProperties = _service.GetGeneralDeviceProperties(deviceId);
            // Keeps the stored flag when the check did not run or failed. Example:
            // IsDeviceRegistered returns null after an exception, so lastProperties.IsRegistered
            // is kept.
            properties.IsRegistered = isDeviceRegistered ?? lastProperties.IsRegistered;
            // A new URL is used only when the check ran and a non-blank URL was read. Example: the
            // check returns false, so no URL is read and it stays null, and the stored URL is
            // kept. The same happens for true with a blank URL.
            properties.RegisterationServerUrl = isDeviceRegistered.HasValue && !string.IsNullOrWhiteSpace(registrationServerUrl)
                ? registrationServerUrl
                : lastProperties.RegisterationServerUrl;
            // The quota is worked out from the adaptor parameters, the stored import status and
            // the newly read properties, so the new properties must be filled in first.
            properties.DocumentBoxMaxQuota = _service.GetDocumentBoxMaxQuota(deviceParams, lastProperties.ImportStatus, properties);

            // The save uses the controller's IpAddress, not deviceParams.IpAddress. A failed save
            // returns an error with only the status changes.
            if (!_service.UpdateGeneralDeviceProperties(deviceId, deviceController.IpAddress, properties))
            {
                logger.LogDebug("ExtractGeneralDeviceProperties() Failed to update the properties in the DB deviceId = {0}, ip ={1}", LogProtector.Hash(deviceId), ip);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), true);
            }

            progressCallback(new OperationProgressDetails {Progress = OperationProgressState._100_ProgressPercentage});

            // Compares the stored record with the new properties, in that order, and then adds the
            // status changes after the property changes.
            var combinedProperties = new TrackedGeneralInfoExtractor()
                .ExtractChangedProperties(lastProperties, properties).ToList();
            combinedProperties.AddRange(deviceStatusChangedProperties);
            pollingJobResult.JobResult = combinedProperties;
            logger.LogDebug("ExtractGeneralDeviceProperties: " + LogProtector.Hash(deviceId) + " " + ip + " completed");
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, pollingJobResult.AsJson());
        }

        /// <summary>
        /// Combined USB poll: alerts, then gateway counters, then gateway toners. The sub-handlers
        /// get no-op progress callbacks, and this method reports 40, 60, 80 and 100 itself. A
        /// failure in one part does not stop the next. The counter and toner results are merged
        /// into the alerts result object, which is what is returned.
        /// </summary>
        private OperationExecutionResult HandleDevicePropertiesPolling(string deviceId, DeviceAdaptorParams deviceParams, IDeviceController deviceController,
            IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties, Action<OperationProgressState> progressCallback,
            DeviceStatus deviceStatus, bool? isPollingMode = null)
        {
            progressCallback(OperationProgressState._40_ProgressPercentage);

            // Alerts run first, and their result object becomes the accumulator for the other two.
            var alertsExtractionResult =
                InternalHandleDeviceAlertsPolling(deviceId, deviceParams.IpAddress, deviceController, state => { }, deviceStatusChangedProperties,
                    deviceStatus, deviceParams.BaseModelName, isPollingMode);

            progressCallback(OperationProgressState._60_ProgressPercentage);

            var countersPropertiesExtractionResult =
                HandleGatewayCountersPolling(deviceId, deviceParams.IpAddress, deviceController, deviceParams, state => { },
                    deviceStatusChangedProperties, isPollingMode);

            // Counters are merged before toners; the order of merging matches the order of
            // extraction.
            TaskResultHelper.MergeWith(alertsExtractionResult, countersPropertiesExtractionResult);
            progressCallback(OperationProgressState._80_ProgressPercentage);

            var tonersPropertiesExtractionResult =
                HandleGatewayTonersPolling(deviceId, deviceParams.IpAddress, deviceController, state => { },
                    deviceStatusChangedProperties, isPollingMode);

            TaskResultHelper.MergeWith(alertsExtractionResult, tonersPropertiesExtractionResult);
            progressCallback(OperationProgressState._100_ProgressPercentage);
            return alertsExtractionResult;
        }

        /// <summary>
        /// Opens a registration controller for the device and reports whether its status is
        /// Registered. Any exception gives null, so the caller keeps the stored value. Logout runs
        /// in finally whenever a controller was obtained, and a logout failure is only logged.
        /// </summary>
        private bool? IsDeviceRegistered(string deviceId, DeviceAdaptorParams deviceParams)
        {
            var isRegistered = false;
            IDeviceRegistrationController registrationController = null;
            try
            {
                // The registration device is built from the adaptor parameters and the device id,
                // together with fixed WSDL credentials.
                registrationController = DeviceRegistrationController.GetController(new RegistrationDevice
                {
                    AdaptorParams = deviceParams,
                    Id = deviceId,
                    WsdlCredentials = new RegistrationCredentials
                    {
                        UserName = "RSAdmin",
                        Password = "<registration-password>"
                    }
                });
                // Only RegistrationStatus.Registered counts as true; every other status gives
                // false.
                isRegistered = registrationController.Status == RegistrationStatus.Registered;
            }
            catch (DeviceRegistrationException e)
            {
                // A registration-specific failure and any other exception both return null; only
                // the log text differs.
                logger.LogError("IsDeviceRegistered cannot get registration status return null (set old value): " + e);
                return null;
            }
            catch (Exception e)
            {
                logger.LogError("IsDeviceRegistered occured error cannot get registration status return null (set old value): " + e);
                return null;
            }
            finally
            {
                // Null when GetController threw, so there is nothing to log out.
                if (registrationController != null)
                {
                    try
                    {
                        registrationController.Logout();
                    }
                    catch (Exception e)
                    {
                        logger.LogError("IsDeviceRegistered occured error during logout: " + e);
                    }
                }
            }

            return isRegistered;
        }

        /// <summary>
        /// Counter polling outside the Gateway feature set. It reads counters using the colour and
        /// MFP capabilities, then reads the stored counters and saves the new ones. The result
        /// lists changes in counters followed by status changes. The final extractor flag is false
        /// here and true in the gateway variant.
        /// </summary>
        internal OperationExecutionResult InternalHandleDeviceCounterPolling(string deviceId, string ip, IDeviceController deviceController,
            DeviceAdaptorParams deviceParams, Action<OperationProgressState> progressCallback, IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties,
            bool? isPollingMode = null)
        {
            logger.LogDebug("ExtractDeviceCounters() deviceId = {0}, ip = {1}", LogProtector.Hash(deviceId), ip);
            var capabilities = _service.GetDeviceCapability(deviceId);

            var countsExtractor = new CountersExtractor<DeviceCounters>(deviceId, ip, deviceController, deviceParams,
                capabilities.IsColor, capabilities.IsMFPSupported, false);

            var counters = countsExtractor.ExtractProperties(isPollingMode);
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Counter);
            pollingJobResult.JobResult = deviceStatusChangedProperties;
            if (counters == null)
            {
                // Failures while reading from the device pass false as the last argument, and save
                // failures below pass true.
                var message = $"ExtractDeviceCounters. Get counters from device failed. DeviceId - {deviceId}, ip={ip}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), false);
            }

            progressCallback(OperationProgressState._60_ProgressPercentage);

            // Read before UpdateDeviceCounters, so the comparison below uses the values stored
            // before this poll.
            var lastCounter = _service.GetDeviceCounters(deviceId);
            var currentCounter = counters;
            if (!_service.UpdateDeviceCounters(deviceId, counters))
            {
                var message = $"ExtractDeviceCounters. Save device counters to Db was failed. DeviceId - {deviceId}, ip={ip}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), true);
            }

            progressCallback(OperationProgressState._100_ProgressPercentage);

            // Argument order is earlier counters first, new counters second, matching the toner
            // and general property comparisons.
            var extractedWithPropertiesResult = new TrackedCountersExtractor()
                .ExtractChangedProperties(lastCounter, currentCounter);
            var combinedProperties = extractedWithPropertiesResult.ToList();
            combinedProperties.AddRange(deviceStatusChangedProperties);
            pollingJobResult.JobResult = combinedProperties;
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, pollingJobResult.AsJson());
        }

        /// <summary>
        /// Gateway counter polling: GatewayCountersExtractor with its final flag true, and the
        /// gateway get and update calls on the service. The order of steps and the shape of the
        /// result are the same as in InternalHandleDeviceCounterPolling.
        /// </summary>
        internal OperationExecutionResult HandleGatewayCountersPolling(string deviceId, string ip, IDeviceController deviceController,
            DeviceAdaptorParams deviceParams, Action<OperationProgressState> progressCallback, IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties,
            bool? isPollingMode = null)
        {
            logger.LogDebug("ExtractDeviceCountersGateway() deviceId = {0}, ip = {1}", LogProtector.Hash(deviceId), ip);
            var capabilities = _service.GetDeviceCapability(deviceId);

            var countersExtractor = new GatewayCountersExtractor(deviceId, ip, deviceController, deviceParams, capabilities.IsColor,
                capabilities.IsMFPSupported, true);

            var counters = countersExtractor.ExtractProperties(isPollingMode);
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Counter);
            pollingJobResult.JobResult = deviceStatusChangedProperties;

            if (counters == null)
            {
                var message = $"ExtractDeviceCountersGateway. Get counters from device failed. DeviceId - {deviceId}, ip={ip}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), false);
            }

            progressCallback(OperationProgressState._60_ProgressPercentage);

            // Read before the gateway update, so the comparison sees the earlier gateway counters.
            var lastCounter = _service.GetDeviceCountersGateway(deviceId);
            var currentCounter = counters;
            if (!_service.UpdateDeviceCountersGateway(deviceId, counters))
            {
                var message = $"ExtractDeviceCountersGateway. Save device counters to Db was failed. DeviceId - {deviceId}, ip={ip}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), true);
            }

            progressCallback(OperationProgressState._100_ProgressPercentage);

            var extractedWithPropertiesResult = new TrackedCountersExtractor()
                .ExtractChangedProperties(lastCounter, currentCounter);
            var combinedProperties = extractedWithPropertiesResult.ToList();
            combinedProperties.AddRange(deviceStatusChangedProperties);
            pollingJobResult.JobResult = combinedProperties;
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, pollingJobResult.AsJson());
        }

        /// <summary>
        /// Alerts polling. An Offline device is not queried and is given an empty alert set. For an
        /// online device that returns nothing, an empty set is used if it is on USB; otherwise the
        /// method fails. The set is then added to the unmerged table, merged into the effective
        /// alerts, and checked for waste toner status. The method reports changes between the old
        /// and new effective alerts.
        /// </summary>
        internal OperationExecutionResult InternalHandleDeviceAlertsPolling(string deviceId, string ip, IDeviceController deviceController, Action<OperationProgressState> progressCallback,
            IEnumerable<PropertyChangedInfo> deviceStatusChangedProperties, DeviceStatus deviceStatus, string baseModelName, bool? isPollingMode = null)
        {
            logger.LogDebug("ExtractDeviceAlerts() deviceId = {0}, ip={1}", LogProtector.Hash(deviceId), ip);

            var alertsExtractor = new AlertsExtractor(ip, deviceController, deviceId, baseModelName);

            DeviceAlertsInfo newAlerts;
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Alerts);
            pollingJobResult.JobResult = deviceStatusChangedProperties;

            // Only an online device is queried. For Offline, reached through the alerts exception
            // in the offline gate, an empty DeviceAlertsInfo is stored along with the Offline
            // status.
            if (deviceStatus != DeviceStatus.Offline)
            {
                newAlerts = alertsExtractor.ExtractProperties(isPollingMode);
                if (newAlerts == null)
                {
                    logger.LogDebug(
                        "ExtractDeviceAlerts():DeviceAlertsInfo object fectched for deviceId:" + LogProtector.Hash(deviceId) + " is NULL");

                    //checking if controller is usb device controller
                    if (!_service.IsUsbDeviceController(deviceController))
                    {
                        var message = $"ExtractDeviceAlerts(). Get alerts from device failed. DeviceId - {LogProtector.Hash(deviceId)}, ip={ip}";
                        logger.LogDebug(message);
                        return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), false);
                    }

                    logger.LogDebug("ExtractDeviceAlerts() the device is connected by USB. Returning empty DeviceAlertsInfo");
                    // On USB a missing answer is replaced by an empty set instead of failing, so
                    // storing and merging still run.
                    newAlerts = new DeviceAlertsInfo();
                }
            }
            else
            {
                logger.LogDebug("ExtractDeviceAlerts() PropertiesExtraction were not called, device status = NotConnected. Returning empty DeviceAlertsInfo",
                    deviceStatus);
                newAlerts = new DeviceAlertsInfo();
            }

            progressCallback(OperationProgressState._60_ProgressPercentage);

            logger.LogDebug("ExtractDeviceAlerts():Call to AddAlertToUnmergedTable() function");
            // Runs before the merge, with the same alerts and status.
            _service.AddAlertToUnmergedTable(deviceId, newAlerts, deviceStatus);

            logger.LogDebug("ExtractDeviceAlerts():Call to MergeAndUpdateDeviceAlerts() function");
            // Returns whether the merge succeeded and gives back the effective alerts from before
            // and after it, which the comparison below needs.
            var alertsMerged = _service.MergeAndUpdateDeviceAlerts(deviceId, newAlerts, deviceStatus, out var oldEffectiveAlerts,
                out var newEffectiveAlerts);

            logger.LogDebug("ExtractDeviceAlerts():Call to GetWasteTonerStatus() function");
            // Runs before the merge result is checked, so it is called even when the merge failed.
            _service.GetWasteTonerStatus(deviceId, newAlerts, deviceStatus);
            // A failed merge is reported as a save failure, with true as the last argument and
            // only the status changes in the payload.
            if (!alertsMerged)
            {
                var message = $"ExtractDeviceAlerts(). Merge device alerts to Db was failed. DeviceId - {deviceId}, ip={ip}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, pollingJobResult.AsJson(), true);
            }
            logger.LogDebug("ExtractDeviceAlerts():Creating instance of feature manager");
            // The extractor is built with the current feature set. Unlike the other comparisons,
            // its arguments are new effective alerts first and old second.
            var trackedAlertsExtractor = new CombinedAlertExtractor(IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet);
            logger.LogDebug($"ExtractDeviceAlerts():Extracting the changed properties {newEffectiveAlerts?.Count} {oldEffectiveAlerts?.Count}");
            var extractedWithPropertiesResult = trackedAlertsExtractor
                .ExtractChangedProperties(newEffectiveAlerts, oldEffectiveAlerts);
            var combinedProperties = extractedWithPropertiesResult.ToList();
            combinedProperties.AddRange(deviceStatusChangedProperties);
            pollingJobResult.JobResult = combinedProperties;
            logger.LogDebug($"ExtractDeviceAlerts():pollingJobResult.JobResult {pollingJobResult.JobResult.Any()}");

            progressCallback(OperationProgressState._100_ProgressPercentage);
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, pollingJobResult.AsJson());
        }

        /// <summary>
        /// Reads certificates using only the adaptor parameters, then saves them and the protocol
        /// constraints. A CertificateControllerException keeps its own OperationResult; any other
        /// exception or a null answer becomes an unknown error with false as the last argument.
        /// </summary>
        private OperationExecutionResult HandleGetCertificates(string deviceId, DeviceAdaptorParams deviceParams, OperationProgressUpdateCallback progressCallback)
        {
            logger.LogDebug("ExtractDeviceCertificates() deviceId = {0}", LogProtector.Hash(deviceId));

            var certificateExtractor = new CertificatesExtractor(deviceId, deviceParams);

            IEnumerable<DeviceCertificate> certificates = null;

            try
            {
                certificates = certificateExtractor.ExtractProperties();
            }
            catch (CertificateControllerException e)
            {
                var message = $"ExtractDeviceCertificates(). CertificateControllerException e - {e}";
                logger.LogDebug(message);
                return TaskResultHelper.GetErrorResult(SubOperationType.DevicePolling, e.OperationResult, message);
            }
            catch (Exception e)
            {
                var message = $"ExtractDeviceCertificates(). Unknown exception e - {e}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, message, false);
            }

            if (certificates == null)
            {
                var message = $"ExtractDeviceCertificates(). Get certificates from device failed. DeviceId - {deviceId}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, message, false);
            }

            progressCallback(new OperationProgressDetails {Progress = OperationProgressState._60_ProgressPercentage});

            // The certificate save result is checked only after UpdateProtocolsConstraints, so the
            // constraints are written whether or not the certificates were saved.
            var updateCertificatesResult = _service.UpdateDeviceCertificates(deviceId, certificates);
            _service.UpdateProtocolsConstraints(deviceId, certificateExtractor.GetConstraints());

            if (!updateCertificatesResult)
            {
                var message = $"ExtractDeviceCertificates. Save device certificates to Db was failed. DeviceId - {deviceId}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, message, true);
            }

            progressCallback(new OperationProgressDetails {Progress = OperationProgressState._100_ProgressPercentage});
            // The OK payload is the certificates object's ToString() and not a PollingJobResult
            // JSON; no status changes are attached here.
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, certificates.ToString());
        }

        /// <summary>
        /// Writes the location to the device first and stores it only after that succeeds. A device
        /// failure leaves the stored location unchanged, and the reported value is the location
        /// string itself.
        /// </summary>
        private OperationExecutionResult InternalHandleSetDeviceLocation(string deviceId, string ipAddress, IDeviceController deviceController, string location,
            OperationProgressUpdateCallback progressCallback)
        {
            logger.LogDebug("SetDeviceLocation() deviceId = {0}, ip={1}, location = {2}", LogProtector.Hash(deviceId), ipAddress, location);

            var locationExtractor = new LocationExtractor(deviceController, ipAddress);

            // SetProperty returns a bool, and false stops the method before progress or storage.
            var result = locationExtractor.SetProperty(location);

            if (!result)
            {
                var message = $"SetDeviceLocation. Set Syslocation on device was failed. DeviceId - {deviceId}, ip={ipAddress}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, message, false);
            }

            progressCallback(new OperationProgressDetails { Progress = OperationProgressState._60_ProgressPercentage });

            // The stored update takes the IP address as well as the device id and location.
            var setDeviceLocationResult = _service.UpdateDeviceLocation(deviceId, ipAddress, location);
            if (!setDeviceLocationResult)
            {
                var message = $"SetDeviceLocation. Set Syslocation to Db was failed. DeviceId - {deviceId}, ip={ipAddress}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, message, true);
            }

            progressCallback(new OperationProgressDetails { Progress = OperationProgressState._100_ProgressPercentage });
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, location);
        }

        /// <summary>
        /// Same device-first, then storage order as the location update. The stored update takes
        /// only the device id and asset number.
        /// </summary>
        private OperationExecutionResult InternalHandleSetDeviceAssetNumber(string deviceId, string ipAddress, IDeviceController deviceController,
            string assetNumber, OperationProgressUpdateCallback progressCallback)
        {
            logger.LogDebug("SetDeviceAssetNumber() deviceId = {0}, ip={1}, assetNumber = {2}", LogProtector.Hash(deviceId), ipAddress, assetNumber);

            var assetNumberExtractor = new AssetNumberExtractor(deviceController, ipAddress);

            var result = assetNumberExtractor.SetProperty(assetNumber);

            if (!result)
            {
                var message = $"SetDeviceAssetNumber. Set AssetNumber on device was failed. DeviceId - {deviceId}, ip={ipAddress}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, message, false);
            }

            progressCallback(new OperationProgressDetails { Progress = OperationProgressState._60_ProgressPercentage });

            var setDeviceAssetNumberResult = _service.UpdateDeviceAssetNumber(deviceId, assetNumber);
            if (!setDeviceAssetNumberResult)
            {
                var message = $"SetDeviceAssetNumber. Set AssetNumber to Db was failed. DeviceId - {deviceId}, ip={ipAddress}";
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, message, true);
            }

            progressCallback(new OperationProgressDetails { Progress = OperationProgressState._100_ProgressPercentage });
            return TaskResultHelper.GetOkResult(SubOperationType.DevicePolling, assetNumber);
        }

        /// <summary>
        /// Parses the Parameters JSON into a SetDevicePropertiesRequest and hands it to the
        /// service, which builds the whole result. A null parse result, which DeserializeObject
        /// returns for empty or null JSON, becomes a WsdlError; malformed JSON makes
        /// DeserializeObject throw instead.
        /// </summary>
        private OperationExecutionResult InternalHandleSetDeviceProperties(string deviceId, string parameters, bool applySettingsInNonConfigurationMode,
            OperationProgressUpdateCallback progressCallback)
        {
            logger.LogDebug("SetDeviceProperties() deviceId = {0} parameters = {2}", LogProtector.Hash(deviceId), parameters);

            var properties = JsonConvert.DeserializeObject<SetDevicePropertiesRequest>(parameters);
            if (properties == null)
            {
                var message = $"ExecuteRequestedOperation(). Device id - {deviceId}. Invalid parameters - {parameters}";
                logger.LogWarning(message);
                return TaskResultHelper.GetErrorResult(SubOperationType.DevicePolling, OperationStatusInfo.WsdlError, message);
            }

            // The flag comes from the device's IsLocalDeviceAgent value. Whatever result the
            // service returns is passed through unchanged.
            var result = _service.UpdateDeviceProperties(deviceId, properties, applySettingsInNonConfigurationMode);

            // Progress goes straight to 100 with no 60 step, whatever the service result was.
            progressCallback(new OperationProgressDetails {Progress = OperationProgressState._100_ProgressPercentage});

            return result;
        }

        /// <summary>
        /// Asks the service to read and store the device's authentication mode. A failed update
        /// gives an unknown error with true as the last argument; success gives a bare success
        /// result with no output payload.
        /// </summary>
        private OperationExecutionResult InternalHandleLoginControllerDeviceInfoPolling(string deviceId, DeviceAdaptorParams deviceParams, IDeviceController deviceController, OperationProgressUpdateCallback progressCallback)
        {
            logger.LogDebug("ExtractDeviceAuthenticationMode() deviceId = " + LogProtector.Hash(deviceId));

            var updateResult = _service.UpdateDeviceAuthenticationMode(deviceId, deviceParams, deviceController);
            if (!updateResult)
            {
                logger.LogDebug("ExtractDeviceAuthenticationMode() Failed to update the authentication mode in the DB deviceId = " + LogProtector.Hash(deviceId));
                return TaskResultHelper.GetUnknownError(SubOperationType.DevicePolling, "Update device properties in DB was failed", true);
            }

            progressCallback(new OperationProgressDetails { Progress = OperationProgressState._100_ProgressPercentage });
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Success
            };
        }

        /// <summary>
        /// Pings the device's IP and writes a distinguishable log entry with a network hint when
        /// the reply is not Success. It does not return anything, and the status check in the
        /// caller does not use the reply.
        /// </summary>
        private void LogDevicePingAndIamAlive(string deviceId, DeviceAdaptorParams adaptorParams)
        {
            var ping = new Ping();
            // Uses Ping.Send's default timeout. The reply's Status field is the only part checked.
            var reply = ping.Send(adaptorParams.IpAddress);
            if (reply.Status != IPStatus.Success)
            {
                var message = $"VELRITIX cannot ping device. Ping result={reply.Status}. Looks like it is offline";
                DistinguishableLoggingExtension.DistinguishableLogging(logger, deviceId, adaptorParams.IpAddress, message,
                    "Please check network settings");
            }
        }

        /// <summary>
        /// Tries a WSDL login only to log hints for the operator. A failed result code and a
        /// DeviceControllerException get different hints, and any other exception gets a combined
        /// hint plus an error log. Logout runs in finally only when the login returned a user
        /// token.
        /// </summary>
        private void LogDeviceWsdlConnection(string deviceId, DeviceAdaptorParams adaptorParams, IDeviceController deviceController)
        {
            LoginResult result = null;
            ILoginController controller = null;
            try
            {
                var baseAdaptorParams = new AdaptorParams(adaptorParams);
                // BaseModelName is preferred; ModelName is used only when BaseModelName is null.
                var deviceModelName = adaptorParams.BaseModelName ?? adaptorParams.ModelName;

                controller = LoginController.GetLoginController(baseAdaptorParams, deviceModelName, deviceId);
                result = controller.Login(false);
                // AdministratorServiceUnavailable is accepted like Success, so neither one logs a
                // login problem.
                if (result.ResultCode != LoginResult.LoginResultCodeType.Success && result.ResultCode != LoginResult.LoginResultCodeType.AdministratorServiceUnavailable)
                {
                    var message = $"VELRITIX cannot login to device via WSDL. Login result={result.ResultCode}";
                    DistinguishableLoggingExtension.DistinguishableLogging(logger, deviceId, adaptorParams.IpAddress, message,
                        "Please check authentication settings");
                }
            }
            catch (DeviceControllerException)
            {
                var message = "VELRITIX cannot login to device via WSDL";
                DistinguishableLoggingExtension.DistinguishableLogging(logger, deviceId, adaptorParams.IpAddress, message,
                    "Please check Enhanced WSD settings on the device");
            }
            catch (Exception e)
            {
                logger.LogError("LogDeviceWsdlConnection exception: {0}", e);
                var message = "VELRITIX cannot login to device via WSDL";
                DistinguishableLoggingExtension.DistinguishableLogging(logger, deviceId, adaptorParams.IpAddress, message,
                    "Please check authentication settings and Enhanced WSD settings on the device");
            }
            finally
            {
                try
                {
                    // result stays null when construction or Login threw, which the
                    // null-conditional handles. A non-null result always came from
                    // controller.Login, so controller is set whenever this branch runs.
                    if (result?.UserToken != null)
                    {
                        controller.Logout(result.UserToken);
                    }
                }
                catch (Exception e)
                {
                    // A logout failure is only logged and does not stop the caller's dispatch.
                    logger.LogError(e, "LogDeviceWsdlConnection fail to logout");
                }
            }
        }
    }
}
