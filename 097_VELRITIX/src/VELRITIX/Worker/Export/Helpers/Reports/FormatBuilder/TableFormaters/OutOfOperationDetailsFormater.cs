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
    /// Out-of-operation details table, sorted by date, model name and serial number.
    /// </summary>
    internal class OutOfOperationDetailsFormater : BaseTableFormater<OutOfOperationDetails>
    {
        protected override string HeaderLocalizationKey => "RPT_HEADER_OUTOFOPERATIONDETAILS";

        public OutOfOperationDetailsFormater()
        {
            ColumnFormaters.Add(nameof(OutOfOperationDetails.Date), SimpleLocalDateTimeFormater.Instance);
            ColumnFormaters.Add(nameof(OutOfOperationDetails.ErrorStatus), OutOfServiceReasonFormater.Instance);
        }

        protected override IEnumerable<OutOfOperationDetails> SortEntries(IEnumerable<OutOfOperationDetails> entries)
        {
            return entries.OrderBy(m => m.Date).ThenBy(m => m.ModelName).ThenBy(m => m.SerialNumber);
        }
    }
}
