/*
 * Event args for CSV output, carrying the StreamWriter that a total-row handler writes its row to,
 * together with the column formatting parameters.
 */
using OBROVIK.Utility.Common.ImportExport.Models;
using System.IO;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs
{
    #region Class AddCsvRowEventArgs

    internal class AddCsvRowEventArgs : AddRowEventArgs<StreamWriter>
    {
        #region Constructor

        public AddCsvRowEventArgs(StreamWriter writer, FormatColumnParameters formatParameters)
            : base(writer, formatParameters)
        {
        }

        #endregion
    }

    #endregion
}
