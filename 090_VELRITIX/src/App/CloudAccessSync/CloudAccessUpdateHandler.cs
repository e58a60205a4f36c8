/*
 * Reads the cloud access connections configured on one device and hands them to storage for that
 * device. Execute passes the device id kept by the base class to GetCloudAccessItems, which looks
 * up the device's adaptor parameters and filter info, builds a cloud access controller from the
 * SNMP parameters, model name and login pair, and asks it for the connections. Each returned
 * object is copied field by field into a storage item. The list is then passed to
 * UpdateCloudAccess on the data access given at construction.
 */
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using CloudAccessItem = VELRITIX.Utility.DomainModel.CloudAccess.CloudAccessItem;

namespace App.CloudAccessSync;

internal class CloudAccessUpdateHandler : OperationHandlerBase
{
	/// <summary>
	/// Raw objects from the latest device read; what gets stored is the converted copy, not this
	/// field.
	/// </summary>
	private List<CloudAccessObj> _cloudAccesses;

	protected IDeviceDataAccess DeviceDataAccess => _deviceDataAccessLazy.Value;

	private readonly ILogger<CloudAccessUpdateHandler> _logger = IoC.Instance().Get<ILogger<CloudAccessUpdateHandler>>();
	/// <summary>
	/// Lazy, so the device data access is resolved only when GetCloudAccessItems first reads filter
	/// info.
	/// </summary>
	private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

	public CloudAccessUpdateHandler(string deviceId, DeviceAdaptorParams deviceAdaptorParams, ICloudAccessController cloudAccessController, IDeviceController deviceController, ICloudAccessDataAccess cloudAccessDataAccess, Action<OperationProgressState> updateProgress)
		: base(deviceId, deviceAdaptorParams, cloudAccessController, deviceController, cloudAccessDataAccess, updateProgress)
	{
	}

	/// <summary>
	/// Progress is reported as FinishedSuccessfully and the operation completes once the read
	/// entries are stored.
	/// </summary>
	public override OperationExecutionResult Execute(string data)
	{
		// Any exception from reading, converting or storing ends in the catch below, and then no
		// progress state is reported.
		try
		{
			List<CloudAccessItem> cloudAccessItems = GetCloudAccessItems(target);
			cloudAccessDataAccess.UpdateCloudAccess(target, cloudAccessItems);
			ReportProgress(OperationProgressState.FinishedSuccessfully);
			return new OperationExecutionResult
			{
				Status = OperationExecutionStatus.Completed
			};
		}
		catch (Exception ex)
		{
            LoggerExtensions.LogError(_logger, $"Exception caught during getting cloud access items. Exception: {ex}");
			// Unlike the device-controller failures mapped in the worker service, this result sets
			// IgnoreRetrySettings.
			return new OperationExecutionResult
			{
				Status = OperationExecutionStatus.Failed,
				IgnoreRetrySettings = true
			};
		}
	}

	protected List<CloudAccessItem> GetCloudAccessItems(string _deviceId)
	{
		// Builds its own controller from the device's stored parameters and the filter info's
		// ModelName instead of using the controller passed to the constructor.
		DeviceAdaptorParamsProvider adaptorProvider = new DeviceAdaptorParamsProvider();
		DeviceAdaptorParams addaptorsParams = adaptorProvider.GetAdaptorParams(_deviceId);
		VELRITIX.Utility.DomainModel.Device.Filtter.DeviceFilterInfo deviceFilterInfo = DeviceDataAccess.GetDeviceFilterInfo(_deviceId);
		AdaptorParams adaptorParams = new AdaptorParams(addaptorsParams);
		// Order matters to GetController: login first, password second.
		string[] loginInfo = new string[2] { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
		string modelName = deviceFilterInfo.ModelName;
		ICloudAccessController cloudAccessController = CloudAccessController.GetController(adaptorParams.AdaptorSnmpParams, modelName, loginInfo, adaptorParams);
		_cloudAccesses = cloudAccessController.GetCloudAccessConnections();
		return ConvertToCloudAccesses(_cloudAccesses);
	}

	private List<CloudAccessItem> ConvertToCloudAccesses(List<CloudAccessObj> cloudAccessList)
	{
		List<CloudAccessItem> list = new List<CloudAccessItem>();
		// A null list makes the foreach throw, which Execute turns into a Failed result.
		foreach (CloudAccessObj cloudAccessItem in cloudAccessList)
		{
			CloudAccessItem item = ConvertToCloudAccessItem(cloudAccessItem);
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// A null entry yields an item with default fields rather than being skipped, so output count
	/// equals input count: three objects with one null give three items, one of them empty.
	/// </summary>
	private CloudAccessItem ConvertToCloudAccessItem(CloudAccessObj cAObj)
	{
		CloudAccessItem cloudAccessItem = new CloudAccessItem();
		if (cAObj != null)
		{
			cloudAccessItem.CloudId = cAObj.CloudId;
			cloudAccessItem.CloudName = cAObj.CloudName;
			cloudAccessItem.CloudPortNumber = cAObj.CloudPortNumber;
			cloudAccessItem.CloudHostName = cAObj.CloudHostName;
			cloudAccessItem.CloudSubName = cAObj.CloudSubName;
			return cloudAccessItem;
		}
		return cloudAccessItem;
	}
}
