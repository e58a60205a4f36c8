namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums
{
	/// <summary>
	/// Identifies the template grid column
	/// </summary>
	public enum TemplateGridColumns
	{
		/// <summary>
		/// No column selected.
		/// </summary>
		None = 0,
		/// <summary>
		/// Indentifies the report name column.
		/// </summary>
		ReportName = 1,
		/// <summary>
		/// Indentifies the source count.
		/// </summary>
		SourceCount = 2,
		/// <summary>
		/// Indentifies the next reports.
		/// </summary>
		NextReports = 3,
		/// <summary>
		/// Identifies the frequency column.
		/// </summary>
		Frequency = 4,
		/// <summary>
		/// Identifies the results column.
		/// </summary>
		Results = 5,
		/// <summary>
		/// Identifies the create by column.
		/// </summary>
		CreateBy = 6,
		/// <summary>
		/// Identifies the isEnabled column.
		/// </summary>
		IsEnabled = 7,
		// Members the callers use.
		CreatedBy = 8,
		Default = 9,
		Empty = 10,
		Enabled = 11,
		LastReport = 12,
		LastReportDate = 13,
		LastStatus = 14,
		LatestStatus = 15,
		Name = 16,
		NextReportDate = 17,
		ReportFrequency = 18,
		ReportTemplateId = 19,
		Source = 20,
		SourceType = 21,
		Status = 22,
		Str_NoColumn = 23,
		Type = 24
	}
}
