/*
 * Turns device registration requests from the UI into scheduled task requests and sends them to
 * the task manager. Each request becomes one persistent task with a single operation whose
 * parameters are the registration settings as JSON, with passwords encrypted first; targets are
 * either device ids or one view id. Existing tasks are resubmitted or edited depending on their
 * status. FillPasswords reads a stored task definition back and decrypts passwords the user left
 * unchanged.
 */
using VELRITIX.Service.DeviceRegistration.Services.Abstract;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace VELRITIX.Service.DeviceRegistration.Services
{
    internal class DeviceRegistrationService : IDeviceRegistrationService
    {
        /// <summary>
        /// Resolved on first use rather than at construction, so the client only has to be
        /// registered by the time a task call is made.
        /// </summary>
        readonly Lazy<ITaskManagerClient> lazyTaskClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        private ITaskManagerClient taskClient => lazyTaskClient.Value;

        /// <summary>
        /// Shared by all instances, so passwords encrypted while building tasks can be decrypted
        /// again in FillPasswords.
        /// </summary>
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;


        public async Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            // Each entry of deviceIds becomes one Device target.
            int taskId = await taskClient.ScheduleTask(
                Convert(request, deviceIds.ToArray(), taskType, operationType, createdByUserLogin)
                );
            return taskId;
        }

        public async Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, int viewId, string createdByUserLogin)
        {
            int taskId = await taskClient.ScheduleTask(
                Convert(request, viewId, taskType, operationType, createdByUserLogin)
                );
            return taskId;
        }

        public async Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams)
        {
            var task = await taskClient.GetTaskDetails(taskId);
            // Status ids 2, 3 and 5 are resubmitted; every other status edits the parameters of
            // the existing task. For example, a task with status 3 is resubmitted, while one with
            // status 1 is edited.
            switch (task.TaskDetails.StatusId)
            {
                case 2:
                case 3:
                case 5:
                    return await taskClient.ResubmitTask(taskId, taskParams);
                default:
                    return await taskClient.EditTaskParameters(taskId, taskParams);
            }
        }

        public ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, int viewId, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            ScheduleTaskRequest scheduleTaskRequest = ScheduleTaskRequest(request, taskType, operationType, createdByUserLogin);
            // The view id becomes its decimal string, so view 42 becomes target "42" of type View,
            // and this is the only target added.
            scheduleTaskRequest.Targets.Add(new OperationTarget { Target = viewId.ToString(), TargetType = TargetType.View });
            return scheduleTaskRequest;
        }

        public ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            ScheduleTaskRequest scheduleTaskRequest = ScheduleTaskRequest(request, taskType, operationType, createdByUserLogin);
            
            foreach (var deviceId in deviceIds)
            {
                scheduleTaskRequest.Targets.Add(new OperationTarget { Target = deviceId, TargetType = TargetType.Device });
            }
            return scheduleTaskRequest;
        }

        private ScheduleTaskRequest ScheduleTaskRequest(ScheduleTaskDeviceRegistrationRequest request, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            
            // The base conversion fills the common scheduling fields. Operations and Targets are
            // then replaced with new empty lists, so anything that conversion put there is
            // dropped, and the Convert overloads add targets afterwards.
            var scheduleTaskRequest = ((ScheduleTaskUiRequest)request).Convert();
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.TaskType = taskType;
            scheduleTaskRequest.Operations = new List<Operation>();
            scheduleTaskRequest.Targets = new List<OperationTarget>();
            scheduleTaskRequest.CreatedBy = createdByUserLogin;
            scheduleTaskRequest.Operations.Add(new Operation { Type= operationType, Parameters = GetRegisterDeviceInfo(request.RegistrationSettings) } );
            scheduleTaskRequest.SendNotification = request.IsNotified;
            return scheduleTaskRequest;
        }

        private string GetRegisterDeviceInfo(RegisterDevicesInfo registerDevice)
        {

            // Encryption changes the settings object passed in, so after this call the caller's
            // request also holds the encrypted passwords.
            EncryptPasswords(registerDevice);

            var parameters = JsonHelpers.Serialize(registerDevice);
            return parameters;
        }

        /// <summary>
        /// Encrypts the device and proxy passwords in place, as a registration operation stores them.
        /// </summary>
        internal static void EncryptPasswords(RegisterDevicesInfo registerDevice)
        {
            registerDevice.Password = encryptor.Encrypt(registerDevice.Password);

            if (registerDevice.Proxy != null)
            {
                registerDevice.Proxy.Password = encryptor.Encrypt(registerDevice.Proxy.Password);
            }
        }


        public void FillPasswords(int taskId, RegisterDevicesInfo info, OperationType operationType)
        {
            // A task id of 0 is treated as having no stored definition, so nothing is filled.
            if (taskId == 0) return;

            // The stored definition is loaded only when the user password, or the password of an
            // existing proxy, was left unchanged and must be restored.
            if (!info.IsUserPasswordChanged || (info.Proxy != null && !info.Proxy.PasswordChanged))
            {
                var taskDataAccess = IoC.Instance().Get<ITaskDataAccess>();
                var taskDefString = taskDataAccess.GetJsonDefinition(taskId);

                var taskDef = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskDefString);
                // Every operation of the matching type is applied in turn, so with several matches
                // the passwords of the last one remain.
                foreach (var op in taskDef.Operations)
                {
                    if (op.Type == operationType)
                    {
                        var taskRegDevice = JsonConvert.DeserializeObject<RegisterDevicesInfo>(op.Parameters);

                        if (!info.IsUserPasswordChanged)
                        {
                            // The stored password was encrypted by EncryptPasswords when the task
                            // was built, so it is decrypted back here.
                            info.Password = encryptor.Decrypt(taskRegDevice.Password);
                        }

                        if (info.Proxy != null && !info.Proxy.PasswordChanged && taskRegDevice.Proxy != null)
                        {
                            // A stored definition without a proxy has no proxy password to
                            // restore.
                            info.Proxy.Password = encryptor.Decrypt(taskRegDevice.Proxy.Password);
                        }
                    }
                }
            }
        }
    }
}
