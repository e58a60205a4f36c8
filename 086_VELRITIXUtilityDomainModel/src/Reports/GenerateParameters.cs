using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Parameters used to generate a report.
    /// </summary>
    public class GenerateParameters
    {
        /// <summary>
        /// Parameters used to generate a report.
        /// </summary>
        /// <param name="format">The format of the report to generate.</param>
        /// <param name="locale">The locale to use when generating the report.</param>
        /// <param name="databaseParameters">Parameters to be used when accessing the database.</param>
        /// <param name="reportName">Name of the report.</param>
        public GenerateParameters(
            ReportFileFormat format,
            string locale,
            GetEntriesFromDatabaseParameters databaseParameters,
            string reportName)
        {
            // Values are stored exactly as received; nothing here checks the format, a null or
            // empty locale, or a null database parameter object. Each property has a private
            // setter, so an instance stays fixed after construction and consumers rely on callers
            // to supply valid arguments.
            Format = format;
            Locale = locale;
            Database = databaseParameters;
            ReportName = reportName;
        }

        /// <summary>
        /// Gets the format of the report to generate.
        /// </summary>
        public ReportFileFormat Format { get; private set; }

        /// <summary>
        /// Gets the locale to use when generating the report.
        /// </summary>
        public string Locale { get; private set; }

        /// <summary>
        /// Gets the parameters to be used when accessing the database.
        /// </summary>
        public GetEntriesFromDatabaseParameters Database { get; private set; }
        /// <summary>
        /// Gets the report name.
        /// </summary>
        public string ReportName { get; private set; }
    }
}
