/*
 * Runs one requested media catalog operation against a single device and turns its outcome into an
 * OperationExecutionResult. It first rejects a missing request or a blank target. It then builds
 * adaptor parameters for the device, checks that the device is reachable, and marks it out of date
 * if it is not. Next it reads the model name, creates a media catalog controller, and checks
 * whether the model supports the size-profile or media-profile family the operation belongs to.
 * Supported requests go to MediaCatalogOperation, whose result is returned as is, and exceptions
 * raised inside the try block are mapped to error statuses by type.
 */
using System;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using OBROVIK.Worker.Base.Models;
using Microsoft.Extensions.Logging;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.DataAccess.Data.MediaCatalog;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using DeviceMediaCatalog;

namespace VELRITIX.Worker.MediaCatalog.Services
{
    public class MediaCatalogWorkerService : WorkerServiceExtension, IMediaCatalogWorkerService
    {
        /// <summary>
        /// Resolved from the container when the service is constructed. The logger and device data
        /// access, by contrast, are resolved on first use through Lazy.
        /// </summary>
        private IMediaCatalogDataAccess _mediaCatalogDataAccess = IoC.Instance().Get<IMediaCatalogDataAccess>();
        private IDeviceFilterService _deviceFilterDataAccess = IoC.Instance().Get<IDeviceFilterService>();
        protected IDeviceDataAccess _deviceDataAccess => _deviceDataAccessLazy.Value;

        private readonly Lazy<ILogger<MediaCatalogWorkerService>> _loggerLazy = IoC.Instance().GetLazy<ILogger<MediaCatalogWorkerService>>();
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

        private ILogger<MediaCatalogWorkerService> _logger
        {
            get { return _loggerLazy.Value; }
        }

        public OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, Action<OperationProgressState> updateProgress)
        {
            // A null request, or a blank target below, fails at once with IgnoreRetrySettings set,
            // before any device is contacted.
            if (operationDetails == null)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    IgnoreRetrySettings = true
                };
            }

            var operationType = operationDetails.OperationType;
            var deviceId = operationDetails.Target;

            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    IgnoreRetrySettings = true
                };
            }

            // Resolved from the container on every call and used here only to record a
            // disconnected status. The filter info is read through the lazily resolved
            // _deviceDataAccess instead.
            IDeviceDataAccess deviceStore = IoC.Instance().Get<IDeviceDataAccess>();

            DeviceAdaptorParams deviceAdaptorParams = GetAddaptorsParams(deviceId);

            var adaptorParams = new AdaptorParams(deviceAdaptorParams);
            // These calls and the model lookup run outside the try block. Exceptions from them are
            // not converted into results by the handlers below and reach the caller.
            IDeviceController controller = DeviceController.GetController(deviceAdaptorParams);

            if (!controller.IsDeviceConnected(_logger))
            {
                _logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);
                // An unreachable device is marked ConnectionInfoOutOfDate. Unlike the validation
                // failures above, this result leaves IgnoreRetrySettings at its default.
                deviceStore.UpdateDeviceStatus(deviceId, DeviceStatus.ConnectionInfoOutOfDate);

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                };
            }

            DeviceFilterInfo model = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            // Holds the login first and the password second, and is handed to the media catalog
            // controller along with the SNMP parameters and model name.
            string[] authNameAndSecret = { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
            string model_name = model.ModelName;

            try
            {
                bool isSupported = false;
                IMediaCatalogController mediaCatalogController = MediaCatalogController.GetController(adaptorParams.AdaptorSnmpParams, model_name, authNameAndSecret, adaptorParams);

                // Both checks run in sequence and the later one overwrites isSupported.
                // OP_Delete_Media_Catalog appears in both lists, so it is decided by the media
                // profile check alone: a model that passes the size profile check but fails the
                // media profile check ends with false. An operation type in neither list keeps
                // false and is reported as unsupported.
                if (operationType == OperationType.OP_Export_Size_Profile || operationType == OperationType.OP_Import_Size_Profile || operationType == OperationType.OP_Export_Import_Size_Profile || operationType == OperationType.OP_Delete_Media_Catalog)
                {
                    isSupported = MediaCatalogController.CheckSupportedModelSizeProfile(model_name);
                }

                if (operationType == OperationType.OP_Export_Media_Catalog || operationType == OperationType.OP_Import_Media_Catalog || operationType == OperationType.OP_Export_Import_Media_Catalog || operationType == OperationType.OP_Delete_Media_Catalog)
                {
                    isSupported = MediaCatalogController.CheckSupportedModelMediaProfile(model_name);
                }

                if (!isSupported)
                {
                    // The interpolated string turns {{0}} into a literal {0}, which the logger
                    // fills with the IP address. The operation type, by contrast, is written
                    // directly into the message text.
                    _logger.LogWarning($"ExecuteRequestedOperation ip=<{{0}}>, device doesn't support {operationType}", deviceAdaptorParams.IpAddress);

                    // Unlike the other failures, this one sets ContinueTargetExecutionChain and
                    // adds a Result entry that names the unsupported operation.
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.DeviceDoesNotSupportOperation,
                        ContinueTargetExecutionChain = true,
                        OperationOutputResult = new OperationDetailedJSONResult
                        {
                            AdditionalParams = new System.Collections.Generic.Dictionary<string, string>
                            {
                                { "Result", $"Device doesn't support {operationType}" }
                            }
                        }
                    };
                }
                else
                {
                    string param = operationDetails.Parameters;
                    // Creates the operation object for this operation type with the device, both
                    // controllers, the data access and the progress callback. It then returns
                    // whatever Execute produces for the raw parameter string.
                    return MediaCatalogOperation.Create(operationType, deviceId, deviceAdaptorParams, mediaCatalogController, controller, _mediaCatalogDataAccess, updateProgress).Execute(param);
                }
            }
            catch (DeviceControllerAuthenticationException e)
            {
                // Handlers are tried in order, so an authentication failure is reported as
                // DeviceAuthenticationFailure before the broader DeviceControllerException and
                // general handlers are considered.
                _logger.LogError($"MediaCatalogWorkerService: DeviceControllerAuthenticationException, Exception - {e}");

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = OperationStatusInfo.DeviceAuthenticationFailure
                };
            }
            catch (DeviceControllerException e)
            {
                _logger.LogError($"MediaCatalogWorkerService: DeviceControllerException - Exception: {e}");
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = OperationStatusInfo.InternalWorkerProcessError
                };
            }
            catch (Exception e)
            {
                // Any other exception becomes GeneralError. None of the failure results in this
                // try block sets IgnoreRetrySettings.
                _logger.LogError($"MediaCatalogWorkerService: Exception: {e}");
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = OperationStatusInfo.GeneralError
                };
            }
        }
    }
}
