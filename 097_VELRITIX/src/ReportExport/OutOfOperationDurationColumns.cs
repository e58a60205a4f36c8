using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using System.Collections.Generic;
using System.Linq;

namespace ReportExport
{
    class OutOfOperationDurationColumns : ReportTableBase<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus>
    {
        /// <summary>
        /// Localization key for this table's header.
        /// </summary>
        protected override string HeaderKey => "RPT_HEADER_OUTOFOPERATIONDURATIONBYDEVICE";

        public OutOfOperationDurationColumns()
        {
            this.columnFormaters.Add(nameof(VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus.ErrorStatus), GeneralOutOfServiceReasonFormater.Instance);
        }

        protected override IEnumerable<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus> OrderRows(IEnumerable<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDurationByDeviceErrorStatus> models)
        {
            // There is no date here, so rows are grouped by device model name and then by serial
            // number.
            return models.OrderBy(m => m.ModelName).ThenBy(m => m.SerialNumber);
        }
    }
}
