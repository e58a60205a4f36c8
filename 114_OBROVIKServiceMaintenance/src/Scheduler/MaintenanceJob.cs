/*
 * Runs as a Quartz job for one scheduled maintenance level. It reads the level from the job data
 * map, sends that level's maintenance event, and then records the run time against the level's
 * database job type. Dependencies are resolved from the IoC container on each execution, and any
 * failure is logged rather than rethrown.
 */
using System;
using System.Threading.Tasks;
using OBROVIK.DataAccess.Data.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Maintenance.Abstract;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;

namespace OBROVIK.Service.Maintenance.Scheduler
{
	/// <summary>
	/// Job to perform periodic maintenance
	/// </summary>
	public class MaintenanceJob : IClusteredJob
	{
		/// <summary>
		/// Gets the maintenance scheduler
		/// </summary>
		public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.Maintenance;

		/// <summary>
		/// Performs maintenance processing
		/// </summary>
		public async Task Execute(IJobExecutionContext context)
		{
			var logger = IoC.Instance().Get<ILogger<MaintenanceJob>>();
			var commonDataAccess = IoC.Instance().Get<ICommonDataAccess>();
			var maintenanceService = IoC.Instance().Get<IMaintenanceService>();

			try
			{
				// Get the maintenance level of the current job from job data map
				Enum.TryParse(context.JobDetail.JobDataMap.Get(MaintenanceSchedulerConstants.MaintenanceLevelKey).ToString(), out MaintenanceLevel jobMaintenanceLevel);
				// If TryParse fails, jobMaintenanceLevel holds the enum's default value and the
				// job carries on with it.
				logger.LogDebug("ExecuteMaintenanceJob(): Executing maintenance job of level " + jobMaintenanceLevel.ToString());
				maintenanceService.SendMaintenanceEvent(jobMaintenanceLevel);

				// This runs only after the event was sent, so a failed send leaves the stored
				// timestamp unchanged. A level missing from MaintenanceLevelMap throws
				// KeyNotFoundException, which the catch below handles.
				commonDataAccess.UpdateSystemLevelQuartzJobTimestamp(DateTime.UtcNow, MaintenanceSchedulerConstants.MaintenanceLevelMap[jobMaintenanceLevel]);
			}
			catch (Exception e)
			{
				// The exception is swallowed, so the job's Execute completes normally even after a
				// failure.
				logger.LogError("ExecuteMaintenanceJob(): Executing Maintenance Job failed with exception " + e.ToString());
			}
		}
	}
}
