using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace ReportExport
{
    /// <summary>
    /// Counter report columns. DiscoveredOn gets the plain date-time formater, while Added gets the
    /// local-time one.
    /// </summary>
    class CounterReportColumns : ReportTableBase<CounterReport>
    {
        public CounterReportColumns()
        {
            columnFormaters.Add("DiscoveredOn", DateTimeFormater.Instance);
            columnFormaters.Add("Added", LocalDateTimeFormater.Instance);
        }
    }
}
