/*
 * Entry point that runs one requested cloud access operation against a device and turns each
 * outcome into an OperationExecutionResult. A missing request or blank target fails with
 * IgnoreRetrySettings set; an unreachable device is marked Disconnected and fails. Otherwise it
 * builds a cloud access controller from the device's adaptor parameters and base model name, fails
 * unsupported models with ConnectionNotSupported while letting the target's chain continue, and
 * passes the parameters to the handler chosen by OperationHandlerBase.Create. Exceptions inside
 * the try block are mapped to status info by type; those raised earlier reach the caller.
 */
using App.CloudAccessSync;
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.CloudAccess.Services;



public class CloudAccessWorkerService : WorkerServiceExtension, ICloudAccessWorkerService
{
	private ICloudAccessDataAccess _cloudAccessDataAccess = IoC.Instance().Get<ICloudAccessDataAccess>();
	private IDeviceFilterService _deviceFilterService = IoC.Instance().Get<IDeviceFilterService>();

	private readonly Lazy<ILogger<CloudAccessWorkerService>> _logger = IoC.Instance().GetLazy<ILogger<CloudAccessWorkerService>>();

	private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

	protected IDeviceDataAccess _deviceDataAccess => _deviceDataAccessLazy.Value;

	public OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, Action<OperationProgressState> updateProgress)
	{
		// Input checks come first so no device lookup or connection is attempted for an unusable
		// request.
		if (operationDetails == null)
		{
			return new OperationExecutionResult
			{
				Status = OperationExecutionStatus.Failed,
				IgnoreRetrySettings = true
			};
		}
		OperationType operationType = operationDetails.OperationType;
		string deviceId = operationDetails.Target;
		// An empty or whitespace-only target fails the same way as a null request.
		if (string.IsNullOrWhiteSpace(deviceId))
		{
			return new OperationExecutionResult
			{
				Status = OperationExecutionStatus.Failed,
				IgnoreRetrySettings = true
			};
		}
		IDeviceDataAccess dataAccess = IoC.Instance().Get<IDeviceDataAccess>();
		// These calls sit outside the try block, so their exceptions are not converted into a
		// result here.
		DeviceAdaptorParams addaptorsParams = GetAddaptorsParams(deviceId);
		AdaptorParams adaptorParams = new AdaptorParams(addaptorsParams);
		IDeviceController deviceController = DeviceController.GetController(addaptorsParams);
		// The not-connected result leaves IgnoreRetrySettings unset, unlike the input checks
		// above, after recording the device as Disconnected.
		if (!deviceController.IsDeviceConnected(_logger.Value))
		{
            LoggerExtensions.LogWarning(_logger.Value, "ExecuteRequestedOperation ip=<{0}>, device is not connected", new object[] {addaptorsParams.IpAddress });
			    dataAccess.UpdateDeviceStatus(deviceId, DeviceStatus.Disconnected);
			    return new OperationExecutionResult
			    {
				    Status = OperationExecutionStatus.Failed
			    };
		}
		VELRITIX.Utility.DomainModel.Device.Filtter.DeviceFilterInfo deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
		string[] loginInfo = new string[2] { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
		// The base model name, not the full model name, selects the controller and decides
		// support.
		string baseModelName = deviceFilterInfo.BaseModelName;
		try
		{
			ICloudAccessController cloudAccessController = CloudAccessController.GetController(adaptorParams.AdaptorSnmpParams, baseModelName, loginInfo, adaptorParams);
			// The controller is built before the support check, so an exception from GetController
			// lands in the catch clauses below rather than producing ConnectionNotSupported.
			if (!CloudAccessController.CheckSupportedModelCloudAccess(baseModelName))
			{
                LoggerExtensions.LogWarning(_logger.Value, "ExecuteRequestedOperation ip=<{0}>, device doesn't support cloud access", new object[] { addaptorsParams.IpAddress });
				return new OperationExecutionResult
				{
					Status = OperationExecutionStatus.Failed,
					StatusInfo = OperationStatusInfo.ConnectionNotSupported,
					ContinueTargetExecutionChain = true,
					OperationOutputResult = new OperationDetailedJSONResult
					{
						AdditionalParams = new Dictionary<string, string> { { "Result", "Device doesn't support cloud access" } }
					}
				};
			}
			// For AddCloudAccess the JSON parameters are parsed into SubmittingData and serialised
			// back, so the handler receives that type's serialised form; other operations get the
			// raw parameters unchanged.
			string data = ((operationType != OperationType.AddCloudAccess) ? operationDetails.Parameters : JsonHelpers.Serialize(JsonHelpers.CreateFromJsonString<SubmittingData>(operationDetails.Parameters)));
			// The handler's own result is returned as is; an unknown operation type makes Create
			// throw, which the last catch maps to Undefined.
			return OperationHandlerBase.Create(operationType, deviceId, addaptorsParams, cloudAccessController, deviceController, _cloudAccessDataAccess, updateProgress).Execute(data);
		}
		catch (DeviceControllerAuthenticationException ex)
		{
            // Catch clauses are tried in order, so an authentication failure reports
            // WrongAdminPassword before the broader DeviceControllerException clause is
            // considered.
            LoggerExtensions.LogError(_logger.Value, $"CloudAccessWorkerService: DeviceControllerAuthenticationException, Exception - {ex}");
			return new OperationExecutionResult
			{
				Status = OperationExecutionStatus.Failed,
				StatusInfo = OperationStatusInfo.WrongAdminPassword
			};
		}
		catch (DeviceControllerException ex)
		{
            // Other device-controller failures report SNMPError.
            LoggerExtensions.LogError(_logger.Value, $"CloudAccessWorkerService: DeviceControllerException - Exception: {ex}");
			return new OperationExecutionResult
			{
				Status = OperationExecutionStatus.Failed,
				StatusInfo = OperationStatusInfo.SNMPError
			};
		}
		catch (Exception ex)
		{
            // Anything else, including the handler factory's ArgumentException, reports Undefined.
            LoggerExtensions.LogError(_logger.Value, $"CloudAccessWorkerService: Exception: {ex}");
			return new OperationExecutionResult
			{
				Status = OperationExecutionStatus.Failed,
				StatusInfo = OperationStatusInfo.Undefined
			};
		}
	}
}
