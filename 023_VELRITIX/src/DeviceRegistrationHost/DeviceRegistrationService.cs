/*
 * Builds task manager schedule requests for device registration operations, then submits, edits or
 * resubmits them. Each CreateTask overload calls a Convert overload, which uses CreateParams to
 * set persistence, task type, creator, notification flag and one operation whose parameters are
 * the registration settings, serialized after their passwords are encrypted in place. Convert then
 * adds targets, either one per device or a single device view. FillPasswords runs the other way
 * for edits: it restores passwords the user did not change by decrypting them from the stored task
 * definition.
 */
using VELRITIX.Utility.DomainModel.RegisterDevice;
using VELRITIX.Utility.DomainModel.TaskUi.Extension;
using VELRITIX.Utility.FeatureSupport;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Constants;
using OBROVIK.Utility.DomainModel.Rollout;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using OBROVIK.Utility.DomainModel.Utility;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using VELRITIX.Service.DeviceRegistration.Services.Abstract;

namespace DeviceRegistrationHost
{
    internal class DeviceRegistrationService : IDeviceRegistrationService
    {
        /// <summary>
        /// Lazy resolution defers the IoC lookup until the first task manager call.
        /// </summary>
        private readonly Lazy<ITaskManagerClient> _taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();

        /// <summary>
        /// One static instance both encrypts in EncryptPasswords and decrypts in FillPasswords, so
        /// stored passwords round-trip only while both sides use this same algorithm.
        /// </summary>
        private static IEncryption Encryption = EncryptWithRijndaelAlgorithm.Instance;

        private ITaskManagerClient TaskManagerClient => _taskManagerClient.Value;

        #region Create task
        public async Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            // ToArray enumerates the device id sequence once before Convert adds a target for each
            // id.
            int taskId = await TaskManagerClient.ScheduleTask(Convert(request, deviceIds.ToArray(), taskType, operationType, createdByUserLogin));
            return taskId;
        }

        public async Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, int viewId, string createdByUserLogin)
        {
            int taskId = await TaskManagerClient.ScheduleTask(Convert(request, viewId, taskType, operationType, createdByUserLogin));
            return taskId;
        }

        /// <summary>
        /// A task that ended expired, failed or with errors is resubmitted, and any other status
        /// edits the parameters in place. For example, ExecutionFailed goes to ResubmitTask, while
        /// every status outside those three goes to EditTaskParameters.
        /// </summary>
        public async Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams)
        {
            var task = await TaskManagerClient.GetTaskDetails(taskId);
            // The null-forgiving operator means a response without TaskDetails throws here instead
            // of choosing a branch.
            if (task.TaskDetails!.StatusId == (int)ExecutionState.ExecutionExpired ||
                 task.TaskDetails!.StatusId == (int)ExecutionState.ExecutionFailed ||
                 task.TaskDetails!.StatusId == (int)ExecutionState.ExecutedWithErrors)
            {
                return await TaskManagerClient.ResubmitTask(taskId, taskParams);
            }
            return await TaskManagerClient.EditTaskParameters(taskId, taskParams);
        }
        #endregion

        #region Convert

        public ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, int viewId, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            ScheduleTaskRequest registerDevicesInfo = CreateParams(request, taskType, operationType, createdByUserLogin);

            // CreateParams has just created an empty Targets list, so the view is the only target,
            // with its id sent as text.
            registerDevicesInfo.Targets.Add(new OperationTarget
            {
                Target = viewId.ToString(),
                TargetType = TargetType.DeviceView
            });
            return registerDevicesInfo;
        }

        public ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            ScheduleTaskRequest registerDevicesInfo = CreateParams(request, taskType, operationType, createdByUserLogin);

            // Every id becomes its own Device target. An empty sequence yields a request with no
            // targets, and duplicate ids are kept.
            foreach (var deviceId in deviceIds)
            {
                registerDevicesInfo.Targets.Add(new OperationTarget
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                });
            }
            return registerDevicesInfo;
        }

        public void FillPasswords(int taskId, RegisterDevicesInfo info, OperationType operationType)
        {
            // Task id 0 leaves the info untouched because there is no stored definition to restore
            // from.
            if (taskId == 0)
            {
                return;
            }

            // The stored definition is loaded only when at least one password, either the user
            // password or an existing proxy password, was left unchanged.
            if (!info.IsUserPasswordChanged || (info.Proxy != null && !info.Proxy.PasswordChanged))
            {
                // Passwords in the stored parameters are in the encrypted form that
                // EncryptPasswords wrote, so they are decrypted before being copied back.
                var originalTask = JsonConvert.DeserializeObject<ScheduleTaskRequest>(IoC.Instance().Get<ITaskDataAccess>().GetJsonDefinition(taskId));
                var originalOperations = originalTask.Operations;
                // Each operation of the matching type overwrites the passwords, so when several
                // match, the last one wins.
                foreach (var originalOperation in originalOperations)
                {
                    if (originalOperation.Type == operationType)
                    {
                        var originalInfo = JsonConvert.DeserializeObject<RegisterDevicesInfo>(originalOperation.Parameters);
                        if (!info.IsUserPasswordChanged)
                        {
                            info.Password = Encryption.Decrypt(originalInfo.Password);
                        }

                        if (info.Proxy != null && !info.Proxy.PasswordChanged)
                        {
                            info.Proxy.Password = Encryption.Decrypt(originalInfo.Proxy.Password);
                        }
                    }
                }
            }
        }

        private ScheduleTaskRequest CreateParams(ScheduleTaskDeviceRegistrationRequest request, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            // Operations and Targets are replaced just below, so any values that request.Convert
            // placed in them are discarded.
            var scheduleTaskRequest = request.Convert();

            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.TaskType = taskType;
            scheduleTaskRequest.Operations = new List<Operation>();
            scheduleTaskRequest.Targets = new List<OperationTarget>();
            scheduleTaskRequest.CreatedBy = createdByUserLogin;
            // The request always carries exactly one operation, which holds the registration
            // settings as serialized parameters.
            scheduleTaskRequest.Operations.Add(new Operation { Type = operationType, Parameters = ConvertDeviceRegistrationReq(request.RegistrationSettings) });
            scheduleTaskRequest.SendNotification = request.IsNotified;
            return scheduleTaskRequest;
        }

        private string ConvertDeviceRegistrationReq(RegisterDevicesInfo info)
        {
            // Encryption changes the passed settings object, so request.RegistrationSettings holds
            // ciphertext afterwards, and converting the same request twice would encrypt it again.
            EncryptPasswords(info);
            return JsonHelpers.Serialize(info);
        }

        private void EncryptPasswords(RegisterDevicesInfo info)
        {
            info.Password = Encryption.Encrypt(info.Password);

            // Proxy settings are optional, and without them only the user password is encrypted.
            if (info.Proxy != null)
            {
                info.Proxy.Password = Encryption.Encrypt(info.Proxy.Password);
            }
        }

        #endregion
    }
}
