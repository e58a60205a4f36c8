using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using Microsoft.AspNetCore.Mvc;

namespace VELRITIX.Utility.DomainModel.Reports.Templates
{
	/// <summary>
	/// Paged report request
	/// </summary>
	public class GetReportTemplatesRequest
	{
		/// <summary>
		/// The number of the current grid page
		/// </summary>
		[FromQuery(Name = "pageNumber")]
		public int PageNumber { get; set; } = 1;

		/// <summary>
		/// The number of report templates to display per page in grid
		/// </summary>
		[FromQuery(Name = "templatesPerPage")]
		public int TemplatesPerPage { get; set; } = 10;

		/// <summary>
		/// Search grid column
		/// </summary>
		[FromQuery(Name = "searchColumn")]
		public TemplateGridColumns SearchColumn { get; set; }

		/// <summary>
		/// Search value to find in provided column
		/// </summary>
		[FromQuery(Name = "searchValue")]
		public string? SearchValue { get; set; }

		/// <summary>
		/// Sort grid column
		/// </summary>
		[FromQuery(Name = "sortColumn")]
		public TemplateGridColumns SortColumn { get; set; }

		/// <summary>
		/// Whether or not to sort the provided <see cref="SortColumn"/> in ascending order
		/// </summary>
		[FromQuery(Name = "sortAsc")]
		public bool SortAsc { get; set; }

		/// <summary>
		/// Checks which properties have invalid data
		/// </summary>
		/// <returns>True if the page number and page size are positive</returns>
		public virtual bool IsValid()
		{
			// Zero or negative values are rejected, so the first page is 1, not 0. The defaults of
			// 1 and 10 pass this check when the query omits both. Nothing caps the page size here,
			// so a caller can still ask for a very large page.
			return PageNumber > 0 && TemplatesPerPage > 0;
		}
	}
}
