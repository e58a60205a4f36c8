using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.OutOfOperation;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.ColumnFormater;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters
{
    /// <summary>
    /// Toner report table: empty and low dates as stored, the toner added time in local time.
    /// </summary>
    internal class TonersFormater : BaseTableFormater<TonersReport>
    {
        public TonersFormater()
        {
            ColumnFormaters.Add("DateOfEmpty", DateTimeFormater.Instance);
            ColumnFormaters.Add("DateOfLow", DateTimeFormater.Instance);
            ColumnFormaters.Add("TonerAddedTime", LocalDateTimeFormater.Instance);
        }
    }
}
