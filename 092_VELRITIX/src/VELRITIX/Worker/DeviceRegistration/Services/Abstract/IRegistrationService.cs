/*
 * Declares two registration contracts. The worker service extension returns an
 * `OperationStatusInfo` per device, which the worker controller treats as failed unless it is
 * `Success`. `IRegistrationService` takes a registration device plus options and returns nothing.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Service.Device.Filters.Services;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.DeviceRegistration.Services.Abstract
{
    public interface IDeviceRegistrationWorkerService : IWorkerServiceExtension
    {
        /// <summary>
        /// `parameters` is passed through unchanged from `OperationDetails.Parameters` by the
        /// worker controller.
        /// </summary>
        OperationStatusInfo RegisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters);//註冊設備
        OperationStatusInfo UnregisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters);//解除設備註冊
       
    }

    /// <summary>
    /// Both methods return void, so callers get no status value from them.
    /// </summary>
    public interface IRegistrationService
    {
        void Register(RegistrationDevice device, RegistrationOptions options);
        void Unregister(RegistrationDevice device, RegistrationOptions options);
    }
}
