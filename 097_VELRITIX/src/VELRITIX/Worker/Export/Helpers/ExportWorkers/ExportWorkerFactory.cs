/*
 * Picks an export worker for an ExportFormat value and builds a new worker on every call.
 */
using VELRITIX.Utility.DomainModel.DeviceList.Enums;

namespace VELRITIX.Worker.Export.Helpers.ExportWorkers;

public sealed class ExportWorkerFactory
{
    /// <summary>
    /// Factory method creating exporter, depending on the expected export format.
    /// </summary>
    public IExportWorker Create(ExportFormat exportFormat)
    {
        // Stays null for any format other than CSV or XML, so callers get null rather than an
        // exception.
        IExportWorker exportWorker = null;
        switch (exportFormat)
        {
            case ExportFormat.CSV:
                exportWorker = new CSVExportWorker();
                break;
            case ExportFormat.XML:
                exportWorker = new XMLExportWorker();
                break;
        }
        return exportWorker;
    }
}
