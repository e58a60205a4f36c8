/*
 * Sets up the out-of-operation details table under a fixed header key. Dates go through a simple
 * local date-time formatter, error statuses become reason localization keys, and the class
 * supplies a row ordering.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;

namespace ReportExport
{
    class OutOfOperationDetailsColumns : BaseTableFormater<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDetails>
    {
        protected override string HeaderLocalizationKey => "RPT_HEADER_OUTOFOPERATIONDETAILS";

        public OutOfOperationDetailsColumns()
        {
            this.ColumnFormaters.Add(nameof(VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDetails.Date), OBROVIK.Utility.Common.ImportExport.ColumnFormater.SimpleLocalDateTimeFormater.Instance);
            this.ColumnFormaters.Add(nameof(VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDetails.ErrorStatus), GeneralOutOfServiceReasonFormater.Instance);
        }

        protected override IEnumerable<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDetails> SortEntries(IEnumerable<VELRITIX.Utility.DomainModel.Reports.OutOfOperation.OutOfOperationDetails> models)
        {
            // Rows with the same Date fall back to ModelName, then SerialNumber; OrderBy is
            // stable, so full ties keep their input order.
            return models.OrderBy(m => m.Date).ThenBy(m => m.ModelName).ThenBy(m => m.SerialNumber);
        }
    }
}
