using System;
using OBROVIK.Service.Maintenance.Scheduler.Abstract;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.Scheduler.Environment.Models;

namespace OBROVIK.Service.Maintenance.Scheduler
{
	/// <summary>
	/// Utility class for maintenance scheduler
	/// </summary>
	public class MaintenanceSchedulerHelper
	{
		/// <summary>
		/// Gets the job schedule for a given maintenance level
		/// </summary>
		/// <param name="maintenanceLevel">The maintenance level per which to schedule the job</param>
		public JobSchedule GetScheduleTypeFromMaintenanceLevel(MaintenanceLevel maintenanceLevel)
		{
			// Throws KeyNotFoundException for a level missing from the frequency map; for example,
			// Weekly maps to 7, giving a seven-day repetition interval.
			int frequencyInDays = MaintenanceSchedulerConstants.MaintenanceLevelFrequencyMap[maintenanceLevel];
			return new JobSchedule()
			{
				JobStartTime = DateTime.UtcNow.AddMinutes(1),
                Type = ScheduleType.Repetition,
				RepetitionInterval = new TimeSpan(frequencyInDays, 0, 0, 0)
			};
		}
	}
}
