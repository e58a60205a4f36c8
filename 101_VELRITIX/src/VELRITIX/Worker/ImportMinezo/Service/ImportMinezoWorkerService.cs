/*
 * Runs a backup import from start to end. It downloads the stored file by id, extracts the
 * data.sql entry from the zip, scans and parses its INSERT statements, maps them into a ParseInfo
 * and passes that to the data-access layer. Each of the download, unzip, missing-entry and
 * no-statement failures returns an error result with an empty ImportResult and a status telling
 * where the run stopped. The caller's scanFinished callback runs only after parsing has produced
 * statements. The imported device ids are then posted as an event to the rule manager service.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Worker.ImportMinezo.Service.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using Newtonsoft.Json;
using SqlImport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Worker.ImportMinezo.Service
{
    using Utility = OBROVIK.Utility;

    public class ImportMinezoWorkerService : IImportMinezoWorkerService
    {
        /// <summary>
        /// Every collaborator is resolved lazily from the IoC container, so none is created until
        /// first used.
        /// </summary>
        private readonly Lazy<ILogger<ImportMinezoWorkerService>> _log =
            IoC.Instance().GetLazy<ILogger<ImportMinezoWorkerService>>();

        public ILogger<ImportMinezoWorkerService> Logger => _log.Value;
        private readonly Lazy<IImportMinezoDataAccess> _dataAccess = IoC.Instance().GetLazy<IImportMinezoDataAccess>();
        public IImportMinezoDataAccess dataAccess => _dataAccess.Value;
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private IFileStorage FileStorage => _fileStorage.Value;
        private readonly Lazy<IZipService> _zipService = IoC.Instance().GetLazy<IZipService>();
        private IZipService ZipService => _zipService.Value;
        /// <summary>
        /// Extension filter passed to the zip extraction.
        /// </summary>
        private const string BackUpFileType = ".sql";
        /// <summary>
        /// The key looked up in the extracted entries. An archive without it gives FilePathError.
        /// </summary>
        public const string BackUpFileName = "data.sql";
        private readonly Lazy<ISystemSecurityService> _systemSecurityService = IoC.Instance().GetLazy<ISystemSecurityService>();
        private ISystemSecurityService SystemSecurityService => _systemSecurityService.Value;

        /// <summary>
        /// Entry point for the task runner. Any exception escaping the import becomes an
        /// ImportMinezoConfiguration error result with an empty ImportResult payload, so the caller
        /// always gets a result instead of an exception.
        /// </summary>
        public OperationExecutionResult Import(string fileId, Action scanFinished)
        {
            try
            {
                return ImportProcess(fileId, scanFinished);
            }
            catch (Exception e)
            {
                Logger.LogError("Import error {0}", e);
                return TaskResultHelper.GetErrorResult((SubOperationType)Utility.DomainModel.TaskManager.Enum.SubOperationType.ImportMinezoConfiguration,
                    (OperationStatusInfo)Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.CommunicationError, JsonConvert.SerializeObject(new ImportResult()));
            }
        }

        private OperationExecutionResult ImportProcess(string fileId, Action scanFinished)
        {
            List<InsertStatement> sqlList;
            // The using disposes the extracted stream when the method ends. When backup is null,
            // operationInfo carries the reason.
            using var backup = GetBackup(fileId, out var operationInfo);
            if (backup is null)
            {
                Logger.LogError("GetFile cannot download file");
                return TaskResultHelper.GetErrorResult((SubOperationType)Utility.DomainModel.TaskManager.Enum.SubOperationType.ImportMinezoConfiguration,
                    operationInfo, JsonConvert.SerializeObject(new ImportResult()));
            }

            // ScanFile returns an empty list on any scan exception, so a parse failure ends up
            // here as NoFileData and does not reach Import's catch.
            sqlList = ScanFile(backup);
            if (!sqlList.Any())
            {
                Logger.LogError("Files does not contains models");
                return TaskResultHelper.GetErrorResult((SubOperationType)Utility.DomainModel.TaskManager.Enum.SubOperationType.ImportMinezoConfiguration,
                    (OperationStatusInfo)Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.NoFileData, JsonConvert.SerializeObject(new ImportResult()));
            }

            // Invoked before mapping and the data import, so the callback marks only the end of
            // scanning.
            scanFinished.Invoke();

            var mapper = new ImportModelBuilder();
            var parseInfo = mapper.Build(sqlList);
            var parseResponse = dataAccess.Import(parseInfo);
            // The flag is set to false on the response before it is serialized, whatever
            // dataAccess.Import returned in it.
            parseResponse.SecurityImported = false;

            // Runs after dataAccess.Import has returned. An exception here is caught by Import and
            // turns the run into a CommunicationError result.
            NotifyPollingManager(parseResponse.ImportedDevicesIds);

            return TaskResultHelper.GetOkResult((SubOperationType)Utility.DomainModel.TaskManager.Enum.SubOperationType.ImportMinezoConfiguration, JsonConvert.SerializeObject(parseResponse));
        }

        /// <summary>
        /// Notify the OBROVIK Rule that devices have been added or deleted
        /// </summary>
        private void NotifyPollingManager(HashSet<string> deviceIds)
        {
            // Ids are logged only as LogProtector hashes. deviceIds must be non-null, as ToList
            // below requires.
            Logger.LogDebug("NotifyPollingManager: deviceIds = " + string.Join(",", deviceIds?.Select(LogProtector.Hash)));

            // The device list is serialized to JSON and nested as the string Value inside the
            // ApplicationEvent that is posted.
            var discoveredEvent = new DevicesDiscoveredEventModel
            {
                DeviceIds = deviceIds.ToList(),
                EventType = ApplicationEventType.NotifyPollingManager
            };

            var appEvent = new ApplicationEvent
            {
                EventType = ApplicationEventType.NotifyPollingManager,
                EventArgs = new ApplicationEventArgs
                {
                    Value = JsonConvert.SerializeObject(discoveredEvent)
                }
            };

            // Both the endpoint lookup and the post are waited on with .Result, which blocks this
            // thread. A failure surfaces as an AggregateException that Import catches.
            var url = RuleRoutes.TaskRouteHelper(IoC.Instance().Get<IRuleManagerClient>().GetServiceEndpoint().Result.ToString(), "events/report", null);
            var ruleNotifyresult = PostHelper.PostRequest(url, appEvent).Result;
            Logger.LogDebug($"HandleNotifyEventRequest(): {appEvent.EventType}:  ruleNotifyresult: {ruleNotifyresult}");
        }

        private MemoryStream GetBackup(string fileId, out OperationStatusInfo operationInfo)
        {
            // Blocking wait for the stored file. A null result maps to DownloadError.
            var file = FileStorage.RetrieveFile(fileId).Result;
            if (file is null)
            {
                Logger.LogError("GetFile cannot download file");
                operationInfo = (OperationStatusInfo)Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DownloadError;
                return null;
            }
            Dictionary<string, MemoryStream> files;
            try
            {
                // Only entries matching the .sql filter are returned. Any extraction exception is
                // reported as UnzipError and is not propagated.
                files = ZipService.Extract(file.FileStream, BackUpFileType);
            }
            catch (Exception e)
            {
                Logger.LogError("GetFile cannot unzip {0}", e);
                operationInfo = (OperationStatusInfo)Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.UnzipError;
                return null;
            }

            // Only the data.sql key is used, and any other extracted .sql entries are ignored.
            if (files.ContainsKey(BackUpFileName))
            {
                operationInfo = (OperationStatusInfo)Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Working;
                return files[BackUpFileName];
            }

            Logger.LogError("GetFile cannot find file in zip file");
            operationInfo = (OperationStatusInfo)Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FilePathError;
            return null;
        }

        private List<InsertStatement> ScanFile(MemoryStream ms)
        {
            try
            {
                List<InsertStatement> commandsList;
                // Disposing the reader also disposes the MemoryStream, which happens only after
                // parsing has finished.
                using (var reader = new StreamReader(ms))
                {
                    var scanner = new SqlScanner.SqlScanner(reader, Logger);
                    var sqlParser = new SqlParser(scanner);
                    commandsList = sqlParser.ParseStatements();
                }

                return commandsList;
            }
            catch (Exception e)
            {
                Logger.LogError("ScanFile error {0}", e);
                return new List<InsertStatement>();
            }
        }

        /// <summary>
        /// A false flag always disables HTTPS. A true flag keeps the current mode when it is
        /// already not Disabled and otherwise switches to Enabled. Errors are logged and reported
        /// as false.
        /// </summary>
        private async Task<bool> ApplySecuritySettings(SecuritySettings settings)
        {
            try
            {
                var configuration = SystemSecurityService.GetConfiguration();
                configuration.Https = !settings.IsHttps
                    ? HttpsMode.Disabled
                    : configuration.Https != HttpsMode.Disabled ? configuration.Https : HttpsMode.Enabled;
                await SystemSecurityService.SetConfiguration(configuration);
                Logger.LogDebug("ImportMinezoWorkerService: Settings for communication with OBROVIK server have been updated");
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("ImportMinezoWorkerService: error: {0}", e);
                return false;
            }
        }
    }
}
