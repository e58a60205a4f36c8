/*
 * Contract for workers that produce export content as a Stream from an ExportModel.
 */
using System.IO;


namespace VELRITIX.Worker.Export.Helpers.ExportWorkers
{
    public interface IExportWorker
    {
        Stream GetContent(ExportModel model);
    }
}
