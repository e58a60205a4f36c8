using System.IO;
using System.Text;
using OBROVIK.Utility.Common.CSV;

namespace VELRITIX.Worker.Export.Helpers.ExportWorkers;

public sealed class CSVExportWorker : IExportWorker
{
    #region IExportWorker Members

    /// <summary>
    /// Returns the exported CSV content as a Text Stream
    /// </summary>
    /// <param name="model">Model containing object to be serialized, and serializer settings</param>
    public Stream GetContent(ExportModel model)
    {
        var memoryStream = new MemoryStream();
        // A null model or missing header yields an empty stream rather than throwing, so callers
        // always get a readable Stream.
        if (model?.Header == null)
        {
            return memoryStream;
        }

        // The writer is not disposed, since disposing it would close the memory stream handed back
        // to the caller.
        var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8);

        CsvWriter.WriteCsvRow(streamWriter, model.Header, false);
        foreach (var dataRow in model.Data)
        {
            CsvWriter.WriteCsvRow(streamWriter, dataRow, false);
        }

        streamWriter.Flush();
        // Rewinds so the caller reads from the first byte instead of the end.
        memoryStream.Position = 0;
        return memoryStream;
    }
    #endregion IExportWorker Members
}
