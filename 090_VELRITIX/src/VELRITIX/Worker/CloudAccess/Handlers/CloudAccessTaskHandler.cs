/*
 * Chooses and builds the handler for one cloud access operation on a device, and gives every
 * handler the same set of dependencies. Create maps the operation type to a concrete handler and
 * passes each one the device id, adaptor parameters, controllers, data access and progress
 * callback. Any other operation type throws. The caller then runs Handle with the raw parameters
 * string. The handler reports progress through UpdateProgress, which forwards to the callback
 * supplied at construction.
 */
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.Base.Models;
using System;

namespace VELRITIX.Worker.CloudAccess.Handlers
{
    internal abstract class CloudAccessTaskHandler
    {
        /// <summary>
        /// Every supported operation gets the same arguments, so adding a new handler only needs a
        /// new case here and a constructor with this signature.
        /// </summary>
        public static CloudAccessTaskHandler Create(OperationType operation, string deviceId, DeviceAdaptorParams device,
            ICloudAccessController controller, IDeviceController deviceController,
            ICloudAccessDataAccess dataAccess, Action<OperationProgressState> updateProgress)
        {
            switch (operation)
            {
                case OperationType.GetCloudAccess:
                    return new GetCloudAccessTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);

                case OperationType.SubmitCloudAccess:
                    return new SubmitCloudAccessTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);

                case OperationType.MergeCloudAccess:
                    return new MergeCloudAccessTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);

                default:
                    // Enum.GetName returns null for a value the enum does not define, so the
                    // message then ends right after "for ".
                    throw new ArgumentException("Could not create handler for " + Enum.GetName(typeof(OperationType), operation), nameof(operation));
            }
        }

        protected readonly string DeviceId;
        protected readonly DeviceAdaptorParams Device;
        protected readonly ICloudAccessController Controller;
        protected readonly ICloudAccessDataAccess DataAccess;
        protected readonly IDeviceController DeviceController;
        /// <summary>
        /// Resolved from the IoC container when the handler is created rather than passed in, so
        /// the container must be set up before Create is called.
        /// </summary>
        private readonly ILogger<CloudAccessTaskHandler> _logger = IoC.Instance().Get<ILogger<CloudAccessTaskHandler>>();
        private readonly Action<OperationProgressState> _updateProgress;

        protected CloudAccessTaskHandler(string deviceId, DeviceAdaptorParams device, ICloudAccessController controller, IDeviceController deviceController,
            ICloudAccessDataAccess dataAccess, Action<OperationProgressState> updateProgress)
        {
            DeviceId = deviceId;
            Device = device;
            Controller = controller;
            DeviceController = deviceController;
            DataAccess = dataAccess;
            _updateProgress = updateProgress;
        }

        /// <summary>
        /// The parameters string is interpreted by each subclass: the get handler ignores it, while
        /// the merge handler parses it as JSON.
        /// </summary>
        public abstract OperationExecutionResult Handle(string parameters);

        protected void UpdateProgress(OperationProgressState progress)
        {
            // The callback is invoked directly, so the updateProgress passed to the constructor
            // must not be null.
            _updateProgress(progress);
        }
    }
}
