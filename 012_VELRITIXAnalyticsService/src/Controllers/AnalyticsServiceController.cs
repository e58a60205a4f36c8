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
using OBROVIK.Analytics.DataCollector.Abstract;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataProcessor.Processors.Abstract;
using OBROVIK.Analytics.DataSender.Senders;
using OBROVIK.Analytics.DataSender.Senders.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Analytics.Model;
using StoredDataModelType = VELRITIX.DataAccess.Data.Analytics.Model.Enum.DataModelType;

namespace VELRITIX.Analytics.Service.Controllers
{
	[ApplicationRouteAttribute(typeof(AnalyticsServiceDescriptor))]
	[UnhandledExceptionFilterAttribute(typeof(AnalyticsServiceController))]
	public class AnalyticsServiceController : EventDependendController<AnalyticsServiceController>
	{
		private IAnalyticsMaintenance _analyticsMaintenance;
		private IDataProcessCollector _collector;
		private IDataProcessorFactory _processorFactory;
		private IDataSenderFactory _senderFactory;
		private IAnalyticsDataAccess _dataAccess;

		public AnalyticsServiceController(ILogger<AnalyticsServiceController> logger, IAnalyticsMaintenance analyticsMaintenance,
			IDataProcessCollector collector, IDataProcessorFactory processorFactory, IDataSenderFactory senderFactory, IAnalyticsDataAccess dataAccess) : base(logger)
		{
			if(logger == null)
			{
				throw new ArgumentNullException(nameof(logger));
			}

			_analyticsMaintenance = analyticsMaintenance;
			_collector = collector;
			_processorFactory = processorFactory;
			_senderFactory = senderFactory;
			_dataAccess = dataAccess;
		}

		
		/// <summary>
		/// Non-maintenance events return early, before the event arguments are deserialized as a
		/// maintenance model.
		/// </summary>
		protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
		{
			_logger.LogDebug("AnalyticsServiceController.HandleNotifyEventRequest()");

			if (applicationEvent.EventType != ApplicationEventType.MaintenanceStart)
            {
                return;
            }

			// Only restart-level (daily) maintenance events refresh out-of-operation data and collect
			// the analytics data; other levels, and an event without a level, are ignored.
			var maintenanceEvent = string.IsNullOrEmpty(applicationEvent.EventArgs?.Value) ? null : JsonConvert.DeserializeObject<MaintenanceEventModel>(applicationEvent.EventArgs.Value);
			if(maintenanceEvent?.Level != MaintenanceLevel.Restart)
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

			try
			{
				CollectAndSend();
			}
			catch(Exception ex)
			{
				_logger.LogError("Failed to collect or send the analytics data. {0}", ex.ToString());
			}
		}

		/// <summary>
		/// Collects the day's data of every category, stores each processed data model, then sends
		/// the stored models that the sender has not sent yet and marks those it accepted as sent.
		/// </summary>
		private void CollectAndSend()
		{
			// DeviceModelInformation is a part of the device maintenance model, not a category of its own.
			var types = Enum.GetValues<DataModelType>().Distinct().Where(t => t != DataModelType.DeviceModelInformation).ToArray();
			var collected = _collector.GetDataCollectionModels(types, DateTime.UtcNow.AddDays(-1));
			foreach (var model in _processorFactory.GetProcessor(types).Process(collected))
			{
				_dataAccess.InsertDataStorageModel(new CreateAnalyticStorageModel { DataModelType = (StoredDataModelType)model.Key, DataModelJson = model.Value });
			}

			var sender = _senderFactory.CreateDataSender(SenderAffinityMask.GoogleAnalytics);
			foreach (var stored in _dataAccess.GetAllUnsentModels((long)sender.AffinityMask))
			{
				// A model that fails stays unsent and keeps none of the others from being sent.
				try
				{
					if (sender.SendAsync((DataModelType)stored.DataModelType, stored.DataModelJson).GetAwaiter().GetResult())
					{
						_dataAccess.MarkStorageModelAsSent((long)sender.AffinityMask, stored.StorageModelId);
					}
				}
				catch(Exception ex)
				{
					_logger.LogError("Failed to send the analytics data model {0} ({1}). {2}", stored.StorageModelId, stored.DataModelType, ex.Message);
				}
			}
		}
	}
}
