/*
 * Ties the shared column-formatting base to a StringBuilder target, adding no members of its own.
 */
using System.Text;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace ReportExport;

/// <summary>
/// String builder
/// </summary>
internal class StringBuilderColumnFormatter : ColumnFormatterBase<StringBuilder>
{
    #region Constructors

    /// <summary>
    /// Forwards both arguments unchanged to the base constructor.
    /// </summary>
    public StringBuilderColumnFormatter(StringBuilder sb, FormatColumnParameters pp) : base(sb, pp)
    {
    }

    #endregion Constructors
}
