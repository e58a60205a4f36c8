/*
 * Reads the cloud access connections currently configured on a device and stores them through the
 * data access layer. Handle ignores its parameters. It calls GetCloudAccessSettings, which looks
 * up the device's adaptor parameters and model name, builds a controller from them and fetches the
 * connection list. Each connection is then copied into a CloudAccessItem, and the list is passed
 * to DataAccess.UpdateCloudAccess before progress is reported as Completed. Any exception along
 * the way is logged and returned as a Failed result.
 */
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.CloudAccessController.Exceptions;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.CloudAccess.Converters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.CloudAccess.Handlers
{
    internal class GetCloudAccessTaskHandler : CloudAccessTaskHandler
    {
        /// <summary>
        /// Holds the last connection list fetched from the device; it is written by
        /// GetCloudAccessSettings.
        /// </summary>
        private List<CloudAccessObj> _cloudAccessListObj;
        protected IDeviceDataAccess _deviceDataAccess => _lazyDeviceDataAccess.Value;
        private readonly ILogger<GetCloudAccessTaskHandler> _logger = IoC.Instance().Get<ILogger<GetCloudAccessTaskHandler>>();
        /// <summary>
        /// The device data access is resolved only the first time _deviceDataAccess is read, not
        /// when the handler is built.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        
        public GetCloudAccessTaskHandler(string deviceId, DeviceAdaptorParams device, ICloudAccessController controller, 
            VELRITIX.AccessDevice.DeviceController.IDeviceController deviceController,
            ICloudAccessDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {
        }

        /// <summary>
        /// The store is updated before completion is reported, so a failed read leaves the stored
        /// cloud access data unchanged and no Completed progress is sent.
        /// </summary>
        public override OperationExecutionResult Handle(string parameters)
        {          
            try
            {
                List<CloudAccessItem> cloudAccessItems = GetCloudAccessSettings(DeviceId);
                DataAccess.UpdateCloudAccess(DeviceId, cloudAccessItems);
                UpdateProgress(OperationProgressState.Completed);
                return new OperationExecutionResult { Status = OperationExecutionStatus.Completed };
            }
            catch (Exception ex)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(_logger, $"Exception caught during getting cloud access items. Exception: {ex}");
                // The failure is flagged with IgnoreRetrySettings, and no progress update is sent
                // on this path.
                return new OperationExecutionResult { Status = OperationExecutionStatus.Failed, IgnoreRetrySettings = true };
            }
        }

        /// <summary>
        /// Builds its own controller from freshly loaded adaptor parameters and the device's model
        /// name instead of using the base Controller. The login and password are passed as a
        /// two-element array, login first.
        /// </summary>
        protected List<CloudAccessItem> GetCloudAccessSettings(string deviceId)
        {
            var deviceAdaptorParamsProvider = new DeviceAdaptorParamsProvider();
            DeviceAdaptorParams deviceAdaptorParams = deviceAdaptorParamsProvider.GetAdaptorParams(deviceId);
            var deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);
            var adaptorParamsFromParams = new AdaptorParams(deviceAdaptorParams);
            string[] loginInfo = { adaptorParamsFromParams.AdaptorLoginParams.UserAccessLogin, adaptorParamsFromParams.AdaptorLoginParams.UserAccessPassword };
            string modelName = deviceFilterInfo.ModelName;
            var cloudAccessController = CloudAccessController.GetController(adaptorParamsFromParams.AdaptorSnmpParams, modelName, loginInfo, adaptorParamsFromParams);
            _cloudAccessListObj = cloudAccessController.GetCloudAccessConnections();
            return GetCloudAccess(_cloudAccessListObj);
        }

        private List<CloudAccessItem> GetCloudAccess(List<CloudAccessObj> cloudAccessObj)
        {
            // An empty connection list from the device gives an empty list, which is still written
            // to the store.
            List<CloudAccessItem> outputList = [];
            foreach (var sourceCloudAccess in cloudAccessObj)
            {
                CloudAccessItem item = GetCloudAccessItem(sourceCloudAccess);
                outputList.Add(item);
            }

            return outputList;
        }

        private CloudAccessItem GetCloudAccessItem(CloudAccessObj cloudAccessObj)
        {
            CloudAccessItem cloudAccessItem = new CloudAccessItem();
            // A null entry still produces an item with default field values, so the output count
            // always equals the input count. For example, three connections with one null give
            // three items.
            if (cloudAccessObj is not null)
            {
                cloudAccessItem.CloudId = cloudAccessObj.CloudId;
                cloudAccessItem.CloudName = cloudAccessObj.CloudName;
                cloudAccessItem.CloudPortNumber = cloudAccessObj.CloudPortNumber;
                cloudAccessItem.CloudHostName = cloudAccessObj.CloudHostName;
                cloudAccessItem.CloudSubName = cloudAccessObj.CloudSubName;
            }

            return cloudAccessItem;
        }
    }
}
