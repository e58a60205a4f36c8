/*
 * Registers the analytics service's parts as singletons in the service collection: both analytics
 * data accesses, maintenance, reporting, common data access, and the collector, processor factory,
 * identity provider and sender factory that the controller's maintenance handler uses. On
 * activation it registers the service under its route name for maintenance-start events only.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common;
using OBROVIK.Utility.AuditLogCore.Factory;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Logic;
using OBROVIK.Utility.AuditLogCore.Logic.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Common.Utility;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using Microsoft.Extensions.DependencyInjection;
using VELRITIX.Analytics.Reporting.Abstract;
using VELRITIX.Analytics.Reporting;
using OBROVIK.DataAccess.Data.Analytics;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Analytics;
using OBROVIK.Analytics.DataCollector.Abstract;
using OBROVIK.Analytics.DataProcessor.Processors.Abstract;
using VELRITIX.Analytics.DataSender.Identity;
using OBROVIK.Analytics.DataSender.Identity.Abstract;
using OBROVIK.Analytics.DataSender.Senders.Abstract;
using VELRITIX.Analytics.DataCollector;
using VELRITIX.Analytics.DataProcessor.Processors;
using VELRITIX.Analytics.DataSender.Senders;


namespace VELRITIX.Analytics.Service.Activation
{
	public class AnalyticsActivator : ServiceActivator
	{
		/// <summary>
		/// Built from the process working directory at construction, so with a working directory of
		/// /app the identity file is /app/conf/OBROVIKAnalytics.json wherever the assembly lives.
		/// </summary>
		private readonly string ANALYTICSCONFPATH = System.IO.Directory.GetCurrentDirectory() + "/conf/OBROVIKAnalytics.json";

		public override Feature ServiceFeature
		{
			get
			{
				return Feature.Analytics;
			}
		}

		#region Lifecycle Implementation
		
		protected override void InitializeInternal(IServiceCollection services)
		{
			// Both namespaces declare an IAnalyticsDataAccess and both are imported, so each
			// registration must be fully qualified to compile; the controller resolves the
			// VELRITIX one.
			services.AddSingleton<VELRITIX.DataAccess.Data.Abstract.IAnalyticsDataAccess, VELRITIX.DataAccess.Data.Analytics.AnalyticsDataAccess>();
			services.AddSingleton<OBROVIK.DataAccess.Data.Abstract.IAnalyticsDataAccess, OBROVIK.DataAccess.Data.Analytics.AnalyticsDataAccess>();
			services.AddSingleton<IAnalyticsMaintenance, AnalyticsMaintenance>();
			services.AddSingleton<IAnalyticsReporting, AnalyticsReporting>();
			services.AddSingleton<ICommonDataAccess, CommonDataAccess>();
			// The pipeline the daily maintenance runs: collector, processors and sender.
			services.AddSingleton<IDataProcessCollector, DataProcessorCollector>();
			services.AddSingleton<IDataProcessorFactory, DataProcessorFactory>();
			// Unlike the other registrations, this instance is built here with the config path
			// rather than by the container.
			services.AddSingleton<IIdentityProvider>(new FileIdentityProvider(ANALYTICSCONFPATH));
			services.AddSingleton<IDataSenderFactory, DataSenderFactory>();
		}

		protected override void ActivateInternal(IDependencyInjection dependencyContainer)
		{
							
			// MaintenanceStart is the only event type the controller acts on; it returns early for
			// any other.
			var eventTypes = new ApplicationEventType[]
			{
				 ApplicationEventType.MaintenanceStart
			};
			// The route name must match the descriptor's UriName.
			RegisterService("analytics-service", ServiceName.AnalyticsService, eventTypes);
		}

		protected override void ShutdownInternal()
		{

		}
		
		#endregion
	}
}
