using OBROVIK.DataAccess.DbController.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates;
namespace AccountQueries
{
    /// <summary>
    /// Common base for database-specific query providers: each provider supplies dialect fragments
    /// as abstract strings, and the composed members at the end combine them by format or token
    /// replacement.
    /// </summary>
    internal abstract class QueryTextProviderBase : IQueryProviderType
    {
        internal abstract string PrimaryColumnText { get; }
        internal abstract string PrimaryColumnFormat { get; }
        internal abstract string SecondaryColumnText { get; }
        internal abstract string SecondaryColumnFormat { get; }
        internal abstract string TertiaryColumnText { get; }
        internal abstract string TertiaryColumnFormat { get; }
        internal abstract string QuaternaryColumnText { get; }

        #region ReportsMQ
        /// <summary>
        /// Report-template list and count queries are provider-specific so each database can emit
        /// its own paging syntax.
        /// </summary>
        internal abstract string BuildTemplateListQuery(GetReportTemplatesRequest request, string languageKey);
        internal abstract string BuildTemplateCountQuery(GetReportTemplatesRequest request, string languageKey);
        #endregion

        internal abstract string QuaternaryColumnFormat { get; }
        internal abstract string ErrorText { get; }
        internal abstract string ErrorFormat { get; }
        internal abstract string FilterText { get; }
        internal abstract string FilterFormat { get; }
        internal abstract string GridText { get; }
        internal abstract string GridFormat { get; }
        internal abstract string HeaderText { get; }
        internal abstract string HeaderFormat { get; }
        internal abstract string ItemText { get; }
        internal abstract string ItemFormat { get; }
        internal abstract string ListText { get; }
        internal abstract string ListFormat { get; }
        internal abstract string CountText { get; }

        #region ReportsMQ
        /// <summary>
        /// A non-empty search argument replaces the request's search column and value as the WHERE
        /// body.
        /// </summary>
        internal abstract string BuildReportListQuery(GetReportRequest request, string search, string languageKey);
        #endregion

        internal abstract string CountFormat { get; }

        #region ReportsMQ
        internal abstract string BuildReportCountQuery(GetReportRequest request, string search, string languageKey);
        #endregion

        internal abstract string LabelText { get; }
        internal abstract string LabelFormat { get; }
        internal abstract string MessageText { get; }
        internal abstract string MessageFormat { get; }
        internal abstract string NameText { get; }
        internal abstract string NameFormat { get; }
        internal abstract string OrderText { get; }
        internal abstract string OrderFormat { get; }
        internal abstract string ArgumentFormat { get; }
        internal abstract string ArgumentText { get; }
        internal abstract string ColumnName { get; }
        internal abstract string ColumnFormat { get; }
        internal abstract string SortDirectionText { get; }
        internal abstract string SortColumnText { get; }
        internal abstract string SelectColumnsText { get; }
        internal abstract string CountQueryText { get; }
        internal abstract string ErrorConditionText { get; }
        internal abstract string DeviceCountFormat { get; }
        internal abstract string AccountCountText { get; }
        internal abstract string DeviceCountText { get; }
        internal abstract string StatusFormat { get; }
        internal abstract string StatusSortFormat { get; }
        internal abstract string StatusColumnText { get; }
        internal abstract string LatestFormat { get; }
        internal abstract string LatestColumnText { get; }
        internal abstract string LatestSortFormat { get; }
        internal abstract string SchedulePeriodText { get; }
        internal abstract string SchedulePeriodFormat { get; }
        internal abstract string ZoneLabelText { get; }
        internal abstract string ZoneFormat { get; }
        internal abstract string SupplementalTextOne { get; }
        internal abstract string SupplementalFormatOne { get; }
        internal abstract string SupplementalTextTwo { get; }
        internal abstract string SupplementalFormatTwo { get; }
        internal abstract string SupplementalTextThree { get; }
        internal abstract string SupplementalFormatThree { get; }
        internal abstract string SupplementalTextFour { get; }
        internal abstract string SupplementalFormatFour { get; }
        internal abstract string SupplementalTextFive { get; }
        internal abstract string SupplementalFormatFive { get; }
        internal abstract string SupplementalTextSix { get; }

        /// <summary>
        /// ArgumentFormat must have a {0} placeholder; a missing one silently drops the argument,
        /// and an extra one throws FormatException.
        /// </summary>
        internal string FormatPrimaryColumn => string.Format(ArgumentFormat, ArgumentText);
        internal string FormatSecondaryColumn => string.Format(ArgumentFormat, ColumnName);
        /// <summary>
        /// ColumnFormat takes two placeholders, column then direction.
        /// </summary>
        internal string FormatPrimaryWithSort => string.Format(ColumnFormat, ArgumentText, SortDirectionText);
        internal string FormatSecondaryWithSort => string.Format(ColumnFormat, ColumnName, SortColumnText);
        internal string SelectColumnsDefinition => SelectColumnsText;
        /// <summary>
        /// Replaces the literal text "{{errorCondition}}" in SelectColumnsText; Replace is not
        /// string.Format, so the doubled braces are matched as written.
        /// </summary>
        internal string SelectColumnsWithError => SelectColumnsText.Replace("{{errorCondition}}", ErrorConditionText);
        internal string CountQueryDefinition => CountQueryText;
        /// <summary>
        /// Same token as SelectColumnsWithError, so both definitions must use identical placeholder
        /// spelling.
        /// </summary>
        internal string CountQueryWithError => CountQueryText.Replace("{{errorCondition}}", ErrorConditionText);
        /// <summary>
        /// Device and account counts share DeviceCountFormat and differ only in the inserted text.
        /// </summary>
        internal string FormatDeviceCount => string.Format(DeviceCountFormat, DeviceCountText);
        internal string FormatAccountCount => string.Format(DeviceCountFormat, AccountCountText);
        /// <summary>
        /// Status and latest sorting both pass ColumnName as the second argument.
        /// </summary>
        internal string FormatStatusWithSort => string.Format(StatusSortFormat, StatusColumnText, ColumnName);
        internal string FormatLatestWithSort => string.Format(LatestFormat, LatestColumnText, ColumnName);
    }
}
