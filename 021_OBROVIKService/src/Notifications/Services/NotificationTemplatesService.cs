/*
 * Keeps notification templates in step with the task manager: each task of a template becomes a
 * scheduled task-manager task, and the template record is stored through
 * IDeviceNotificationTemplateDataAccess with those task ids. Creation schedules first and stores
 * second, deleting the scheduled tasks if a later step fails. Update is built as
 * create-then-delete, and delete and enable read the stored task ids to act on the task manager.
 * BuildScheduleTaskRequest turns one template task into the request sent for scheduling.
 */
namespace OBROVIK.Service.Notifications.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.Extensions.Logging;

    using OBROVIK.DataAccess.Data.Abstract;
    using VELRITIX.DataAccess.Data.Abstract;
    using OBROVIK.Utility.Communication.Clients.Abstract;
    using OBROVIK.Utility.DomainModel.Notifications;
    using VELRITIX.Utility.DomainModel.Notifications.Device;
    using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    using Newtonsoft.Json;
    using VELRITIX.Utility.DomainModel.Notifications;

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

        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates()
        {
            return _dataAccess.GetTemplates();
        }

        public DeviceNotificationTemplate GetTemplate(int id)
        {
            return _dataAccess.GetTemplate(id);
        }

        public async Task<int> CreateTemplate(DeviceNotificationTemplate template)
        {
            if (template == null)
            {
                throw new ArgumentNullException(nameof(template));
            }

            // Holds only the tasks the task manager accepted, so a failure partway deletes exactly
            // those; with three tasks and a failure on the second, only the first id is deleted
            // before the exception is rethrown.
            var scheduledTasks = new List<DeviceNotificationTask>();
            try
            {
                foreach (var task in template.Tasks)
                {
                    var taskRequest = BuildScheduleTaskRequest(template, task);
                    // The id assigned by the task manager overwrites task.Id on the caller's
                    // object, and AddTemplate below stores these ids with the template.
                    task.Id = await this._taskManagerClient.ScheduleTask(taskRequest);
                    scheduledTasks.Add(task);
                }
            }
            catch (Exception)
            {
                // The count check skips the delete call when the first task already failed; the
                // bare throw keeps the original exception and stack trace.
                if (scheduledTasks.Count > 0)
                {
                    await this._taskManagerClient.DeleteTasks(scheduledTasks.Select(t => t.Id));
                }
                throw;
            }

            try
            {
                return _dataAccess.AddTemplate(template);
            }
            catch (Exception)
            {
                // Every task was scheduled by this point, so all ids in template.Tasks are
                // deleted, leaving no task-manager tasks without a stored template.
                await this._taskManagerClient.DeleteTasks(template.Tasks.Select(t => t.Id));
                throw;
            }
        }

        public async Task<int> UpdateTemplate(DeviceNotificationTemplate template)
        {
            if (template == null)
            {
                throw new ArgumentNullException(nameof(template));
            }

            // The replacement is created as a new record, so the original creation time is read by
            // the old id and carried over first.
            template.CreateTime = _dataAccess.GetCreateTime(template.Id);

            // Creating before deleting means a failure while scheduling or storing the new copy
            // leaves the old template and its tasks in place.
            int id = await CreateTemplate(template);

            // Deletes by template.Id together with that record's task-manager tasks; the value
            // returned is the id that CreateTemplate produced.
            await DeleteTemplate(template.Id);

            return id;
        }

        public async Task DeleteTemplate(int id)
        {
            // Task ids are read from the stored record before anything is removed; the tasks are
            // deleted in the task manager first, then the record itself.
            var tasks = _dataAccess.GetTasks(id);

            await _taskManagerClient.DeleteTasks(tasks.Select(t => t.Id));
            _dataAccess.DeleteTemplates(new[] { id });
        }

        public async Task EnableTemplate(int id, bool enable)
        {
            var tasks = _dataAccess.GetTasks(id);

            // Only the task-manager tasks are switched on or off; nothing is written through
            // _dataAccess here.
            await _taskManagerClient.EnableOrDisableTasks(tasks.Select(t => t.Id), enable);
        }

        private ScheduleTaskRequest BuildScheduleTaskRequest(DeviceNotificationTemplate template, DeviceNotificationTask task)
        {
            // One target per source id, all of one kind: SourceType.Device gives Device targets
            // and any other source type gives Group, so SourceIds [5, 7] with SourceType.Device
            // yields two Device targets, 5 and 7.
            var targets = template.SourceIds.Select(sourceId => new OperationTarget
                                                                    {
                                                                        Target = sourceId,
                                                                        TargetType = template.SourceType == SourceType.Device ? TargetType.Device : TargetType.Group
                                                                    }).ToList();

            // These arguments travel as the operation's JSON Parameters; the trigger is carried
            // both here and in TriggerDefinition below.
            var sendDeviceNotificationTaskArgs = new NotificationTemplateTaskData
            {
                Name = template.Name,
                DeviceProperties = template.DeviceProperties,
                Recipients = template.EmailRecipients,
                IsInbox = template.IsSentToInbox,
                Trigger = task.Trigger
            };

            // Each request is non-persistent with no retries, takes its enabled state from the
            // individual template task and is typed as a notification task.
            var scheduleTaskRequest = new ScheduleTaskRequest
                                          {
                                              TaskName = OperationType.DeviceNotificationTask.ToString(),
                                              Persistent = false,
                                              TaskType = TaskType.NotificationTask,
                                              Schedule = TaskTrigger.Trigger,
                                              IsEnabled = task.IsEnabled,
                                              Retries = 0,
                                              RetryInterval = 0,
                                              Operations = new List<Operation>()
                                                               {
                                                                   new Operation
                                                                       {
                                                                           Type = OperationType.DeviceNotificationTask,
                                                                           Parameters = JsonConvert.SerializeObject(sendDeviceNotificationTaskArgs)
                                                                       }
                                                               },
                                              Targets = targets,
                                              SendNotification = true,
                                              TriggerDefinition = task.Trigger
                                          };
            return scheduleTaskRequest;
        }
    }
}
