/*
 * Event args for PDF output, handing a total-row handler the PdfRpt InjectCustomRowsBuilder
 * through which extra rows are injected into the table, plus the column formatting parameters.
 */
using OBROVIK.Utility.Common.ImportExport.Models;
using PdfRpt.FluentInterface;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs
{
    #region Class AddPdfRowEventArgs

    using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

    internal class AddPdfRowEventArgs : AddRowEventArgs<InjectCustomRowsBuilder>
    {
        #region Constructor

        public AddPdfRowEventArgs(InjectCustomRowsBuilder writer, FormatColumnParameters formatParameters)
            : base(writer, formatParameters)
        {
        }

        #endregion
    }

    #endregion
}
