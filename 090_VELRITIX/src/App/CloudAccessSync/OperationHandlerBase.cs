/*
 * Holds the state shared by cloud access operation handlers and picks the concrete handler for an
 * operation. Create maps the operation type to a handler built with the same arguments, and the
 * caller then invokes Execute on it with the operation's data. The constructor only stores its
 * arguments in protected fields that subclasses read, and ReportProgress forwards states to the
 * callback given at creation.
 */
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Service;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace App.CloudAccessSync;

internal abstract class OperationHandlerBase
{
	/// <summary>
	/// Device id of the operation's target; handlers use it as the device to read or change.
	/// </summary>
	protected readonly string target;
	protected readonly DeviceAdaptorParams adaptorParams;
	protected readonly ICloudAccessController cloudAccessController;
	protected readonly ICloudAccessDataAccess cloudAccessDataAccess;
	protected readonly IDeviceController deviceController;
	private readonly Action<OperationProgressState> _updateProgress;

	public abstract OperationExecutionResult Execute(string data);

	private readonly ILogger<OperationHandlerBase> _logger = IoC.Instance().Get<ILogger<OperationHandlerBase>>();

	protected OperationHandlerBase(string deviceId, DeviceAdaptorParams deviceAdaptorParams, ICloudAccessController cloudAccessController, IDeviceController deviceController, ICloudAccessDataAccess cloudAccessDataAccess, Action<OperationProgressState> updateProgress)
	{
		target = deviceId;
		adaptorParams = deviceAdaptorParams;
		this.cloudAccessController = cloudAccessController;
		this.deviceController = deviceController;
		this.cloudAccessDataAccess = cloudAccessDataAccess;
		_updateProgress = updateProgress;
	}

	public static OperationHandlerBase Create(OperationType operation, string deviceId, DeviceAdaptorParams deviceAdaptorParams, ICloudAccessController cloudAccessController, IDeviceController deviceController, ICloudAccessDataAccess cloudAccessDataAccess, Action<OperationProgressState> updateProgress)
	{
		// For example GetCloudAccess yields a CloudAccessUpdateHandler; any type outside the three
		// cases throws ArgumentException naming the type, before any handler runs.
		return operation switch
		{
			OperationType.GetCloudAccess => new CloudAccessUpdateHandler(deviceId, deviceAdaptorParams, cloudAccessController, deviceController, cloudAccessDataAccess, updateProgress), 
			OperationType.AddCloudAccess => new CloudAccessSubmitOperation(deviceId, deviceAdaptorParams, cloudAccessController, deviceController, cloudAccessDataAccess, updateProgress), 
			OperationType.DeleteCloudAccess => new CloudAccessWorker(deviceId, deviceAdaptorParams, cloudAccessController, deviceController, cloudAccessDataAccess, updateProgress), 
			_ => throw new ArgumentException("Could not create handler for " + Enum.GetName(typeof(OperationType), operation), "operation"), 
		};
	}

	protected void ReportProgress(OperationProgressState state)
	{
		// The callback is invoked directly, so it must be non-null whenever a subclass reports
		// progress.
		_updateProgress(state);
	}
}
