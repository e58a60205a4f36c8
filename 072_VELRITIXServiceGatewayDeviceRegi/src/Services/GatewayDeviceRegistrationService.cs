/*
 * Turns gateway device registration requests into task-manager schedule requests and sends them
 * through the task manager client, blocking on each call with Result. Two private builders produce
 * the same shape. Each converts the request's definition, marks the task persistent, attaches one
 * GatewayDeviceRegistration operation, and sets the operational-services task type and the
 * creator. They differ only in targets: one Dependency target per device id, or a single View
 * target. New requests are scheduled directly; for existing tasks the current status is looked up
 * first and decides between resubmitting and editing the parameters.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using VELRITIX.Service.GatewayDeviceRegistration.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Service.GatewayDeviceRegistration.Services
{
    public class GatewayDeviceRegistrationService : IGatewayDeviceRegistrationService
    {
        private ITaskManagerClient _taskClient;
        private ILogger<IGatewayDeviceRegistrationService> _logger;
        public GatewayDeviceRegistrationService(ILogger<IGatewayDeviceRegistrationService> logger, ITaskManagerClient taskClient)
        {
            _logger = logger;
            _taskClient = taskClient;
        }
        public int CreateDeviceRegisterationTask(GatewayDeviceRegistrationRequest definition, string user)
        {
            ScheduleTaskRequest taskRequest = PrepareScheduleDeviceRegistrationRequest(definition, user);
            // Result blocks until the task manager answers, and a failed call surfaces as an
            // AggregateException from here.
            return _taskClient.ScheduleTask(taskRequest).Result;
        }

        public int CreateDeviceViewRegisterationTask(GatewayDeviceViewRegistrationRequest definition, string user)
        {
            ScheduleTaskRequest taskRequest = PrepareScheduleDeviceRegistrationRequest(definition, user);
            return _taskClient.ScheduleTask(taskRequest).Result;
        }

        /// <summary>
        /// The schedule request is built before the lookup so that the same request serves
        /// whichever call the status selects.
        /// </summary>
        public int EditOrResumbitDeviceRegisterationTask(GatewayDeviceRegistrationRequest registerDeviceRequest, int taskId, string user)
        {
            ScheduleTaskRequest taskRequest = PrepareScheduleDeviceRegistrationRequest(registerDeviceRequest, user);
            TaskDetailsResult taskDetailsResult = _taskClient.GetTaskDetails(taskId).Result;
            int result = taskId;

            // Statuses 2, 3 and 5 send the task to ResubmitTask and any other status to
            // EditTaskParameters; for example, status 3 resubmits while status 1 edits in place.
            if (taskDetailsResult.TaskDetails.StatusId == 2 || taskDetailsResult.TaskDetails.StatusId == 3 || taskDetailsResult.TaskDetails.StatusId == 5)
            {
                result = _taskClient.ResubmitTask(taskId, taskRequest).Result;
            }
            else
            {
                result = _taskClient.EditTaskParameters(taskId, taskRequest).Result;
            }

            return result;
        }

        /// <summary>
        /// Same status decision as the device-list variant; only the way targets are built differs.
        /// </summary>
        public int EditOrResumbitViewRegisterationTask(GatewayDeviceViewRegistrationRequest registerDeviceRequest, int taskId, string user)
        {
            ScheduleTaskRequest taskRequest = PrepareScheduleDeviceRegistrationRequest(registerDeviceRequest, user);
            TaskDetailsResult taskDetailsResult = _taskClient.GetTaskDetails(taskId).Result;
            int result = taskId;

            if (taskDetailsResult.TaskDetails.StatusId == 2 || taskDetailsResult.TaskDetails.StatusId == 3 || taskDetailsResult.TaskDetails.StatusId == 5)
            {
                result = _taskClient.ResubmitTask(taskId, taskRequest).Result;
            }
            else
            {
                result = _taskClient.EditTaskParameters(taskId, taskRequest).Result;
            }

            return result;
        }


        private ScheduleTaskRequest PrepareScheduleDeviceRegistrationRequest
            (GatewayDeviceRegistrationRequest registerDeviceRequet, string user)
        {
            // Convert supplies the task name and other definition fields, which the assignments
            // below then add to or override.
            ScheduleTaskRequest scheduleTaskRequest
                = registerDeviceRequet.DeviceRegisterDefinition.Convert();
            scheduleTaskRequest.Persistent = true;

            scheduleTaskRequest.Operations = new List<Operation>()
            {
                new Operation()
                {
                    Type = OperationType.GatewayDeviceRegistration
                }
            };
            // One Dependency target per device id, in order: DeviceIds ["a", "b"] gives two
            // targets, "a" and "b"; an empty list gives no targets, and a null list makes Select
            // throw.
            var targets = registerDeviceRequet.DeviceIds.Select(deviceId => new OperationTarget()
            {
                Target = deviceId,
                TargetType = TargetType.Dependency
            }).ToList();
            scheduleTaskRequest.Targets = targets;
            scheduleTaskRequest.TaskType = TaskType.OperationalServices;
            // The login that the controller passes in is recorded as the task creator, so tasks
            // can be traced to the user who submitted them.
            scheduleTaskRequest.CreatedBy = user;

            return scheduleTaskRequest;
        }

        /// <summary>
        /// View variant: the whole view becomes one View target (which the task manager gives the
        /// view's devices) instead of per-device targets.
        /// </summary>
        private ScheduleTaskRequest PrepareScheduleDeviceRegistrationRequest
            (GatewayDeviceViewRegistrationRequest registerDeviceRequet, string user)
        {
            ScheduleTaskRequest scheduleTaskRequest
                = registerDeviceRequet.DeviceRegisterDefinition.Convert();
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.Operations = new List<Operation>()
            {
                new Operation()
                {
                    Type = OperationType.GatewayDeviceRegistration
                }
            };
            var targets = new List<OperationTarget>()
            {
                new OperationTarget()
                {
                    // The view id travels as its string form, because OperationTarget.Target holds
                    // text for both target types.
                    Target = registerDeviceRequet.ViewId.ToString(),
                    TargetType = TargetType.View
                }
            };
            scheduleTaskRequest.Targets = targets;
            scheduleTaskRequest.TaskType = TaskType.OperationalServices;
            scheduleTaskRequest.CreatedBy = user;

            return scheduleTaskRequest;
        }

    }
}
