using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.ColumnFormater
{
    /// <summary>
    /// Writes an out-of-service reason as its localized text (key
    /// "RPT_CELL_OUTOFOPERATIONERROR_" + upper-cased reason name).
    /// </summary>
    internal class OutOfServiceReasonFormater : IColumnFormater
    {
        public static OutOfServiceReasonFormater Instance { get; } = new OutOfServiceReasonFormater();

        public string FormatValue(FormatColumnParameters parameters, object value)
        {
            if (value is not GeneralOutOfServiceReason reason)
            {
                return value?.ToString() ?? string.Empty;
            }

            var key = "RPT_CELL_OUTOFOPERATIONERROR_" + reason.ToString().ToUpperInvariant();
            return parameters?.Localizer != null ? parameters.Localizer.Localize(key) : key;
        }
    }
}
