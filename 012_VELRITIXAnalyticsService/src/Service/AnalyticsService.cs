/*
 * Holds a system data access, an audit log manager and a logger. The constructor rejects a null
 * data access or audit log manager with ArgumentNullException, and takes the logger from the
 * global container rather than as an argument.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Analytics.Service.Service
{
	public class AnalyticsService
	{
		private ISystemDataAccess _dataAccess;
		private IAuditLogManager _auditLogManager;
		private ILogger<AnalyticsService> _logger;

		public AnalyticsService(ISystemDataAccess dataAccess, IAuditLogManager auditLogManager)
		{
			if(dataAccess == null)
			{
				throw new ArgumentNullException(nameof(dataAccess));
			}

			if(auditLogManager == null)
			{
				throw new ArgumentNullException(nameof(auditLogManager));
			}

			_dataAccess = dataAccess;
			_auditLogManager = auditLogManager;

			// Resolved from the global IoC instance, so that container must already provide
			// loggers when this constructor runs.
			_logger = IoC.Instance().Get<ILogger<AnalyticsService>>();
		}
	}
}
