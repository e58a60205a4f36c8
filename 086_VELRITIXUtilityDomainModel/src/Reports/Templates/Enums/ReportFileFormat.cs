using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums
{
	/// <summary>
	/// The Report File Format type
	/// </summary>
	public enum ReportFileFormat
	{
		/// <summary>
		/// The csv
		/// </summary>
		[LocalizationKey("LBL_REPORTS_FILE_FORMAT_CSV")]
		CSV = 4,
		/// <summary>
		/// The html
		/// </summary>
		[LocalizationKey("LBL_REPORTS_FILE_FORMAT_HTML")]
		HTML = 1,
		/// <summary>
		/// The pdf
		/// </summary>
		[LocalizationKey("LBL_REPORTS_FILE_FORMAT_PDF")]
		PDF = 2,

		/// <summary>
		/// The Xml
		/// </summary>
		[LocalizationKey("LBL_REPORTS_FILE_FORMAT_XML")]
		XML = 3,
		// Members the callers use.
		XLSX = 5,
		Csv = CSV,
		Html = HTML,
		Pdf = PDF,
		Xml = XML
	}
}
