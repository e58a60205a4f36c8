/*
 * Runs a queued TCP send-data operation against one device target and turns the outcome into an
 * operation result for the worker framework. ExecuteRequestedOperation looks up the device's
 * adapter settings through the shared service and builds a controller, target and login from them.
 * It stops early if the device is not connected, or if an IPP message is aimed at a brand that
 * does not accept it. Otherwise the JSON parameters are mapped onto a CommunicationInfo, and only
 * the TCPSendData operation type is passed on to SendData, which reports progress and asks the
 * service to transmit.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.TcpSendDataController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Worker.TcpSendData.Service.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.TcpSendData;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Threading.Tasks;

namespace VELRITIX.Worker.TcpSendData.Controller
{
    /// <summary>
    /// ILogger&lt;T&gt; is typed by the concrete subclass, so log entries are categorised under
    /// that subclass rather than under this abstract class.
    /// </summary>
    public abstract class TcpSendDataWorkerController<T> : WorkerDependendController<T> where T : TcpSendDataWorkerController<T>
    {
        /// <summary>
        /// Shared by both methods: it supplies adapter settings, records device status and performs
        /// the actual transmission.
        /// </summary>
        protected readonly ITcpSendDataWorkerService service;

        protected TcpSendDataWorkerController(IRequestContainer requestContainer
            , ITcpSendDataWorkerService sendDataService
            , ILogger<T> logger) : base(requestContainer, logger)
        {
            service = sendDataService;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            OperationType _operationType = operationDetails.OperationType;
            string _parameters = operationDetails.Parameters;
            string _target = operationDetails.Target;
            logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2} ",
    _operationType, _target, operationDetails.TargetType);
            OperationType operationType = operationDetails.OperationType;
            // Everything below depends on these settings: the controller, the adapter target and
            // the login credentials are all derived from them.
            DeviceAdaptorParams deviceAdaptorParams = service.GetAddaptorsParams(_target);
            var deviceController = AccessDevice.DeviceController.DeviceController.GetController(deviceAdaptorParams);
            var adaptorType = AccessDevice.DeviceController.Core.Adaptors.AdaptorFactory.ADAPTOR_TYPES.TCPSendData;
            string AdaptorType;
            Target target;
            UserValue user;

            AdaptorType = adaptorType.ToString();
            // The adapter factory is keyed by the adapter type's name, so the TCPSendData enum
            // value is converted to a string and the settings are passed as a hashtable.
            target = AccessDevice.DeviceController.Core.Adaptors.AdaptorFactory.Instance.GetTarget(AdaptorType, deviceAdaptorParams.ToHashTable());
            user = new UserValue(deviceAdaptorParams.LoginUserName, deviceAdaptorParams.LoginPassword);

            // Connectivity is checked before the parameters are parsed. An unreachable device is
            // marked ConnectionFailure and returns DeviceConnectionError without any send attempt,
            // and unlike the later failures this result does not set ContinueTargetExecutionChain.
            if (!deviceController.IsDeviceConnected(logger))
            {
                logger.LogWarning("TcpSendData ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);
                service.UpdateDeviceStatus(_target, Utility.DomainModel.Device.Enums.DeviceStatus.ConnectionFailure);
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Fail,
                    StatusInfo = OperationStatusInfo.DeviceConnectionError,
                    OperationOutputResult = new OperationDetailedJSONResult() { SubOperation = new[] { new SubOperationDetailedJSONResult() { Type = SubOperationType.CommandExecution, Result = OperationStatus.Fail, Reason = OperationStatusInfo.DeviceConnectionError } } }
                };
            }
            // The parameters are JSON describing what to send. Only the fields copied below reach
            // the service, and the IP address comes from the device settings rather than from the
            // payload.
            var TcpSendData = JsonHelpers.CreateFromJsonString<TcpSendDataInfo>(_parameters);
            CommunicationInfo communicationInfo = new CommunicationInfo();
            communicationInfo.IPAddress = deviceAdaptorParams.IpAddress;
            communicationInfo.IsIppMessage = TcpSendData.IsIppMessage;
            communicationInfo.TcpIpPort = TcpSendData.Port;
            communicationInfo.Path = TcpSendData.Path;
            communicationInfo.FileId = TcpSendData.FileId;
            communicationInfo.Text = TcpSendData.Text;

            // The printing protocol is only accepted for the Jalrovik brand. Other brands get
            // OperationNotSupported, with retries skipped because a retry cannot change the brand,
            // and the chain continues to the next target.
            if (communicationInfo.IsIppMessage)
            {
                if (!DeviceFilterInfo.IsJalrovik(deviceAdaptorParams.BrandName))
                {
                    logger.LogDebug($"ExecuteRequestedOperation(): Not Jalrovik, {deviceAdaptorParams.BrandName}: {operationDetails.OperationType}, {operationDetails.Target}");
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Fail,
                        StatusInfo = OperationStatusInfo.OperationNotSupported,
                        OperationOutputResult = new OperationDetailedJSONResult() { SubOperation = new[] { new SubOperationDetailedJSONResult() { Type = SubOperationType.CommandExecution, Result = OperationStatus.Fail, Reason = OperationStatusInfo.OperationNotSupported } } },
                        IgnoreRetrySettings = true,
                        ContinueTargetExecutionChain = true
                    };
                }
            }
            // Only TCPSendData is handled; any other operation type that got past the checks above
            // ends in a generic unknown-error result.
            if (operationType == OperationType.TCPSendData)
            {
                // ExecuteRequestedOperation is synchronous, so .Result waits here for the
                // asynchronous send to finish.
                return SendData(_target, deviceController, communicationInfo, operationProgressUpdateCallback, user, target).Result;
            }
            logger.LogDebug("No matching operation type found for OperationType = {0}", operationType);
            return TaskResultHelper.GetUnknownError();
        }
        /// <summary>
        /// Reports progress around the service call and maps its integer result. Exactly 1 becomes
        /// success, and any other value, for example 0 or 3, becomes SendDataFailed. Both outcomes
        /// keep the target chain going.
        /// </summary>
        private async Task<OperationExecutionResult> SendData(string Id, AccessDevice.DeviceController.IDeviceController deviceController, CommunicationInfo communicationInfo, OperationProgressUpdateCallback callback, UserValue user, Target target)
        {
            // The device id is hashed before it is logged rather than written out as is.
            logger.LogDebug("SendData() deviceId = {0}", LogProtector.Hash(Id));
            callback(new OperationProgressDetails() { Progress = OperationProgressState.SendingDataToDevice });

            var sendDataResult = await service.SendData(communicationInfo, user, target);

            // Completed is reported whenever the service call returns, whether or not the send
            // succeeded; the outcome is carried only by the returned result.
            callback(new OperationProgressDetails() { Progress = OperationProgressState.Completed });

            if (sendDataResult == 1)
            {
                return new OperationExecutionResult()
                {
                    OperationOutputResult = new OperationDetailedJSONResult() { SubOperation = new[] { new SubOperationDetailedJSONResult() { Type = SubOperationType.CommandExecution, Result = OperationStatus.Success } } },
                    Status = OperationExecutionStatus.Success,
                    ContinueTargetExecutionChain = true
                };
            }
            else
            {
                return new OperationExecutionResult()
                {
                    OperationOutputResult = new OperationDetailedJSONResult() { SubOperation = new[] { new SubOperationDetailedJSONResult() { Type = SubOperationType.CommandExecution, Result = OperationStatus.Fail, Reason = OperationStatusInfo.SendDataFailed } } },
                    StatusInfo = OperationStatusInfo.SendDataFailed,
                    Status = OperationExecutionStatus.Fail,
                    ContinueTargetExecutionChain = true
                };
            }
        }
    }
}
