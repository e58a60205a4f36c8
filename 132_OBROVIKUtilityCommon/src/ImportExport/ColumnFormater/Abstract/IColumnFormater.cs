using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract
{
    /// <summary>
    /// Turns the value of a column into the text that is exported.
    /// </summary>
    public interface IColumnFormater
    {
        /// <summary>
        /// Text of the value for export.
        /// </summary>
        string FormatValue(FormatColumnParameters parameters, object value);
    }
}
