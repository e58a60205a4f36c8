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
    /// Error report table: DiscoveredOn as stored.
    /// </summary>
    internal class ErrorsFormater : BaseTableFormater<ErrorsReport>
    {
        public ErrorsFormater()
        {
            ColumnFormaters.Add("DiscoveredOn", DateTimeFormater.Instance);
        }
    }
}
