using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Maintenance.Scheduler.Abstract;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;

namespace OBROVIK.Service.Maintenance.Scheduler
{
	/// <summary>
	/// Maintenance scheduler class
	/// </summary>
	public class MaintenanceScheduler : IMaintenanceScheduler
	{
		private IClusteredScheduler clusteredScheduler;
		private ICommonDataAccess commonDataAccess;
		private ILogger<MaintenanceScheduler> logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="MaintenanceScheduler"/> class
		/// </summary>
		/// <param name="scheduler">The cluster scheduler</param>
		/// <param name="commonDataAccess">The common data access layer</param>
		public MaintenanceScheduler(IClusteredScheduler scheduler, ICommonDataAccess commonDataAccess, ILogger<MaintenanceScheduler> logger)
		{
			if (scheduler == null)
			{
				throw new ArgumentNullException(nameof(clusteredScheduler));
			}

			if (commonDataAccess == null)
			{
				throw new ArgumentNullException(nameof(commonDataAccess));
			}

			this.clusteredScheduler = scheduler;
			this.commonDataAccess = commonDataAccess;
			this.logger = logger;
		}

		/// <summary>
		/// Initializes maintenance jobs for different maintenance levels if they are not already present
		/// </summary>
		public void InitializeMaintenanceJobs()
		{
			try
			{
				var maintenanceLevels = Enum.GetValues(typeof(MaintenanceLevel)).Cast<MaintenanceLevel>();
				var scheduledJobIds = this.clusteredScheduler.GetJobIds<MaintenanceJob>();
				foreach (var level in maintenanceLevels)
				{
					// A level whose recorded job the scheduler holds is skipped, so restarts and
					// other cluster nodes don't add duplicate jobs; a level missing from
					// MaintenanceLevelMap throws KeyNotFoundException here.
					var jobType = MaintenanceSchedulerConstants.MaintenanceLevelMap[level];
					if (this.commonDataAccess.GetSystemLevelQuartzJobs(jobType)?.Any(job => scheduledJobIds.Contains(job?.QuartzJobID)) == true)
					{
						logger.LogDebug("InitializeMaintenanceJob(): Found a job for level " + level.ToString() + ", skipping this level in initialization");
						continue;
					}

					// Rows of jobs the scheduler no longer holds (a store that did not keep them)
					// are dropped, and the level is scheduled anew.
					this.commonDataAccess.RemoveSystemLevelQuartzJob(jobType);
					ScheduleMaintenanceJob(level);
					scheduledJobIds = this.clusteredScheduler.GetJobIds<MaintenanceJob>();
				}
			}
			catch (InvalidOperationException)
			{
				// Required to ensure component startup
				return;
			}
		}

		/// <summary>
		/// Schedules a <see cref="MaintenanceJob"/>
		/// </summary>
		public void ScheduleMaintenanceJob(MaintenanceLevel level)
		{
			logger.LogDebug("ScheduleMaintenanceJob(): Scheduling maintenance job of " + level.ToString() + " level");
			var schedulerHelper = new MaintenanceSchedulerHelper();
			var jobSchedule = schedulerHelper.GetScheduleTypeFromMaintenanceLevel(level);

			var jobArguments = new JobArguments()
			{
				Arguments = new Dictionary<string, object>()
				{
					{ MaintenanceSchedulerConstants.MaintenanceLevelKey, level }
				}
			};

			try
			{
				// The job row is written only after scheduling succeeds; if the database write
				// then fails, the job exists but is unrecorded, and the next initialization
				// schedules that level again.
				string jobId = this.clusteredScheduler.ScheduleJob<MaintenanceJob>(jobArguments, jobSchedule);
				var systemLevelQuartzJob = new SystemLevelQuartzJob()
				{
					QuartzJobID = jobId,
					QuartzJobType = MaintenanceSchedulerConstants.MaintenanceLevelMap[level],
					Timestamp = DateTime.UtcNow
				};
				commonDataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob);
				logger.LogDebug("ScheduleMaintenanceJob(): Successfully scheduled the job with id " + jobId + " ");
			}
			catch (Exception ex)
			{
				// Failures are logged, not rethrown, so one level failing does not stop the
				// remaining levels from being scheduled.
				logger.LogWarning("ScheduleMaintenanceJob(): Schedule maintenance job failed with exception " + ex.ToString());
			}
		}
	}
}
