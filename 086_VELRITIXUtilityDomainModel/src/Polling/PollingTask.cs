using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using Newtonsoft.Json;
using System;

namespace VELRITIX.Utility.DomainModel.Polling
{
	/// <summary>
	/// Class describing in-progress tasks
	/// </summary>
	public class PollingTask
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
		/// Task Start time
		/// </summary>
		public DateTime StartTime { get; set; }

		/// <summary>
		/// Task finish time
		/// </summary>
		public DateTime FinishTime { get; set; }

		/// <summary>
		/// Task detail in JSON
		/// </summary>
		public string JsonDefinition { get; set; }

		/// <summary>
		/// Task Category
		/// </summary>
		public PollingCategory Category { get; set; }

		/// <summary>
		/// Task Priority
		/// </summary>
		public PollingPriority Priority { get; set; }

		/// <summary>
		/// Convert to Task
		/// </summary>
		/// <returns></returns>
		public ScheduleTaskRequest GetTaskDetails()
		{
			// Parses the stored JSON on every call, so each call returns a new object and edits to
			// it are not written back. Null or malformed JsonDefinition surfaces as a Json.NET
			// result or exception here rather than when the task is loaded.
			return JsonConvert.DeserializeObject<ScheduleTaskRequest>(JsonDefinition);
		}
	}
}
