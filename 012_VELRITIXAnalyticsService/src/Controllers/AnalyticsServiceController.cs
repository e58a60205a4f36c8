using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using VELRITIX.Analytics.Reporting.Abstract;
using OBROVIK.Utility.Common.Utility;
using OBROVIK.Utility.DomainModel.Algorithm;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;
using Newtonsoft.Json;
using OBROVIK.Utility.EventBase.Controllers;

namespace VELRITIX.Analytics.Service.Controllers
{
	[ApplicationRouteAttribute(typeof(AnalyticsServiceDescriptor))]
	[UnhandledExceptionFilterAttribute(typeof(AnalyticsServiceController))]
	public class AnalyticsServiceController : EventDependendController<AnalyticsServiceController>
	{
		private IAnalyticsMaintenance _analyticsMaintenance;

		public AnalyticsServiceController(ILogger<AnalyticsServiceController> logger, IAnalyticsMaintenance analyticsMaintenance) : base(logger)
		{
			if(logger == null)
			{
				throw new ArgumentNullException(nameof(logger));
			}

			_analyticsMaintenance = analyticsMaintenance;
		}

		
		/// <summary>
		/// Non-maintenance events return early, before the event arguments are deserialized as a
		/// maintenance model.
		/// </summary>
		protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
		{
			_logger.LogDebug("AnalyticsServiceController.HandleNotifyEventRequest()");

			if (applicationEvent.EventType != ApplicationEventType.MaintenanceEvent)
            {
                return;
            }

			// Only restart-level maintenance events refresh out-of-operation data; other levels
			// are ignored.
			if(JsonConvert.DeserializeObject<MaintenanceEventModel>(applicationEvent.EventArgs.Value).Level != MaintenanceLevel.Restart)
			{
				return;
			}

			// A failed refresh is logged and swallowed, so the event handler itself does not
			// throw.
			try
			{
				_analyticsMaintenance.MaintainOutOfOperationInfo();
			}
			catch(Exception ex)
			{
				_logger.LogError("Failed to maintain out of operation data. {0}", ex.ToString());
			}
		}
	}
}
