using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DocumentBox.Services
{
    using DocumentBox = VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox;

    /// <summary>
    /// Schedules the document box tasks the document box worker runs on a device (the operation
    /// types its handler factory maps: DocumentBoxLoad reads the box list and domains,
    /// DocumentBoxDeleteItems reads them anew and drops the stored documents, DocumentBoxMoveFile
    /// reads unlocked boxes, DocumentBoxMoveFileFull re-reads the stored ones, DocumentBoxReset reads
    /// one locked box, DocumentBoxSave applies submitted changes, DocumentBoxAddItems applies an
    /// automatic configuration, DocumentBoxDownload renders page previews), reads what the worker
    /// stored and the preview files the device controller saved, and converts the automatic
    /// configuration model to and from operation parameters.
    /// Members no code of the product does the work for throw NotSupportedException with the
    /// reason.
    /// </summary>
    public class DocumentBoxService : IDocumentBoxService
    {
        private readonly ILogger<DocumentBoxService> _logger;

        /// <summary>
        /// The worker decrypts box passwords of the task parameters with this algorithm, so a
        /// password the user gives goes into the parameters encrypted.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Dependencies are resolved from the container on first use, as the sibling services do.
        /// </summary>
        private readonly Lazy<ITaskManagerClient> _taskManagerClientLazy = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<IDocumentBoxDataAccess> _documentBoxDataAccessLazy = IoC.Instance().GetLazy<IDocumentBoxDataAccess>();
        private readonly Lazy<ITaskDataAccess> _taskDataAccessLazy = IoC.Instance().GetLazy<ITaskDataAccess>();
        private readonly Lazy<IFileStorage> _fileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();

        public DocumentBoxService(ILogger<DocumentBoxService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Schedules a DocumentBoxLoad task: the worker reads the device's box list and domains and
        /// stores them, which GetBoxes reads back.
        /// </summary>
        public async Task<int?> GetBoxesBaseInfo(string deviceId, string createdBy)
        {
            return await SubmitScheduledTask(deviceId, OperationType.DocumentBoxLoad, OperationType.DocumentBoxLoad.ToString(), null, false, createdBy);
        }

        /// <summary>
        /// Schedules a DocumentBoxDeleteItems task: the worker reads the boxes and domains anew,
        /// removes the stored documents and their previews, and stores the fresh list.
        /// </summary>
        public async Task<int?> GetDocumentBoxes(string deviceId, string createdBy)
        {
            return await SubmitScheduledTask(deviceId, OperationType.DocumentBoxDeleteItems, OperationType.DocumentBoxDeleteItems.ToString(), null, false, createdBy);
        }

        public IEnumerable<BoxType> GetBoxTypes(string deviceId)
        {
            // The worker tells the supported box types from the live device (DocumentBoxHelper
            // with a device controller); the service holds no such connection and nothing stores
            // the types.
            throw new NotSupportedException("GetBoxTypes: the supported box types are read from the device by the worker only; nothing stores them for the service.");
        }

        public DocumentBoxConstraints GetDeviceDependentProperties(string deviceId)
        {
            // Most of the constraints (owners, usage restriction, sub-address, download and preview
            // support) come from the device, and no code of the product gathers them.
            throw new NotSupportedException("GetDeviceDependentProperties: no code gathers the device's document box constraints.");
        }

        /// <summary>
        /// The stored boxes of one type, as the last read left them.
        /// </summary>
        public IEnumerable<DocumentBoxBase> GetBoxes(string deviceId, BoxType boxType)
        {
            return _documentBoxDataAccessLazy.Value.GetBoxes(deviceId, boxType);
        }

        /// <summary>
        /// The stored box of the given number and type.
        /// </summary>
        public DocumentBox GetDocumentBox(string deviceId, LockedDocumentBox documentBox)
        {
            return _documentBoxDataAccessLazy.Value.GetBox(deviceId, documentBox.BoxNumber, documentBox.BoxType);
        }

        /// <summary>
        /// Schedules a DocumentBoxMoveFile task for the boxes the user unlocked; the worker reads
        /// them with the passwords given and stores their details.
        /// </summary>
        public async Task<int?> GetBoxesDetails(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes, string createdBy)
        {
            if (documentBoxes == null)
            {
                return null;
            }

            List<LockedDocumentBox> boxes = documentBoxes.Select(EncryptPassword).ToList();

            return await SubmitScheduledTask(deviceId, OperationType.DocumentBoxMoveFile, OperationType.DocumentBoxMoveFile.ToString(), JsonHelpers.Serialize(boxes), false, createdBy);
        }

        /// <summary>
        /// Schedules a DocumentBoxMoveFileFull task; the worker re-reads the details of the stored
        /// boxes that have no password.
        /// </summary>
        public async Task<int?> GetBoxesDetails(string deviceId, string createdBy)
        {
            return await SubmitScheduledTask(deviceId, OperationType.DocumentBoxMoveFileFull, OperationType.DocumentBoxMoveFileFull.ToString(), null, false, createdBy);
        }

        public IEnumerable<DocumentBox> GetBoxesResult(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes)
        {
            return _documentBoxDataAccessLazy.Value.GetBoxesDetails(deviceId, documentBoxes);
        }

        public IEnumerable<DocumentBox> GetBoxesResult(string deviceId)
        {
            return _documentBoxDataAccessLazy.Value.GetBoxesDetails(deviceId);
        }

        /// <summary>
        /// Schedules a DocumentBoxSave task whose parameters are the submitted data as JSON; the
        /// task takes the submitted name, or the operation's name when none is given.
        /// </summary>
        public async Task<int?> SubmitBoxes(string deviceId, SubmittingData submittingData, string createdBy)
        {
            if (string.IsNullOrWhiteSpace(deviceId) || submittingData == null)
            {
                return null;
            }

            string taskName = string.IsNullOrWhiteSpace(submittingData.TaskName) ? OperationType.DocumentBoxSave.ToString() : submittingData.TaskName;

            return await SubmitScheduledTask(deviceId, OperationType.DocumentBoxSave, taskName, JsonHelpers.Serialize(submittingData), true, createdBy);
        }

        /// <summary>
        /// Schedules a DocumentBoxReset task; the worker opens the locked box with the password
        /// given and stores its attributes and document count.
        /// </summary>
        public async Task<int?> GetLockedDocumentBox(string deviceId, LockedDocumentBox lockedDocumentBox, string createdBy)
        {
            if (lockedDocumentBox == null)
            {
                return null;
            }

            return await SubmitScheduledTask(deviceId, OperationType.DocumentBoxReset, OperationType.DocumentBoxReset.ToString(), JsonHelpers.Serialize(EncryptPassword(lockedDocumentBox)), false, createdBy);
        }

        /// <summary>
        /// The parameters of a DocumentBoxAddItems operation: the model as JSON. When settings are
        /// replicated, the replicated device is the source device the worker exports the box data
        /// from. The resubmitted task id has no place in what the worker reads.
        /// </summary>
        public string GetAutomaticConfigurationDocumentBoxInfo(DocumentBoxConfigurationInfo documentBoxInfo, int? taskId, string replicateDeviceId)
        {
            if (!string.IsNullOrEmpty(replicateDeviceId))
            {
                documentBoxInfo.SourceDevice = replicateDeviceId;
            }

            return JsonHelpers.Serialize(documentBoxInfo);
        }

        /// <summary>
        /// The model written by GetAutomaticConfigurationDocumentBoxInfo.
        /// </summary>
        public DocumentBoxConfigurationInfo GetAutomaticConfigurationModel(string operationParams)
        {
            return JsonHelpers.CreateFromJsonString<DocumentBoxConfigurationInfo>(operationParams);
        }

        public DocumentBoxConfigurationInfo GetAutomaticConfigurationModelForSubmit(string operationParams)
        {
            // No code fixes what the parameters of a document box import operation hold, nor which
            // merging option a submitted change maps to.
            throw new NotSupportedException("GetAutomaticConfigurationModelForSubmit: no code fixes the parameters of a document box import operation.");
        }

        /// <summary>
        /// Enables the task again so that it may be retried.
        /// </summary>
        public bool EnableTask(int taskId)
        {
            return _taskDataAccessLazy.Value.EnableTasks(new[] { taskId }, true);
        }

        public DownloadedDocumentResult DownloadDocument(string deviceId, DownloadDocumentRequest request)
        {
            throw new NotSupportedException("DownloadDocument: no code downloads a document from a document box.");
        }

        public IReadOnlyCollection<string> GetSupportedDownloadFormats(string deviceId, int boxType, int documentColor)
        {
            throw new NotSupportedException("GetSupportedDownloadFormats: no code fixes the download formats of a device.");
        }

        public Task<UploadCsvFileResponse> UploadFile(IFormFile file)
        {
            throw new NotSupportedException("UploadFile: no code fixes the document box CSV format.");
        }

        public Task<IReadOnlyCollection<DocumentBox>> Import(ImportCsvRequest request)
        {
            throw new NotSupportedException("Import: no code fixes the document box CSV format.");
        }

        public Stream Export(string deviceId, DocumentBox[] boxes, string userLanguage)
        {
            throw new NotSupportedException("Export: no code fixes the document box CSV format.");
        }

        public IReadOnlyCollection<DocumentBox> ImportXml(Stream stream)
        {
            throw new NotSupportedException("ImportXml: no code fixes the document box template (BoxMultiSet) format.");
        }

        public Stream ExportXml(DocumentBox[] boxes)
        {
            throw new NotSupportedException("ExportXml: no code fixes the document box template (BoxMultiSet) format.");
        }

        public Stream ExportDocBinary(string deviceId)
        {
            throw new NotSupportedException("ExportDocBinary: no code packs the device's document data files (IEP_DOC).");
        }

        public Stream ExportSysBinary(string deviceId)
        {
            throw new NotSupportedException("ExportSysBinary: no code packs the device's system data files (IEP_SYS).");
        }

        public List<string> GetImportExportSupportedDeviceIDs(IEnumerable<string> destinationIDs)
        {
            throw new NotSupportedException("GetImportExportSupportedDeviceIDs: no code tells which devices support document box import and export.");
        }

        public bool CheckImportExportSupport(string deviceId)
        {
            throw new NotSupportedException("CheckImportExportSupport: no code tells whether a device supports document box import and export.");
        }

        public bool CheckVisibleCDDSupport(string deviceId)
        {
            throw new NotSupportedException("CheckVisibleCDDSupport: no code tells what the CDD support of a device is.");
        }

        /// <summary>
        /// The stored documents of the box.
        /// </summary>
        public IReadOnlyCollection<DocumentBoxDocument> GetDocumentList(string deviceId, LockedDocumentBox box)
        {
            return _documentBoxDataAccessLazy.Value.GetDocuments(deviceId, box.BoxNumber, box.BoxType);
        }

        /// <summary>
        /// The thumbnail the device controller stored under the identifier (a document's
        /// Thumbnail); fails when no such file is stored.
        /// </summary>
        public async Task<DocumentThumbnail> GetThumbnail(string uniqueFileId)
        {
            Tuple<Stream, string> file = await _fileStorageLazy.Value.Download(uniqueFileId);

            return new DocumentThumbnail { Content = ReadAll(file.Item1), ContentType = file.Item2 };
        }

        /// <summary>
        /// Schedules a DocumentBoxDownload task; the worker removes the document's stored previews
        /// and has the device render them again under the same identifiers.
        /// </summary>
        public async Task<int?> GetDocumentPages(string deviceId, DocumentPagesRequest pageRequest, string createdBy)
        {
            if (pageRequest == null)
            {
                return null;
            }

            pageRequest.BoxPassword = Encryptor.Encrypt(pageRequest.BoxPassword);

            return await SubmitScheduledTask(deviceId, OperationType.DocumentBoxDownload, OperationType.DocumentBoxDownload.ToString(), JsonHelpers.Serialize(pageRequest), false, createdBy);
        }

        /// <summary>
        /// A page preview the device controller stored as "&lt;file id&gt;_page_&lt;page&gt;"; the
        /// request's document name carries the document's file id.
        /// </summary>
        public async Task<DocumentPage> GetPagePreview(PageRequest pageRequest)
        {
            Tuple<Stream, string> file;
            try
            {
                file = await _fileStorageLazy.Value.Download($"{pageRequest.DocumentName}_page_{pageRequest.Page}");
            }
            catch (FileNotFoundException)
            {
                throw new DocumentPageNotFoundException(pageRequest.DocumentName);
            }

            return new DocumentPage { Content = ReadAll(file.Item1), ContentType = file.Item2 };
        }

        /// <summary>
        /// One immediate task of one operation on the device. Scheduling errors are logged and give
        /// null.
        /// </summary>
        private async Task<int?> SubmitScheduledTask(string deviceId, OperationType operationType, string taskName, string parameters, bool persistent, string createdBy)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return null;
            }

            var taskRequest = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(new[] { deviceId }, createdBy, new[] { operationType }, parameters, persistent);
            taskRequest.TaskType = TaskType.Operation;
            taskRequest.TaskName = taskName;

            try
            {
                int taskId = await _taskManagerClientLazy.Value.ScheduleTask(taskRequest);
                _logger.LogDebug($"SubmitScheduledTask(): created {operationType} task ID = {taskId} for device {LogProtector.Hash(deviceId)}");
                return taskId;
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during task creation. Exception: {ex}");
                return null;
            }
        }

        private static LockedDocumentBox EncryptPassword(LockedDocumentBox box)
        {
            return new LockedDocumentBox
            {
                BoxNumber = box.BoxNumber,
                BoxType = box.BoxType,
                BoxPassword = Encryptor.Encrypt(box.BoxPassword)
            };
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (var content = new MemoryStream())
            {
                stream.CopyTo(content);
                return content.ToArray();
            }
        }
    }
}
