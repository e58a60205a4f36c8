/*
 * Declares the operations that turn a device-registration schedule request into a task-manager
 * ScheduleTaskRequest and create a task from it. Devices are chosen either by an explicit id list
 * or by a view id, and the interface also covers editing a task and filling passwords.
 */
using VELRITIX.Utility.DomainModel.DeviceInformation;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.DeviceRegistration.Services.Abstract
{
    public interface IDeviceRegistrationService
    {
        /// <summary>
        /// This overload pairs with the one at the end: devices come as explicit ids here and as a
        /// view id there, and the int? result allows for no value.
        /// </summary>
        Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request,
            IEnumerable<string> deviceIds, string createdByUserLogin);
        ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, TaskType taskType, OperationType operationType,
            string createdByUserLogin);
        Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams);
        void FillPasswords(int taskId, RegisterDevicesInfo info, OperationType operationType);
        ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, int viewId,
            TaskType taskType, OperationType operationType, string createdByUserLogin);
        Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request,
           int viewId, string createdByUserLogin);
    }
}
