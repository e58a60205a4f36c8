/*
 * Declares backup and restore operations: managing backup files by name, scheduling backup and
 * restore database tasks, storing folder and schedule settings, and reacting to finished tasks.
 * The scheduling methods are asynchronous and return an int.
 */
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.TaskManager;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.BackupRestore.Enums;

namespace OBROVIK.Service.BackupRestore.Services
{
    public interface IBackupRestoreDbService
    {
        IEnumerable<BackupModel> GetBackups(BackupGridColumn gridColumn, SortingOrder sortingOrder);
        bool UploadBackup(Stream stream, string fileName);
        /// <summary>
        /// Returns an open FileStream, and the caller must dispose it.
        /// </summary>
        FileStream DownloadBackup(string fileName);
        BackupModel GetBackup(string fileName);
        void RenameFile(string oldBackupFile, string newBackupFile);
        void DeleteFile(string backupFile);
        void DeleteFiles(IEnumerable<string> fileNames);
        /// <summary>
        /// The creating user's login is passed separately from the request.
        /// </summary>
        Task<int> ScheduleBackupDatabaseTask(ScheduleTaskBaseRequest request, string createdByUserLogin);
        Task<int> ScheduleRestoreDatabaseTask(ScheduleRestoreTaskRequest request, string createdByUserLogin);
        void SetBackupFolder(string storageFolder);
        BackupConfiguration GetBackupConfiguration();
        Task<int> NewOrEditExistedScheduledTask(int taskId, ScheduleTaskRequest request);
        /// <summary>
        /// Maps the base request to the ScheduleTaskRequest type that NewOrEditExistedScheduledTask
        /// takes.
        /// </summary>
        ScheduleTaskRequest ConvertModel(ScheduleTaskBaseRequest request);
        void SaveSettings(ScheduleTaskBaseRequest request);
        ScheduleTaskBaseRequest GetSettings();
        RestoreOperationResult GetRestoreOperationResult();
        /// <summary>
        /// Receives the TaskFinished event that the activator subscribes this service to.
        /// </summary>
        void HandleTaskFinish(ApplicationEvent applicationEvent);
        Task RestartHosts();
        Task<bool> IsSupported();
    }
}
