using System.Linq;

using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.BackupRestore.Services
{
    public interface IBackupRestoreWorkerService
    {
        /// <summary>
        /// Method will back up database to specified path. The path will be selected from configuration.
        /// </summary>
        /// <returns>Operation result</returns>
        OperationStatusInfo BackupDatabase();

        /// <summary>
        /// Method will restore database from file.
        /// Then the database will be overwritten.
        /// </summary>
        /// <param name="fileName">Name of backup file</param>
        /// <returns>Operation Result</returns>
        OperationStatusInfo Restore(string fileName);

        /// <summary>
        /// Returns current piath for backup storage. User can configure specific place to store.
        /// </summary>
        /// <returns>Configuration</returns>
        BackupConfiguration GetBackupConfiguration(bool throwIfError = true);
    }
}
