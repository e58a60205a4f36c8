/*
 * Receives application events behind authorization and only logs them. Every event is logged on
 * entry, and Start or Shutdown events get a second log line. No further action follows for any
 * type.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.EventBase.Controllers;

namespace VELRITIX.Service.HyPASManagement.Controllers
{
    /// <summary>
    /// Controller used to recieve event from Device Manager.
    /// </summary>
    [Authorize]
    public class HyPASManagementEventController : EventDependendController<HyPASManagementEventController>
    {
        #region Constructor(s)

        /// <summary>
        /// Hands the logger to the base controller, which provides the _logger used below.
        /// </summary>
        public HyPASManagementEventController(ILogger<HyPASManagementEventController> logger)
            : base(logger)
        {
        }

        #endregion

		#region Protected Method(s)
		protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
		{
			_logger.LogDebug($"HandleNotifyEventRequest: {applicationEvent?.EventType} ...");

			// The type pattern checks match only these two enum values. Other event types fall
			// through with nothing more done.
			if (applicationEvent.EventType is ApplicationEventType.Start || applicationEvent.EventType is ApplicationEventType.Shutdown)
			{
				_logger.LogDebug($"HandleNotifyEventRequest: process event");
			}
		}

		#endregion
	}
}
