using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.Device.Services.Abstract;

namespace VELRITIX.Service.Device.Controllers
{
    /// <summary>
    /// Device Service Event Controller - Handle Device Events
    /// </summary>
    [ApplicationRoute(typeof(DeviceServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DeviceEventController))]
    public class DeviceEventController : EventDependendController<DeviceEventController>
    {
        /// <summary>
        /// The instance is injected by the container, where it is registered as a singleton, so it
        /// is shared across all requests.
        /// </summary>
        private readonly IDeviceService deviceService;

        /// <summary>
        /// Create new instance of Device Controller - Handle Device Events
        /// </summary>
        /// <param name="logger">logger instance</param>
        public DeviceEventController(ILogger<DeviceEventController> logger, IDeviceService deviceService) : base(logger)
        {
            this.deviceService = deviceService;
        }

        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            // Only the ObrovikStarted event triggers device handling; every other event type is just
            // logged.
            if (applicationEvent.EventType == ApplicationEventType.ObrovikStarted)
            {
                deviceService.HandleObrovikStartedEvent();
            }
            else
            {
                // The logger is resolved through the IoC service locator on each event rather than
                // injected.
                IoC.Instance().Get<IDistinguishableLogging>().Log(applicationEvent);
            }
        }
    }
}
