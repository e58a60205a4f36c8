/*
 * Base event args holding a format-specific writer and the column formatting parameters, both set
 * once in the constructor and read-only afterwards; the CSV, HTML, PDF and XML variants derive
 * from it.
 */
using OBROVIK.Utility.Common.ImportExport.Models;
using System;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs
{
    internal class AddRowEventArgs<T> : EventArgs
    {
        #region Constructor

        public AddRowEventArgs(T writer, FormatColumnParameters formatParameters)
        {
            Writer = writer;
            ColumnParameters = formatParameters;
        }

        #endregion

        #region Properties

        public T Writer { get; private set; }
        public FormatColumnParameters ColumnParameters { get; private set; }

        #endregion
    }
}
