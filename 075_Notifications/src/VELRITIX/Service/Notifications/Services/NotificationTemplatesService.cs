/*
 * Keeps device notification templates in the database in step with tasks in the task manager. Each
 * task of a template becomes a daily, manual ScheduleTaskRequest and is scheduled first. The ids
 * the task manager returns are written onto the tasks before the template is saved. Delete and
 * enable work from the task ids stored for a template. Delete removes the scheduled tasks before
 * the rows, and update creates a new template and then deletes the old one.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Notifications.Services.Abstract;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Service.Notifications.Services
{
    public class NotificationTemplatesService : INotificationTemplatesService
    {
        private readonly IDeviceNotificationTemplateDataAccess _dataAccess;
        private readonly ITaskManagerClient _taskManagerClient;
        private readonly ILogger<NotificationTemplatesService> _logger;

        public NotificationTemplatesService(
            IDeviceNotificationTemplateDataAccess dataAccess,
            ITaskManagerClient taskManagerClient,
            ILogger<NotificationTemplatesService> logger)
        {
            _dataAccess = dataAccess;
            _taskManagerClient = taskManagerClient;
            _logger = logger;
        }

        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates() => _dataAccess.GetTemplates();

        public DeviceNotificationTemplate GetTemplate(int id) => _dataAccess.GetTemplate(id);

        /// <summary>
        /// Schedules every task and then saves the template. If saving throws, the tasks that were
        /// just scheduled are deleted by their new ids and the exception is rethrown. Returns the
        /// id from AddTemplate.
        /// </summary>
        public async Task<int> CreateTemplate(DeviceNotificationTemplate template)
        {
            if (template == null)
                throw new ArgumentNullException(nameof(template));

            foreach (var notificationTask in template.Tasks)
            {
                var request = CreateRequest(template, notificationTask);

                // The task's Id is replaced by the id the task manager assigned, and the rollback
                // below relies on it.
                notificationTask.Id = await _taskManagerClient.ScheduleTask(request);
            }

            try
            {
                return _dataAccess.AddTemplate(template);
            }
            catch(Exception)
            {
                await _taskManagerClient.DeleteTasks(template.Tasks.Select(t => t.Id));
                throw;
            }
        }

        public async Task<int> UpdateTemplate(DeviceNotificationTemplate template)
        {
            if (template == null)
                throw new ArgumentNullException(nameof(template));

            // The stored creation time is carried over, because the template is saved again
            // through AddTemplate.
            template.CreateTime = _dataAccess.GetCreateTime(template.Id);

            // The new template and its tasks are created before the old ones are removed. If
            // creation throws, the old template and its tasks are left untouched.
            var templateId = await CreateTemplate(template);
            await DeleteTemplate(template.Id);

            return templateId;
        }

        /// <summary>
        /// Scheduled tasks are removed before the template rows, using the task ids stored for the
        /// template.
        /// </summary>
        public async Task DeleteTemplate(int id)
        {
            var tasks = _dataAccess.GetTasks(id);

            await _taskManagerClient.DeleteTasks(tasks.Select(t => t.Id));

            _dataAccess.DeleteTemplates(new[] { id });
        }

        /// <summary>
        /// Only the scheduled tasks are switched on or off; nothing stored for the template changes
        /// here.
        /// </summary>
        public async Task EnableTemplate(int id, bool enable)
        {
            var tasks = _dataAccess.GetTasks(id);

            await _taskManagerClient.EnableOrDisableTasks(tasks.Select(t => t.Id), enable);
        }

        private ScheduleTaskRequest CreateRequest(DeviceNotificationTemplate template, DeviceNotificationTask task)
        {
            // Device sources are sent as group targets, view sources as view targets (the rule
            // manager finds their task through the views of the device) and device templates as
            // model targets.
            var targets = template.SourceIds.Select(id => new OperationTarget
            {
                Target = id,
                TargetType = template.SourceType == SourceType.ViewTemplate ? TargetType.View : template.SourceType == SourceType.Device ? TargetType.Group : TargetType.Model
            })
            .ToList();

            // Payload that the notification operation receives, serialized to JSON below; it also
            // carries the trigger.
            var taskData = new NotificationTemplateTaskData
            {
                Name = template.Name,
                DeviceProperties = template.DeviceProperties,
                Recipients = template.EmailRecipients,
                IsInbox = template.IsSentToInbox,
                ReplyTo = template.ReplyTo,
                Trigger = task.Trigger
            };

            // Builds a non-persistent manual task with no retries. Schedule is fixed to daily,
            // while the actual firing condition travels in TriggerDefinition. The task's own
            // enabled flag decides whether it starts active.
            return new ScheduleTaskRequest
            {
                TaskName = OperationType.SendDeviceNotificationByTemplate.ToString(),
                Persistent = false,
                TaskType = TaskType.Manual,
                Schedule = TaskTrigger.Daily,
                IsEnabled = task.IsEnabled,
                Retries = 0,
                RetryInterval = 0,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.SendDeviceNotificationByTemplate,
                        Parameters = JsonConvert.SerializeObject(taskData)
                    }
                },
                Targets = targets,
                SendNotification = true,
                TriggerDefinition = task.Trigger
            };
        }
    }
}
