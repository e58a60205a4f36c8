/*
 * Maps the two date columns of the counter report to date-time formatters, keyed by column name.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;

namespace ReportExport
{
    class CounterReportColumns : BaseTableFormater<CounterReport>
    {
        public CounterReportColumns()
        {
            ColumnFormaters.Add("DiscoveredOn", DateTimeFormater.Instance);
            // Added uses the local-time variant, unlike DiscoveredOn.
            ColumnFormaters.Add("Added", LocalDateTimeFormater.Instance);
        }
    }
}
