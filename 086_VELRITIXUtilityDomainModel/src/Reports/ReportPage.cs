using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports
{
	/// <summary>
	/// Data contract of a paged collection of reports
	/// </summary>
	[DataContract(Name = "reportPage")]
    public sealed class ReportPage
	{
		/// <summary>
		/// Collection of reports
		/// </summary>
		[DataMember(Name = "reports")]
		public IEnumerable<Report>? Reports { get; set; }

		/// <summary>
		/// Total count of reports
		/// </summary>
		[DataMember(Name = "totalCount")]
		public int TotalCount { get; set; }
	}
}
