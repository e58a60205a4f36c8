using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Main.ProcessController;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.BackupRestore.Enums;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.BackupRestore;
using OBROVIK.Worker.BackupRestore.Assets;
using OBROVIK.Worker.BackupRestore.Services;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace OBROVIK.Service.BackupRestore.Services
{
    /// <summary>
    /// Manages the backup files in the configured backup folder, schedules backup and restore tasks
    /// (executed by the backup restore worker) and keeps the scheduled backup settings.
    /// </summary>
    public class BackupRestoreDbService : IBackupRestoreDbService
    {
        /// <summary>
        /// System configuration key holding the id of the scheduled backup task of the settings.
        /// </summary>
        public const string ScheduledBackupTaskIdKey = "BackupRestoreScheduledTaskId";

        private const string BackupTaskName = "BackupDatabase";
        private const string RestoreTaskName = "RestoreDatabase";
        private const string SystemTarget = "system";

        private readonly ITaskDataAccess _taskDataAccess;
        private readonly ITaskManagerClient _taskManagerClient;
        private readonly ISystemDataAccess _systemDataAccess;
        private readonly ISystemConfigurationDataAccess _systemConfigurationDataAccess;
        private readonly IBackupRestoreWorkerService _backupRestoreWorkerService;
        private readonly ILogger<BackupRestoreDbController> _logger;

        public BackupRestoreDbService(ITaskDataAccess taskDataAccess, ITaskManagerClient taskManagerClient, ISystemDataAccess systemDataAccess,
            ISystemConfigurationDataAccess systemConfigurationDataAccess, IBackupRestoreWorkerService backupRestoreWorkerService, ILogger<BackupRestoreDbController> logger)
        {
            _taskDataAccess = taskDataAccess;
            _taskManagerClient = taskManagerClient;
            _systemDataAccess = systemDataAccess;
            _systemConfigurationDataAccess = systemConfigurationDataAccess;
            _backupRestoreWorkerService = backupRestoreWorkerService;
            _logger = logger;
        }

        /// <summary>
        /// The backup packages (zip files) of the backup folder, sorted by the given column.
        /// </summary>
        public IEnumerable<BackupModel> GetBackups(BackupGridColumn gridColumn, SortingOrder sortingOrder)
        {
            var backups = new DirectoryInfo(GetBackupFolder())
                .GetFiles("*" + Helper.ZipExtension)
                .Select(ToModel);

            Func<BackupModel, object> key = gridColumn switch
            {
                BackupGridColumn.CreationDate => b => b.CreationDate,
                BackupGridColumn.Size => b => b.Size,
                _ => b => b.FileName,
            };

            return (sortingOrder == SortingOrder.Descending ? backups.OrderByDescending(key) : backups.OrderBy(key)).ToList();
        }

        /// <summary>
        /// Stores the uploaded package under its name; a package that is not valid for the
        /// database type of the server is removed again and refused.
        /// </summary>
        public bool UploadBackup(Stream stream, string fileName)
        {
            Helper.ValidateFileName(fileName);
            string filePath = Path.Combine(GetBackupFolder(), fileName);
            Helper.DoesFileNotExist(filePath);

            using (var fileStream = new FileStream(filePath, FileMode.CreateNew))
            {
                stream.CopyTo(fileStream);
            }

            try
            {
                Helper.ValidatePackageFile(filePath, Helper.GetDatabaseType(_systemDataAccess.GetSystemInformation()));
            }
            catch (ArgumentException ex)
            {
                _logger.LogError($"UploadBackup({fileName}) the package is invalid: {ex.Message}");
                File.Delete(filePath);
                throw;
            }
            catch (InvalidDataException ex)
            {
                // A file that is no zip archive at all is refused like an empty package.
                _logger.LogError($"UploadBackup({fileName}) the file is no package: {ex.Message}");
                File.Delete(filePath);
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_INVALID_PACKAGE_FILE", ex);
            }

            return true;
        }

        public FileStream DownloadBackup(string fileName)
        {
            return File.OpenRead(GetExistingFilePath(fileName));
        }

        public BackupModel GetBackup(string fileName)
        {
            return ToModel(new FileInfo(GetExistingFilePath(fileName)));
        }

        /// <summary>
        /// Renames a backup package; the new name must be a valid package name not used yet.
        /// </summary>
        public void RenameFile(string oldBackupFile, string newBackupFile)
        {
            string oldPath = GetExistingFilePath(oldBackupFile);
            Helper.ValidateFileName(newBackupFile);
            string newPath = Path.Combine(Path.GetDirectoryName(oldPath), newBackupFile);
            Helper.DoesFileNotExist(newPath);

            File.Move(oldPath, newPath);
        }

        public void DeleteFile(string backupFile)
        {
            File.Delete(GetExistingFilePath(backupFile));
        }

        /// <summary>
        /// Deletes the packages only when every name is valid and every file exists, so a failure
        /// deletes none of them.
        /// </summary>
        public void DeleteFiles(IEnumerable<string> fileNames)
        {
            if (fileNames == null || !fileNames.Any())
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_NOT_SPECIFIED");
            }

            var filePaths = fileNames.Select(GetExistingFilePath).ToList();
            foreach (var filePath in filePaths)
            {
                File.Delete(filePath);
            }
        }

        public async Task<int> ScheduleBackupDatabaseTask(ScheduleTaskBaseRequest request, string createdByUserLogin)
        {
            ScheduleTaskRequest taskRequest = ConvertModel(request);
            taskRequest.CreatedBy = createdByUserLogin;

            return await _taskManagerClient.ScheduleTask(taskRequest);
        }

        /// <summary>
        /// Schedules the restore of a package of the backup folder; the worker checks at run time
        /// that the package exists and fits the database.
        /// </summary>
        public async Task<int> ScheduleRestoreDatabaseTask(ScheduleRestoreTaskRequest request, string createdByUserLogin)
        {
            if (request == null)
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_NOT_SPECIFIED");
            }

            Helper.ValidateFileName(request.FileName);

            ScheduleTaskRequest taskRequest = CreateTaskRequest(request, RestoreTaskName, OperationType.InternalServiceDatabaseRestore,
                JsonHelpers.Serialize(new RestoreOperationParams { FileName = request.FileName }));
            taskRequest.CreatedBy = createdByUserLogin;

            return await _taskManagerClient.ScheduleTask(taskRequest);
        }

        /// <summary>
        /// Makes the folder (created when missing) the backup folder; packages of the previous
        /// folder stay where they are.
        /// </summary>
        public void SetBackupFolder(string storageFolder)
        {
            if (!SetBackupModel.IsValidPath(storageFolder))
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_INVALID_PATH");
            }

            string backupPath = Path.GetFullPath(storageFolder);
            Helper.CreateFolder(backupPath);

            _systemConfigurationDataAccess.SetValue("BackupConfigurationPath", new BackupConfiguration { BackupPath = backupPath });
        }

        public BackupConfiguration GetBackupConfiguration()
        {
            return _backupRestoreWorkerService.GetBackupConfiguration();
        }

        /// <summary>
        /// A task that is completed is submitted again with the request, one still waiting gets
        /// the new parameters; without such a task a new one is scheduled.
        /// </summary>
        public async Task<int> NewOrEditExistedScheduledTask(int taskId, ScheduleTaskRequest request)
        {
            TaskListResult task = taskId > 0 ? _taskDataAccess.GetTaskByTaskId(taskId) : null;
            if (task == null)
            {
                return await _taskManagerClient.ScheduleTask(request);
            }

            if (task.StatusId.HasValue && TaskManagerHelper.IsCompletedStatus((Status)task.StatusId.Value))
            {
                return await _taskManagerClient.ResubmitTask(taskId, request);
            }

            return await _taskManagerClient.EditTaskParameters(taskId, request);
        }

        /// <summary>
        /// The task request of a backup of the database on the system.
        /// </summary>
        public ScheduleTaskRequest ConvertModel(ScheduleTaskBaseRequest request)
        {
            return CreateTaskRequest(request, BackupTaskName, OperationType.InternalServiceDatabaseBackup, null);
        }

        /// <summary>
        /// Schedules (or changes) the backup task of the settings and keeps its id.
        /// </summary>
        public void SaveSettings(ScheduleTaskBaseRequest request)
        {
            int taskId = GetScheduledBackupTaskId();
            int newTaskId = NewOrEditExistedScheduledTask(taskId, ConvertModel(request)).GetAwaiter().GetResult();

            _systemConfigurationDataAccess.SetValue(ScheduledBackupTaskIdKey, newTaskId.ToString());
        }

        /// <summary>
        /// The settings of the scheduled backup task, read from its stored definition; null when no
        /// settings were saved.
        /// </summary>
        public ScheduleTaskBaseRequest GetSettings()
        {
            int taskId = GetScheduledBackupTaskId();
            string json = taskId > 0 ? _taskDataAccess.GetJsonDefinition(taskId) : null;
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            var definition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(json);
            return new ScheduleTaskBaseRequest
            {
                TaskName = definition.TaskName,
                Description = definition.Description,
                Schedule = definition.Schedule,
                ScheduleTime = definition.ScheduleTime,
                RecurringTaskSettings = definition.RecurringTaskSettings,
                TriggerDefinition = definition.TriggerDefinition,
                Retries = definition.Retries,
                RetryInterval = definition.RetryInterval,
                IsNotified = definition.SendNotification,
                CreatedBy = definition.CreatedBy,
            };
        }

        /// <summary>
        /// The result the launcher stored in the restore job file after the last restore.
        /// </summary>
        /// <exception cref="FileNotFoundException">No restore job file exists, or the launcher has not run its restore yet</exception>
        public RestoreOperationResult GetRestoreOperationResult()
        {
            string jobFile = GetRestoreJobFilePath();
            RestoreJobSettings jobSettings = File.Exists(jobFile) ? JsonHelpers.CreateFromJsonString<RestoreJobSettings>(File.ReadAllText(jobFile)) : null;
            if (jobSettings == null || !jobSettings.IsRestoreLaunched)
            {
                throw new FileNotFoundException("There is no restore operation", jobFile);
            }

            return new RestoreOperationResult
            {
                IsRestoreSuccessful = jobSettings.IsRestoreSuccessful,
                OperationStatusInfo = jobSettings.OperationStatusInfo,
                Description = jobSettings.Description,
            };
        }

        /// <summary>
        /// When a finished task restored the database, restarts the hosts so the launcher applies
        /// the restore job the worker left.
        /// </summary>
        public void HandleTaskFinish(ApplicationEvent applicationEvent)
        {
            var eventModel = JsonHelpers.CreateFromJsonString<PersisTaskFinishedEventModel>(applicationEvent?.EventArgs?.Value);
            if (eventModel?.OperationTypes == null || !eventModel.OperationTypes.Contains(OperationType.InternalServiceDatabaseRestore))
            {
                return;
            }

            string jobFile = GetRestoreJobFilePath();
            RestoreJobSettings jobSettings = File.Exists(jobFile) ? JsonHelpers.CreateFromJsonString<RestoreJobSettings>(File.ReadAllText(jobFile)) : null;
            if (jobSettings == null || jobSettings.IsRestoreLaunched)
            {
                _logger.LogInformation($"HandleTaskFinish(): restore task {eventModel.TaskId} left no restore job; no restart");
                return;
            }

            _logger.LogInformation($"HandleTaskFinish(): restore task {eventModel.TaskId} finished; restarting the hosts");
            _ = RestartHosts();
        }

        /// <summary>
        /// Asks the running host to restart (as the service registry's restart does) and stops it.
        /// </summary>
        public Task RestartHosts()
        {
            return Task.Run(() =>
            {
                var dependencyInjection = IoC.Instance();
                var restarter = dependencyInjection?.Get<IHostRestarter>();
                var lifetime = dependencyInjection?.Get<IHostApplicationLifetime>();
                if (restarter == null || lifetime == null)
                {
                    _logger.LogError("RestartHosts(): the host cannot be restarted from here");
                    return;
                }

                restarter.Restart();
                lifetime.StopApplication();
            });
        }

        /// <summary>
        /// The backup packs the database file only for the Firebird engine on this server; with
        /// another database a backup would hold the user files only.
        /// </summary>
        public Task<bool> IsSupported()
        {
            return Task.Run(() => _systemDataAccess.GetSystemInformation()?.IsFirebirdDatabaseEngine() == true);
        }

        private static BackupModel ToModel(FileInfo file)
        {
            return new BackupModel
            {
                FileName = file.Name,
                CreationDate = file.CreationTime,
                Size = file.Length,
            };
        }

        private static ScheduleTaskRequest CreateTaskRequest(ScheduleTaskBaseRequest request, string taskName, OperationType operationType, string parameters)
        {
            ScheduleTaskRequest taskRequest = (request ?? new ScheduleTaskBaseRequest()).Convert(string.IsNullOrEmpty(request?.TaskName) ? taskName : null);
            taskRequest.TaskType = TaskType.Task;
            taskRequest.Persistent = true;
            taskRequest.Operations.Add(new Operation { Type = operationType, Parameters = parameters });
            taskRequest.Targets.Add(new OperationTarget { Target = SystemTarget, TargetType = TargetType.System });

            return taskRequest;
        }

        /// <summary>
        /// The backup folder of the configuration, created when missing.
        /// </summary>
        private string GetBackupFolder()
        {
            return _backupRestoreWorkerService.GetBackupConfiguration().BackupPath;
        }

        /// <summary>
        /// The path of a package of the backup folder after checking its name and that it exists.
        /// </summary>
        private string GetExistingFilePath(string fileName)
        {
            Helper.ValidateFileName(fileName);
            string filePath = Path.Combine(GetBackupFolder(), fileName);
            Helper.DoesFileExist(filePath);

            return filePath;
        }

        private int GetScheduledBackupTaskId()
        {
            return int.TryParse(_systemConfigurationDataAccess.GetValue(ScheduledBackupTaskIdKey), out int taskId) ? taskId : 0;
        }

        /// <summary>
        /// The restore job file the worker writes and the launcher reads, next to the program.
        /// </summary>
        private static string GetRestoreJobFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), BackupRestoreWorkerService.RestoreJobSettings);
        }
    }
}
