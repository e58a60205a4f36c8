/*
 * Holds the database column names of the generated reports table as constants. The grid-column map
 * in ReportColumnConverter uses them, and the report parameter builders use the same names as
 * literal strings.
 */
namespace VELRITIX.DataAccess.Data.Reports.Helpers
{
	internal sealed class ReportTableColumn
	{
        public const string ReportId = "report_id";
        public const string ReportName = "report_name";
        public const string ReportTemplateId = "report_template_id";
        public const string ReportTemplateName = "report_template_name";
        public const string PriorityFlag = "priority_flag";
        public const string FileSize = "file_size";
        public const string FileFormat = "file_format";
        /// <summary>
        /// The constant name GeneratedDate differs from its column, generated_time.
        /// </summary>
        public const string GeneratedDate = "generated_time";
        public const string CreatorUserId = "creator_user_id";
        public const string UniqueFileIdentifier = "unique_file_id";
        public const string Result = "result";
        /// <summary>
        /// This is the plain name column of the templates table, separate from
        /// report_template_name.
        /// </summary>
        public const string ReportTemplateTemplateName = "name";
        public const string ReportTemplateType = "template_type";
        public const string SourceCount = "source_count";
        public const string SourceType = "source_type";
        public const string JsonDetails = "json_details";
    }
}
