using OBROVIK.Utility.DomainModel.TaskManager;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports.Templates
{
	/// <summary>
	/// Contract representation of report schedule, which defines how often the report should be generated
	/// </summary>
	[DataContract(Name = "scheduleSettings")]
	public class ReportScheduleSettings
	{
		/// <summary>
		/// When an one-off report is scheduled to be generated
		/// </summary>
		[DataMember(Name = "scheduledTime")]
		public DateTime? ScheduledTime { get; set; }

		/// <summary>
		/// Minute component of the time of day to generate report
		/// </summary>
		[DataMember(Name = "minute")]
		[Range(0, 59)]
		public int Minute { get; set; }

		/// <summary>
		/// Hour component of the time of day to generate report
		/// </summary>
		[DataMember(Name = "hour")]
		[Range(0, 23)]
		public int Hour { get; set; }

		/// <summary>
		/// Day of the week to generate a report on, if not set to daily
		/// </summary>
		[DataMember(Name = "dayOfWeek")]
		public DayOfWeek DayOfWeek { get; set; }

		/// <summary>
		/// Day of the month to generate a report on, if not set to daily or weekly
		/// </summary>
		[DataMember(Name = "dayOfMonth")]
		[Range(1, 31)]
		public int DayOfMonth { get; set; } = 1;


		/// <summary>
		/// Temp recurring report info.
		/// </summary>
		[DataMember(Name = "recurringTaskSettings")]
		public RecurringTaskSettings? RecurringTaskSettings { get; set; }
	}
}
