/*
 * Carries out the import work behind the controller: it validates and stores an uploaded backup
 * archive, schedules an import task over all devices through the task manager, and turns the
 * task's stored result into a CSV stream. Storage, the task manager and device access are resolved
 * lazily on first use, but system data access is resolved when the service is created. The file
 * identifier returned by UploadFile is the argument that StartImport gives the task, and the task
 * identifier StartImport returns is what GenerateResult later looks up.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.ImportMinezo.Service.Abstract;
using VELRITIX.Service.ImportMinezo.Service.Report;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Service.ImportMinezo.Service
{
    public class ImportMinezoService : IImportMinezoService
    {
        private readonly Lazy<ILogger<ImportMinezoService>> _logger = IoC.Instance().GetLazy<ILogger<ImportMinezoService>>();
        public ILogger<ImportMinezoService> Logger
        {
            get
            {
                return _logger.Value;
            }
        }
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private IFileStorage fileStorage
        {
            get
            {
                return _fileStorage.Value;
            }
        }

        private readonly Lazy<ITaskManagerClient> _taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        private ITaskManagerClient taskManagerClient
        {
            get
            {
                return _taskManagerClient.Value;
            }
        }

        private readonly ISystemDataAccess systemDataAccess = IoC.Instance().Get<ISystemDataAccess>();

        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private IDeviceDataAccess deviceDataAccess
        {
            get
            {
                return _deviceDataAccess.Value;
            }
        }

        /// <summary>
        /// Every stored upload gets this friendly name, whatever name the client sent.
        /// </summary>
        private const string DEFAULT_FILE_NAME = "minezo-backup.zip";

        public async Task<int?> StartImport(string fileId, string createdByUserLogin)
        {
            // The file identifier becomes the task's argument so the import task can locate the
            // uploaded archive; the task targets all devices under the import operation type.
            ScheduleTaskRequest request = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(
            new[] { OBROVIK.Utility.DomainModel.Service.OperationType.ImportMinezoDevices },
            TargetType.ALL_DEVICES,
            fileId,
            TaskType.IMPORT_MINEZO,
            createdByUserLogin,
            false);

            // The task manager's identifier for the new task is returned unchanged.
            int response = await taskManagerClient.ScheduleTask(request);

            return response;
        }

        public async Task<string?> UploadFile(IFormFile? file)
        {
            SystemInformation systemInformation = systemDataAccess.GetSystemInformation();
            // A Firebird engine stops the upload with ArgumentException before the file is read. A
            // missing system information record does not stop it.
            if (systemInformation != null && systemInformation.IsFirebirdDatabaseEngine())
            {
                throw new ArgumentException("File upload is not available for Firebird database engine");
            }
            using (Stream stream = file.OpenReadStream())
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The whole upload is copied into memory so the archive can be inspected while
                    // the request stream stays unread.
                    stream.CopyTo(memoryStream);
                    if (!IsValidFile(memoryStream))
                    {
                        return null;
                    }
                    // The original stream is rewound and stored, so the in-memory copy is used
                    // only for validation.
                    stream.Position = 0;

                    FileDescriptor fileDescriptor = new FileDescriptor()
                    {
                        FileStream = stream,
                        FileType = FileType.CUSTOM,
                        FriendlyFileName = DEFAULT_FILE_NAME
                    };
                    StoreFileResult storeResult = await fileStorage.StoreFile(fileDescriptor);
                    return storeResult.UniqueFileIdentifier;
                }
            }
        }

        private bool IsValidFile(MemoryStream memoryStream)
        {
            using ZipArchive archive = new ZipArchive(memoryStream, ZipArchiveMode.Read);
            foreach (var entry in archive.Entries)
            {
                // Name is the entry's file name without its folder path, so "data.sql" and
                // "dump/data.sql" both make the archive valid.
                if (entry.Name != null && entry.Name == "data.sql")
                {
                    return true;
                }
            }
            return false;
        }

        public async Task<Stream?> GenerateResult(int taskId, string userLanguage)
        {
            // Only the result of the task's configuration sub-operation is read.
            ImportResult importResult = await taskManagerClient.GetResultForOperation<ImportResult>(taskId, SubOperationType.ImportMinezoConfiguration);
            if (importResult == null)
            {
                Logger.LogError("GenerateResult result is null or empty");
                return null;
            }
            return new ImportMinezoResultFileGenerator().Generate(importResult, userLanguage);
        }

        public bool DevicesExists()
        {
            return deviceDataAccess.DevicesExists();
        }
    }
}
