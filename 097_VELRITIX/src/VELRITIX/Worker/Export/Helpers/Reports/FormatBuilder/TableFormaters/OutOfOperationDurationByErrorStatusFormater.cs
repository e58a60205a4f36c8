/*
 * Table formatter for out-of-operation durations by error status. It keeps the base table
 * formatting and changes only how the ErrorStatus column is written.
 */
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
    /// Out-of-operation duration per reason.
    /// </summary>
    internal class OutOfOperationDurationByErrorStatusFormater : BaseTableFormater<OutOfOperationDurationByErrorStatus>
    {
        public OutOfOperationDurationByErrorStatusFormater()
        {
            // The key comes from nameof, so renaming the ErrorStatus property carries the key
            // along. The shared Instance formatter is reused rather than created for each table.
            ColumnFormaters.Add(nameof(OutOfOperationDurationByErrorStatus.ErrorStatus), global::ReportExport.GeneralOutOfServiceReasonFormater.Instance);
        }
    }
}
