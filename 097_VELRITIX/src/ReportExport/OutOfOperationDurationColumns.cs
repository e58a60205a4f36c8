/*
 * Sets up the out-of-operation duration-by-device table under its own header key. Its ErrorStatus
 * column reuses the shared reason formatter, and rows are ordered per device.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;

namespace ReportExport
{
    class OutOfOperationDurationColumns : BaseTableFormater<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus>
    {
        protected override string HeaderLocalizationKey => "RPT_HEADER_OUTOFOPERATIONDURATIONBYDEVICE";

        public OutOfOperationDurationColumns()
        {
            // Only ErrorStatus gets a formatter here; the same singleton also serves the details
            // table.
            this.ColumnFormaters.Add(nameof(VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus.ErrorStatus), GeneralOutOfServiceReasonFormater.Instance);
        }

        protected override IEnumerable<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus> SortEntries(IEnumerable<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus> models)
        {
            // There is no date key here: rows are grouped by model name, then by serial number.
            return models.OrderBy(m => m.ModelName).ThenBy(m => m.SerialNumber);
        }
    }
}
