using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports.Templates
{
	/// <summary>
	/// Data contract of a custom report template that can be saved
	/// </summary>
	[DataContract(Name = "customReportTemplate")]
	public class CustomReportTemplate
	{

		/// <summary>
		/// The ID of the custom report template
		/// </summary>
		[DataMember(Name = "id")]
		public int Id { get; set; }

		/// <summary>
		/// Name of the custom template
		/// </summary>
		[DataMember(Name = "name")]
		[Required]
		[StringLength(64)]
		public string Name { get; set; }

		/// <summary>
		/// Description of the custom template
		/// </summary>
		[DataMember(Name = "description")]
		[StringLength(256)]
		public string? Description { get; set; }

		/// <summary>
		/// Columns that the report should have in the generated report
		/// </summary>
		[DataMember(Name = "columns")]
		public List<ReportColumn> Columns { get; set; }



	}
}
