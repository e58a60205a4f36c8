using System.Collections.Concurrent;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.EventBase.Events;
using OBROVIK.Utility.EventBase.Queue;

namespace OBROVIK.Utility.EventBase.Controllers
{
    /// <summary>
    /// Base of the controllers of services that react to application events. The rule manager
    /// posts an event to <see cref="EventDependentRoutes.NotifyEventHappened"/>; it is queued and
    /// passed to <see cref="HandleNotifyEventRequest"/> in the background, one event after another
    /// per controller type.
    /// </summary>
    /// <typeparam name="T">The concrete controller (for its logger category and its event queue).</typeparam>
    public abstract class EventDependendController<T> : Controller where T : EventDependendController<T>
    {
        private static readonly ConcurrentDictionary<Type, ApplicationEventQueue> Queues =
            new ConcurrentDictionary<Type, ApplicationEventQueue>();

        /// <summary>The controller logger.</summary>
        protected readonly ILogger<T> logger;

        /// <summary>The controller logger, under the name the service controllers read it.</summary>
        protected ILogger<T> _logger => logger;

        /// <summary>
        /// Initializes the controller.
        /// </summary>
        protected EventDependendController(ILogger<T> logger)
        {
            this.logger = logger;
        }

        /// <summary>Raised when an event arrived, before it is queued.</summary>
        public static event EventHandler<ApplicationEventReceivedEventArgs> EventReceived;

        /// <summary>
        /// Accepts an application event; it is handled in the background.
        /// </summary>
        [HttpPost]
        [Route(EventDependentRoutes.NotifyEventHappened)]
        public IActionResult NotifyEventHappened([FromBody] ApplicationEvent applicationEvent)
        {
            if (applicationEvent == null)
                return BadRequest();

            EventReceived?.Invoke(this, new ApplicationEventReceivedEventArgs(applicationEvent));
            // One queue per controller type outlives the controller instances; each event is
            // handled by the instance that received it.
            var queue = Queues.GetOrAdd(GetType(), _ => new ApplicationEventQueue(
                (e, ex) => logger?.LogError(ex, "HandleNotifyEventRequest() failed for event {0}.", e?.EventType)));
            queue.Enqueue(applicationEvent, HandleNotifyEventRequest);
            return Ok();
        }

        /// <summary>
        /// Handles one application event. Controllers that subscribe to events override this; the
        /// base only logs the event.
        /// </summary>
        protected virtual void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            logger?.LogDebug("HandleNotifyEventRequest(): {0} does not handle event {1}.", typeof(T).Name, applicationEvent?.EventType);
        }
    }
}
