using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports
{
	/// <summary>
	/// Contract defining information about which and how many entities a report will be generated from.
	/// </summary>
	[DataContract(Name = "reportSourceData")]
    public sealed class ReportSourceData
	{
		/// <summary>
		/// Source type specifying which device IDs should be used to generate report
		/// </summary>
		[Required]
		[DataMember(Name = "sourceType")]
		public ReportSourceType SourceType { get; set; }

		/// <summary>
		/// Amount of individual entities that the report will be generated from.
		/// </summary>
		[DataMember(Name = "sourceCount")]
		public long SourceCount { get; set; }
	}
}
