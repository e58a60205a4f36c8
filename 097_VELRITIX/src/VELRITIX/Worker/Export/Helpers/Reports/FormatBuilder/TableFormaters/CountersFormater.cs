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
    /// Counter report table: DiscoveredOn as stored, Added in local time.
    /// </summary>
    internal class CountersFormater : BaseTableFormater<CounterReport>
    {
        public CountersFormater()
        {
            ColumnFormaters.Add("DiscoveredOn", DateTimeFormater.Instance);
            ColumnFormaters.Add("Added", LocalDateTimeFormater.Instance);
        }
    }
}
