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
		CreatedBy = CreateBy,
		Default = None,
		Empty = 10,
		Enabled = 11,
		LastReport = NextReports,
		LastReportDate = 13,
		LastStatus = 14,
		LatestStatus = 15,
		Name = ReportName,
		NextReportDate = 17,
		ReportFrequency = 18,
		ReportTemplateId = 19,
		Source = SourceCount,
		SourceType = 21,
		Status = Results,
		Str_NoColumn = 23,
		Type = 24
	}
}
