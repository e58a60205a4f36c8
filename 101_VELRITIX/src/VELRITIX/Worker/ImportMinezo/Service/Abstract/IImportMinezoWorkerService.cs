using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.ImportMinezo.Service.Abstract
{
    /// <summary>
    /// Service for importing the minezo database
    /// </summary>
    public interface IImportMinezoWorkerService
    {
        /// <summary>
        /// Import settings, users and groups from the minezo database
        /// </summary>
        /// <param name="fileId">Id of local file</param>
        /// <param name="scanFinished">Callback, when files have been fetched from the system</param>
        OperationExecutionResult Import(string fileId, Action scanFinished);
    }
}
