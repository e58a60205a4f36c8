using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Utility.DomainModel.Maintenance;

namespace OBROVIK.Service.Maintenance.Scheduler
{
	/// <summary>
	/// Maintenance scheduler constants
	/// </summary>
	public class MaintenanceSchedulerConstants
	{
		/// <summary>
		/// Key for maintenance level in the job data map
		/// </summary>
		public static string MaintenanceLevelKey = "maintenanceLevel";

		/// <summary>
		/// Dictionary that maps maintenance level to database value
		/// </summary>
		public static Dictionary<MaintenanceLevel, SystemLevelQuartzJobType> MaintenanceLevelMap = new Dictionary<MaintenanceLevel, SystemLevelQuartzJobType>()
		{
			{ MaintenanceLevel.Monthly, SystemLevelQuartzJobType.MonthlyMaintenance },
			{ MaintenanceLevel.Biweekly, SystemLevelQuartzJobType.BiweeklyMaintenance },
			{ MaintenanceLevel.Weekly, SystemLevelQuartzJobType.WeeklyMaintenance },
			{ MaintenanceLevel.ThreeDayInterval, SystemLevelQuartzJobType.ThreeDayIntervalMaintenance},
			{ MaintenanceLevel.Daily, SystemLevelQuartzJobType.DailyMaintenance }
		};

		/// <summary>
		/// Dictionary that holds the mapping of maintenance levels to the frequency in days
		/// </summary>
		public static Dictionary<MaintenanceLevel, int> MaintenanceLevelFrequencyMap = new Dictionary<MaintenanceLevel, int>()
		{
			{ MaintenanceLevel.Monthly, 30},
			{ MaintenanceLevel.Biweekly, 14},
			{ MaintenanceLevel.Weekly, 7},
			{ MaintenanceLevel.ThreeDayInterval, 3},
			{ MaintenanceLevel.Daily, 1}
		};
	}
}
