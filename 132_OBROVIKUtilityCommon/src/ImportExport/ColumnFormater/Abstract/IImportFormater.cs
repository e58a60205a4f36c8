using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract
{
    /// <summary>
    /// Turns an imported text back into the value of the column.
    /// </summary>
    public interface IImportFormater
    {
        /// <summary>
        /// Value of the imported text; null when the text gives no value.
        /// </summary>
        object ConvertBack(FormatColumnParameters parameters, string value);
    }
}
