using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;

namespace VELRITIX.Utility.DomainModel.Polling
{
	/// <summary>
	/// Class describing previous tasks
	/// </summary>
	public class PreviousPollingTask
	{
		/// <summary>
		/// Task Id
		/// </summary>
		public int TaskId { get; set; }

		/// <summary>
		/// Task Name
		/// </summary>
		public string TaskName { get; set; }

		/// <summary>
		/// Task Current Status
		/// </summary>
		public Status Status { get; set; }

		/// <summary>
		/// Task created time
		/// </summary>
		public DateTime? CreateTime { get; set; }
		
		/// <summary>
		/// Task scheduled time
		/// </summary>
		public DateTime? ScheduledTime { get; set; }
		
		/// <summary>
		/// Task start time
		/// </summary>
		public DateTime? StartTime { get; set; }

		/// <summary>
		/// Task finish time
		/// </summary>
		public DateTime? FinishTime { get; set; }
	}
}
