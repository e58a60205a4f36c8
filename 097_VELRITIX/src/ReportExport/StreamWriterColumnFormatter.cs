/*
 * Ties the shared column-formatting base to a StreamWriter target. The class declares no members
 * of its own.
 */
using System.IO;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace ReportExport
{
    /// <summary>
    /// Stream writer
    /// </summary>
    internal class StreamWriterColumnFormatter : ColumnFormatterBase<StreamWriter>
    {
        #region Constructors

        /// <summary>
        /// Passes the writer and parameters unchanged to the base constructor.
        /// </summary>
        public StreamWriterColumnFormatter(StreamWriter sw, FormatColumnParameters pp) : base(sw, pp)
        {
        }

        #endregion Constructors
    }
}
