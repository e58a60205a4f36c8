/*
 * Accepts application events routed to the reports service and hands only task-finish events on to
 * the reports service; any other event type falls through with no action.
 */
using VELRITIX.Service.Reports.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.EventBase.Controllers;

namespace VELRITIX.Service.Reports.Controllers {
    [ApplicationRoute (typeof (ReportsServiceDescriptor))]
    [UnhandledExceptionFilter (typeof (ReportsEventController))]
    public class ReportsEventController : EventDependendController<ReportsEventController> {
        private readonly IReportsService service;

        public ReportsEventController (ILogger<ReportsEventController> logger, IReportsService service) : base (logger) {this.service = service;}

        /// <summary>
        /// The service call's returned task is waited on, so this returns after the task-finish
        /// handling completes.
        /// </summary>
        protected override void HandleNotifyEventRequest (OBROVIK.Utility.DomainModel.Event.ApplicationEvent applicationEvent) {
            // GetAwaiter().GetResult() rethrows the task's own exception instead of wrapping it in
            // an AggregateException, so a failure reaches the unhandled-exception filter with its
            // original type.
            if (applicationEvent.EventType == OBROVIK.Utility.DomainModel.Event.ApplicationEventType.TaskFinish)
                service.HandleTaskFinish (applicationEvent).GetAwaiter ().GetResult ();
        }
    }
}
