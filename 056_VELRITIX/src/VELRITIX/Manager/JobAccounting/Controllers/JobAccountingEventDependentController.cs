/*
 * Receives application events sent to the job accounting manager and forwards finished-task events
 * to the job accounting service. The event base controller calls HandleNotifyEventRequest, and the
 * override logs the full event as JSON at debug level, then dispatches on the event type. The
 * class attributes attach the controller to the job accounting service's route and to an
 * unhandled-exception filter.
 */
using VELRITIX.Manager.JobAccounting.Services;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
using VELRITIX.Utility.DomainModel.Service;
using VELRITIX.Utility.DomainModel.Service.Responses;
using VELRITIX.Utility.DomainModel.Service.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.EventBase.Queue;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Service.Responses;
using VELRITIX.Utility.DomainModel.Eceptions;
using VELRITIX.Utility.DomainModel.JobAccounting;
using Microsoft.AspNetCore.Authorization;

namespace VELRITIX.Manager.JobAccounting.Controllers
{
    [ApplicationRoute(typeof(JobAccountingServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(JobAccountingController))]
    public class JobAccountingEventDependentController : EventDependendController<JobAccountingEventDependentController>
    {
        private readonly IJobAccountingService _service;

        public JobAccountingEventDependentController(ILogger<JobAccountingEventDependentController> logger,
            IJobAccountingService service)
            : base(logger)
        {
            // This is the same singleton instance that the activator registers for
            // IJobAccountingService.
            _service = service;
        }

        #region Overrides of EventDependendController

        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            // Checking the level first skips serializing the whole event to JSON when debug output
            // is off.
            if (_logger.IsEnabled(LogLevel.Debug))
                _logger.LogDebug("JobAccountingDependentController.HandleNotifyEventRequest(" +
                                 JsonConvert.SerializeObject(applicationEvent) + ")");

            // Only ApplicationTaskFinished has a case, so every other event type is accepted and
            // has no effect.
            switch (applicationEvent.EventType)
            {
                case ApplicationEventType.ApplicationTaskFinished:
                    // The returned task is waited on, so this returns after the service has
                    // finished, and a failure inside it reaches this handler.
                    _service.HandleTempTaskFinished(applicationEvent).GetAwaiter().GetResult();
                    break;
            }
        }

        #endregion
    }
}
