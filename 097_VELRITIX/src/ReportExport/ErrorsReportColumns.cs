/*
 * Registers a date-time formatter for the DiscoveredOn column of error report tables; no other
 * column receives a formatter here.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;

namespace ReportExport
{
    class ErrorsReportColumns : BaseTableFormater<ErrorsReport>
    {
        public ErrorsReportColumns()
        {
            ColumnFormaters.Add("DiscoveredOn", DateTimeFormater.Instance);
        }
    }
}
