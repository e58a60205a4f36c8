/*
 * Ties the shared column-formatting base to an InjectCustomRowsBuilder target. The class adds no
 * members, so all its behaviour comes from ColumnFormatterBase.
 */
using OBROVIK.Utility.Common.ImportExport.Models;
using PdfRpt.FluentInterface;

namespace ReportExport
{
    /// <summary>
    /// Pdf
    /// </summary>
    internal class InjectCustomRowsColumnFormatter : ColumnFormatterBase<InjectCustomRowsBuilder>
    {
        #region Constructors

        /// <summary>
        /// Hands the builder and format parameters straight to the base constructor without
        /// checking them.
        /// </summary>
        public InjectCustomRowsColumnFormatter(InjectCustomRowsBuilder sb, FormatColumnParameters pp) : base(sb, pp)
        {
        }

        #endregion Constructors
    }
}
