/*
 * Listens for application events and, when a persisted task finishes, asks
 * ITaskNotificationsService to notify the user about that task; every other event type is ignored.
 */
namespace OBROVIK.Service.TaskNotifications.Controllers
{
    using Microsoft.Extensions.Logging;

    using VELRITIX.Service.Notifications;
    using VELRITIX.Service.TaskNotifications.Services.Abstract;
    using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
    using OBROVIK.Utility.DomainModel.Event;
    using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
    using OBROVIK.Utility.EventBase.Controllers;

    using Newtonsoft.Json;

    [ApplicationRoute(typeof(NotificationsServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(TaskNotificationsController))]
    public class TaskNotificationsController : EventDependendController<TaskNotificationsController>
    {
        private readonly ITaskNotificationsService _service;

        public TaskNotificationsController(
            ILogger<TaskNotificationsController> logger,
            ITaskNotificationsService service)
            : base(logger)
        {
            _service = service;
        }

        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            _logger.LogDebug($"HandleNotifyEventRequest: {applicationEvent.EventType} ...");
            // Returning early keeps every other event type away from the deserialization below.
            if (applicationEvent.EventType != ApplicationEventType.PersistTaskFinished)
            {
                return;
            }

            // EventArgs.Value carries the event model as JSON; a JSON null yields null, and then
            // nothing is sent.
            var eventArgs = JsonConvert.DeserializeObject<PersisTaskFinishedEventModel>(applicationEvent.EventArgs.Value);
            if (eventArgs != null)
            {
                // The override is synchronous, so Wait blocks until the notification finishes, and
                // a failure surfaces wrapped in an AggregateException.
                _service.NotifyUser(eventArgs.TaskId).Wait();
            }
        }
    }
}
