using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports
{
	/// <summary>
	/// Data contract of additional information about a fully set up report
	/// </summary>
	[DataContract(Name = "reportDetailInformation")]
	public sealed class ReportDetailInformation
	{
		/// <summary>
		/// Type of report range to generate data from
		/// </summary>
		[Required]
		[DataMember(Name = "rangeType")]
		public ReportRangeType RangeType { get; set; }

		/// <summary>
		/// Parameters determining the report range, if any
		/// </summary>
		[DataMember(Name = "rangeParameters")]
		public ReportRangeParameters? RangeParameters { get; set; }

		/// <summary>
		/// Report generation frequency
		/// </summary>
		[Required]
		[DataMember(Name = "frequency")]
		public ReportFrequency ReportFrequency { get; set; }

		/// <summary>
		/// Settings defining how often to generate new instances of the report, if any
		/// </summary>
		[DataMember(Name = "scheduleSettings")]
		public ReportScheduleSettings? ReportScheduleSettings { get; set; }

		/// <summary>
		/// Latest generation status
		/// </summary>
		[Required]
		[DataMember(Name = "latestStatus")]
		public GenerationStatus LatestStatus { get; set; }

		/// <summary>
		/// Report source IDs
		/// </summary>
		[DataMember(Name = "sourceIds")]
		public IEnumerable<string>? SourceIds { get; set; }

		/// <summary>
		/// Recipients email addresses
		/// </summary>
		[DataMember(Name = "recipients")]
		public IEnumerable<string>? Recipients { get; set; }

		/// <summary>
		/// Timestamp of when the latest report instance was generated
		/// </summary>
		[DataMember(Name = "lastRun")]
		public DateTime? LastRun { get; set; }

		/// <summary>
		/// Timestamp of when the report, not the latest instance, configuration was last updated.
		/// </summary>
		[DataMember(Name = "lastUpdate")]
		public DateTime? LastUpdate { get; set; }

		/// <summary>
		/// The time when the next report will be generated
		/// </summary>
		[DataMember(Name = "nextReportDate")]
		public DateTime? NextReportDate { get; set; }

		/// <summary>
		/// The person who created the report
		/// </summary>
		[DataMember(Name = "createdBy")]
		public string? CreatedBy { get; set; }

		/// <summary>
		/// The person who last updated the report
		/// </summary>
		[DataMember(Name = "updatedBy")]
		public string? UpdatedBy { get; set; }
	}
}
