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
    /// Out-of-operation duration per device and reason, sorted by model name and serial number.
    /// </summary>
    internal class OutOfOperationDurationByDeviceFormater : BaseTableFormater<OutOfOperationDurationByDeviceErrorStatus>
    {
        protected override string HeaderLocalizationKey => "RPT_HEADER_OUTOFOPERATIONDURATIONBYDEVICE";

        public OutOfOperationDurationByDeviceFormater()
        {
            ColumnFormaters.Add(nameof(OutOfOperationDurationByDeviceErrorStatus.ErrorStatus), OutOfServiceReasonFormater.Instance);
        }

        protected override IEnumerable<OutOfOperationDurationByDeviceErrorStatus> SortEntries(IEnumerable<OutOfOperationDurationByDeviceErrorStatus> entries)
        {
            return entries.OrderBy(m => m.ModelName).ThenBy(m => m.SerialNumber);
        }
    }
}
