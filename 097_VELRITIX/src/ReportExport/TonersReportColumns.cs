/*
 * Assigns date formatting to toner report columns: the empty and low dates use the plain date-time
 * formatter, and the toner-added time uses the local-time one.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Resources;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;

namespace ReportExport
{
    class TonersReportColumns : BaseTableFormater<VELRITIX.Utility.DomainModel.Reports.TonersReport>
    {
        public TonersReportColumns()
        {
            ColumnFormaters.Add("DateOfEmpty", DateTimeFormater.Instance);
            ColumnFormaters.Add("DateOfLow", DateTimeFormater.Instance);
            ColumnFormaters.Add("TonerAddedTime", LocalDateTimeFormater.Instance);
        }
    }
}
