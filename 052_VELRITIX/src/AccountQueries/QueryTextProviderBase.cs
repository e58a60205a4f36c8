/*
 * Defines an abstract contract for supplying SQL fragments as pairs of raw text and format
 * strings, plus report and template query builders, and every derived provider must implement all
 * of them. The non-abstract helpers at the end combine these pieces. Most feed a text fragment
 * into a format string with string.Format, and two substitute an error condition into a select or
 * count text by plain string replacement. No state is held, so each helper reads its fragments
 * from the overrides again on every call.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates;
namespace AccountQueries
{
    /// <summary>
    /// Every member above the helpers is abstract, so a concrete provider must override all of
    /// them, even the ones that only some helpers read.
    /// </summary>
    internal abstract class QueryTextProviderBase : IQueryProviderType
    {
        internal abstract string PrimaryColumnText();
        internal abstract string PrimaryColumnFormat();
        internal abstract string SecondaryColumnText();
        internal abstract string SecondaryColumnFormat();
        internal abstract string TertiaryColumnText();
        internal abstract string TertiaryColumnFormat();
        internal abstract string QuaternaryColumnText();

        #region ReportsMQ
        /// <summary>
        /// These builder signatures match BuildTemplateListQuery and BuildTemplateCountQuery on
        /// ReportTemplateQueryBuilder, so an override can pass the request and language key through
        /// unchanged.
        /// </summary>
        internal abstract string BuildTemplateListQuery(GetReportTemplatesRequest request, string languageKey);
        internal abstract string BuildTemplateCountQuery(GetReportTemplatesRequest request, string languageKey);
        #endregion

        internal abstract string QuaternaryColumnFormat();
        internal abstract string ErrorText();
        internal abstract string ErrorFormat();
        internal abstract string FilterText();
        internal abstract string FilterFormat();
        internal abstract string GridText();
        internal abstract string GridFormat();
        internal abstract string HeaderText();
        internal abstract string HeaderFormat();
        internal abstract string ItemText();
        internal abstract string ItemFormat();
        internal abstract string ListText();
        internal abstract string ListFormat();
        internal abstract string CountText();

        #region ReportsMQ
        /// <summary>
        /// Matches the parameters of ReportQueryBuilder3.BuildPagedReportQuery, as the count
        /// builder below matches its BuildReportCountQuery. There a non-empty search string is used
        /// as given for the WHERE condition.
        /// </summary>
        internal abstract string BuildReportListQuery(GetReportRequest request, string search, string languageKey);
        #endregion

        internal abstract string CountFormat();

        #region ReportsMQ
        internal abstract string BuildReportCountQuery(GetReportRequest request, string search, string languageKey);
        #endregion

        internal abstract string LabelText();
        internal abstract string LabelFormat();
        internal abstract string MessageText();
        internal abstract string MessageFormat();
        internal abstract string NameText();
        internal abstract string NameFormat();
        internal abstract string OrderText();
        internal abstract string OrderFormat();
        internal abstract string ArgumentFormat();
        internal abstract string ArgumentText();
        internal abstract string ColumnName();
        internal abstract string ColumnFormat();
        internal abstract string SortDirectionText();
        internal abstract string SortColumnText();
        internal abstract string SelectColumnsText();
        internal abstract string CountQueryText();
        internal abstract string ErrorConditionText();
        internal abstract string DeviceCountFormat();
        internal abstract string AccountCountText();
        internal abstract string DeviceCountText();
        internal abstract string StatusFormat();
        internal abstract string StatusSortFormat();
        internal abstract string StatusColumnText();
        internal abstract string LatestFormat();
        internal abstract string LatestColumnText();
        internal abstract string LatestSortFormat();
        internal abstract string SchedulePeriodText();
        internal abstract string SchedulePeriodFormat();
        internal abstract string ZoneLabelText();
        internal abstract string ZoneFormat();
        internal abstract string SupplementalTextOne();
        internal abstract string SupplementalFormatOne();
        internal abstract string SupplementalTextTwo();
        internal abstract string SupplementalFormatTwo();
        internal abstract string SupplementalTextThree();
        internal abstract string SupplementalFormatThree();
        internal abstract string SupplementalTextFour();
        internal abstract string SupplementalFormatFour();
        internal abstract string SupplementalTextFive();
        internal abstract string SupplementalFormatFive();
        internal abstract string SupplementalTextSix();

        /// <summary>
        /// The format string fills its {0} slot; for example, a format of ({0}) with argument text
        /// abc yields (abc). string.Format throws FormatException if the format names a slot beyond
        /// the arguments given.
        /// </summary>
        internal string FormatPrimaryColumn() => string.Format(ArgumentFormat(), ArgumentText());
        internal string FormatSecondaryColumn() => string.Format(ArgumentFormat(), ColumnName());
        /// <summary>
        /// These two use a two-slot format: {0} gets the column text and {1} the sort text, so
        /// ColumnFormat must not reference more than two slots.
        /// </summary>
        internal string FormatPrimaryWithSort() => string.Format(ColumnFormat(), ArgumentText(), SortDirectionText());
        internal string FormatSecondaryWithSort() => string.Format(ColumnFormat(), ColumnName(), SortColumnText());
        internal string SelectColumnsDefinition() => SelectColumnsText();
        /// <summary>
        /// Replace, not string.Format, handles the marker, so the double braces are matched
        /// literally. A select text without the marker comes back unchanged, the same as from
        /// SelectColumnsDefinition.
        /// </summary>
        internal string SelectColumnsWithError() => SelectColumnsText().Replace("{{errorCondition}}", ErrorConditionText());
        internal string CountQueryDefinition() => CountQueryText();
        internal string CountQueryWithError() => CountQueryText().Replace("{{errorCondition}}", ErrorConditionText());
        /// <summary>
        /// Device and account counts share DeviceCountFormat and differ only in the text placed in
        /// its first slot.
        /// </summary>
        internal string FormatDeviceCount() => string.Format(DeviceCountFormat(), DeviceCountText());
        internal string FormatAccountCount() => string.Format(DeviceCountFormat(), AccountCountText());
        /// <summary>
        /// The column name goes into the second slot, after the status or latest column text.
        /// </summary>
        internal string FormatStatusWithSort() => string.Format(StatusSortFormat(), StatusColumnText(), ColumnName());
        internal string FormatLatestWithSort() => string.Format(LatestFormat(), LatestColumnText(), ColumnName());
    }
}
