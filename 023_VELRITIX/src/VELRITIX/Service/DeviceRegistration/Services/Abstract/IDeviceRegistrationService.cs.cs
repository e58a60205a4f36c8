using VELRITIX.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.DeviceRegistration.Services.Abstract
{
    /// <summary>
    /// Schedules device registration tasks either for explicit device ids or for a saved view.
    /// </summary>
    public interface IDeviceRegistrationService
    {
        Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, string createdByUserLogin);
        Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, int viewId, string createdByUserLogin);
        
        /// <summary>
        /// Resubmits a task in a finished status and edits the parameters of any other task.
        /// </summary>
        Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams);
        ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, int viewId, TaskType taskType, OperationType operationType, string createdByUserLogin);
        ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, TaskType taskType, OperationType operationType, string createdByUserLogin);

        /// <summary>
        /// Copies the stored, decrypted passwords back into info for each password the user did not
        /// change. Does nothing when taskId is 0.
        /// </summary>
        void FillPasswords(int taskId, RegisterDevicesInfo info, OperationType operationType);
    }
}
