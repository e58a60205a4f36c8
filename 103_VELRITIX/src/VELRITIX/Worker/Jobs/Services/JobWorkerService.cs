/*
 * Runs one job-related operation against a device. It validates the request, builds the device and
 * job controllers for the target, checks connectivity and model support, and then hands the JSON
 * parameters to the adaptor that BaseAdaptor.CreateAdaptor picks for the operation type. Request
 * problems, a disconnected device and unsupported operations return failed results directly.
 * Exceptions raised inside the try block are mapped to status codes by the catch blocks.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using System;
using System.Collections.Generic;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Service.Device.Filters.Abstract;
using JobAdaptors;

namespace VELRITIX.Worker.Jobs.Services;

public class JobWorkerService : WorkerServiceExtension, IJobWorkerService
{
    protected IDeviceDataAccess _deviceDataAccess => _deviceDataAccesLazy.Value;

    private readonly Lazy<ILogger<JobWorkerService>> _loggerJobLazy
        = IoC.Instance().GetLazy<ILogger<JobWorkerService>>();

    private readonly Lazy<IDeviceDataAccess> _deviceDataAccesLazy
        = IoC.Instance().GetLazy<IDeviceDataAccess>();

    /// <summary>
    /// Resolved eagerly when the service is constructed, and the same instance is handed to every
    /// adaptor this service creates.
    /// </summary>
    private IJobLogsDataAccess _jobLogsDataAccessLazy = OBROVIK.Utility.Ioc.IoC.Instance().Get<IJobLogsDataAccess>();

    private IDeviceFilterService _deviceFilterServiceLazy = OBROVIK.Utility.Ioc.IoC.Instance().Get<IDeviceFilterService>();

    private ILogger<JobWorkerService> _logger => _loggerJobLazy.Value;

    public OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, Action<OperationProgressState> updateProgress)
    {
        // Null details, like a blank target below, fail with retries suppressed before any device
        // is contacted.
        if (operationDetails is null)
        {
            return new()
            {
                Status = OperationExecutionStatus.Failed,
                IgnoreRetrySettings = true
            };
        }

        OperationType operationType = operationDetails.OperationType;
        string target = operationDetails.Target;

        if (string.IsNullOrWhiteSpace(target))
        {
            return new()
            {
                Status = OperationExecutionStatus.Failed,
                IgnoreRetrySettings = true
            };
        }

        IDeviceDataAccess deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
        DeviceAdaptorParams deviceAdaptorParams = base.GetAddaptorsParams(target);
        AdaptorParams adaptorParams = new AdaptorParams(deviceAdaptorParams);
        IDeviceController deviceController = AccessDevice.DeviceController.DeviceController.GetController(deviceAdaptorParams);

        // A disconnected device is recorded as ConnectionError in the device data. Unlike the
        // earlier exits, this result leaves IgnoreRetrySettings unset.
        if (!deviceController.IsDeviceConnected(_logger))
        {
            _logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);
            deviceDataAccess.UpdateDeviceStatus(target, Utility.DomainModel.Device.Enums.DeviceStatus.ConnectionError);

            return new()
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.DeviceConnectionIssue
            };
        }

        //Get latest updates data from DB
        DeviceFilterInfo deviceFilterInfo = this._deviceDataAccess.GetDeviceFilterInfo(target);

        string[] loginParams = new string[2]
        {
                adaptorParams.AdaptorLoginParams.UserAccessLogin,
                adaptorParams.AdaptorLoginParams.UserAccessPassword
        };

        // These reads run outside the try block, so a missing filter record or missing login
        // parameters raise to the caller instead of becoming a failed result.
        string deviceModel = deviceFilterInfo.BaseModelName;

        try
        {
            // The feature list is set for the device's base model before the job controller is
            // created from the same parameters.
            adaptorParams.AdaptorSoapParams.SetFeatureList(deviceModel);

            IJobController jobController = JobController.GetController(adaptorParams, deviceModel);
            bool supported = false;
            // Only the listed get and export operation types are checked against the model. Any
            // other type keeps supported false and is answered as FeatureNotSupported.
            switch (operationType)
            {
                case OperationType.GetDevicePrintJobs:
                case OperationType.GetDeviceSendJobs:
                case OperationType.GetDeviceJobConfirmation:
                case OperationType.GetDeviceCopyJobs:
                case OperationType.GetDeviceStoredJobs:
                case OperationType.GetDeviceJobHold:
                case OperationType.GetDeviceJobIntegrated:
                case OperationType.GetDeviceJobIntegratedCCK:
                case OperationType.GetDeviceJobDBB:
                case OperationType.ExportDevicePrintJobs:
                case OperationType.ExportDeviceSendJobs:
                case OperationType.ExportDeviceStoreJobs:
                    supported = JobController.CheckSupportedModel(deviceModel);
                    break;
            }

            if (!supported)
            {
                _logger.LogWarning($"ExecuteRequestedOperation ip=<{deviceAdaptorParams.IpAddress}>, device doesn't support {operationType}");
                // Unlike every other failure here, this result sets ContinueTargetExecutionChain,
                // and it returns the reason under the "Result" key.
                return new OperationExecutionResult { Status = OperationExecutionStatus.Failed, StatusInfo = OperationStatusInfo.FeatureNotSupported, ContinueTargetExecutionChain = true, OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult { AdditionalParams = new Dictionary<string, string> { { "Result", $"Device doesn't support {operationType}" } } } };
            }

            string jsonPayload = operationDetails.Parameters;

            // The payload is passed on unparsed, and each adaptor reads it itself; the shared job
            // log access is passed in as well.
            return BaseAdaptor
                .CreateAdaptor(operationType, target, deviceAdaptorParams, jobController, deviceController, _jobLogsDataAccessLazy, updateProgress)
                .Execute(jsonPayload);
        }
        catch (JobOperatorException ex)
        {
            _logger.LogError($"JobWorkerService: JobOperatorException, Exception - {ex}");
            return new()
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.DeviceOperationIssue
            };
        }
        catch (JobControllerException ex)
        {
            _logger.LogError($"JobWorkerService: JobControllerException, Exception - {ex}");
            return new()
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.PortConflict
            };
        }
        catch (Exception ex)
        {
            _logger.LogError($"JobWorkerService: Exception: {ex}");
            return new()
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.UnknownProblem
            };
        }
    }
}
