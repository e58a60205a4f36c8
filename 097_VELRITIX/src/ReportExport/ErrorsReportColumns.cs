using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace ReportExport
{
    /// <summary>
    /// Error report columns. Only DiscoveredOn has a custom formater.
    /// </summary>
    class ErrorsReportColumns : ReportTableBase<ErrorsReport>
    {
        public ErrorsReportColumns()
        {
            columnFormaters.Add("DiscoveredOn", DateTimeFormater.Instance);
        }
    }
}
