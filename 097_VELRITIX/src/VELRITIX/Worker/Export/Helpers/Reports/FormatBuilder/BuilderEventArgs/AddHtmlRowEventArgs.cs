/*
 * Event args for HTML output: a total-row handler appends its row to the shared StringBuilder,
 * using the column formatting parameters passed along.
 */
using OBROVIK.Utility.Common.ImportExport.Models;
using System.Text;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs
{
    #region Class: AddHtmlRowEventArgs

    internal class AddHtmlRowEventArgs : AddRowEventArgs<StringBuilder>
    {
        #region Constructor

        public AddHtmlRowEventArgs(StringBuilder writer, FormatColumnParameters formatParameters)
            : base(writer, formatParameters)
        {
        }

        #endregion
    }

    #endregion
}
