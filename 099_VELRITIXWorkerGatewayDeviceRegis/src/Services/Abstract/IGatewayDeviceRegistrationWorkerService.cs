/*
 * Declares the device work the controller hands off: finding a device's adaptor parameters,
 * setting its stored status, and registering a connected device or posting its data while
 * reporting progress through the given action.
 */
using System;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.GatewayDeviceRegistration.Services.Abstract
{
    public interface IGatewayDeviceRegistrationWorkerService
    {
        /// <summary>
        /// The controller treats any returned value other than S_OK as a failure.
        /// </summary>
        OperationStatusInfo RegisterDevice(string deviceId, IDeviceController controller, Action<OperationProgressDetails> func);
       
        OperationStatusInfo PostDataToDORDALIX(string deviceId, IDeviceController controller, Action<OperationProgressDetails> func);

        DeviceAdaptorParams GetAdaptorsParams(string deviceId);

        void UpdateDeviceStatus(string deviceId, DeviceStatus status);
    }
}
