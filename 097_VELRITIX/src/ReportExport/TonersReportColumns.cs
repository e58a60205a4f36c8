using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Resources;

namespace ReportExport
{
    /// <summary>
    /// Toner report columns. The empty and low dates use the plain formater, while TonerAddedTime
    /// uses local time.
    /// </summary>
    class TonersReportColumns : ReportTableBase<VELRITIX.Utility.DomainModel.Reports.TonersReport>
    {
        public TonersReportColumns()
        {
            columnFormaters.Add("DateOfEmpty", DateTimeFormater.Instance);
            columnFormaters.Add("DateOfLow", DateTimeFormater.Instance);
            columnFormaters.Add("TonerAddedTime", LocalDateTimeFormater.Instance);
        }
    }
}
