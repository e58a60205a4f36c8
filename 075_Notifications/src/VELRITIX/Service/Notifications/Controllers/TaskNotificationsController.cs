/*
 * Receives application events through the event-dependent base controller and reacts only to
 * PersistTaskFinished. For that event it reads the task id from the event's JSON arguments and has
 * ITaskNotificationsService notify the user, blocking until that finishes.
 */
using VELRITIX.Service.TaskNotifications.Services.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using Microsoft.AspNetCore.Mvc;
using System;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.DomainModel.Event;

namespace VELRITIX.Service.Notifications.Controllers
{
    [ApplicationRoute(typeof(NotificationsServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(TaskNotificationsController))]
    public class TaskNotificationsController : EventDependendController<TaskNotificationsController>
    {
        private readonly ITaskNotificationsService _service;
        public TaskNotificationsController(ILogger<TaskNotificationsController> logger, ITaskNotificationsService service)
            : base(logger)
        {
            _service = service;
        }

        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            _logger.LogDebug($"HandleNotifyEventRequest: {applicationEvent.EventType} ...");

            // Every other event type is logged above and then ignored.
            if (applicationEvent.EventType != ApplicationEventType.PersistTaskFinished)
                return;

            // EventArgs.Value is parsed as JSON; a literal "null" payload yields null, and the
            // guard below then skips the notification.
            var data = JsonConvert.DeserializeObject<PersisTaskFinishedEventModel>(
                applicationEvent.EventArgs.Value);
            if (data != null)
            {
                // Wait blocks the request thread until notification completes, and a failure
                // surfaces wrapped in an AggregateException.
                _service.NotifyUser(data.TaskId).Wait();
            }
        }
    }
}
