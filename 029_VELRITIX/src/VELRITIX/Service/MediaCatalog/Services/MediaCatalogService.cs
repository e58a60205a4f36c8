/*
 * Coordinates media-group and size-profile data for devices. It schedules load, import and export
 * operations as task-manager tasks, reads stored results back through the catalog data access, and
 * turns uploaded XML or CSV files into stored file ids through the importer classes. For direct
 * XML exports it gathers items either from stored files or live from a device controller,
 * optionally writes them back to the data access, and renders them as checksummed XML by
 * reflecting over export models. Collaborators come from the IoC container, some lazily on first
 * use and some on every call. Most methods answer null for missing required input instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System.Xml;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.AccessDevice.MediaCatalog.ModelHandling;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.FileStorage.Models;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.MediaCatalog;
using OBROVIK.Utility.Communication.Helpers;
using MediaCatalog.Startup;

namespace VELRITIX.Service.MediaCatalog.Services
{
    /// <summary>
    /// Each call builds its own importers, controllers and task requests, so no method here depends
    /// on another having run first on the same instance.
    /// </summary>
    public class MediaCatalogService : IMediaCatalogService
    {
        private readonly ILogger<MediaCatalogService> _logger;

        protected IDeviceDataAccess _deviceDataAccess
            => _deviceDataAccessLazy.Value;

        private ITaskManagerClient _taskManagerClient => _taskManagerClientLazy.Value;
        private IFileStorage _fileStorage => _fileStorageLazy.Value;
        private IZipService _zipService => _zipServiceLazy.Value;
        public List<MediaGroupObj> _MediaGroupListObj { get; set; } = new List<MediaGroupObj>();

        public IMediaCatalogController mediaCatalogController;
        public DocumentController documentController;
        /// <summary>
        /// These wrappers are created at construction. Because they are Lazy instances, each
        /// produces its service on the first read of Value through the properties above, and later
        /// reads reuse that service.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy 
            = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<ITaskManagerClient> _taskManagerClientLazy 
            = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<IFileStorage> _fileStorageLazy 
            = IoC.Instance().GetLazy<IFileStorage>();
        private readonly Lazy<IZipService> _zipServiceLazy 
            = IoC.Instance().GetLazy<IZipService>();
        /// <summary>
        /// Suffixes that a stored file's name must end with before the XML exports deserialize it
        /// as media-group or size-profile data. For example, "Site_MediaGroup.xml" matches the
        /// first.
        /// </summary>
        private readonly string _filenameMediaGroup = string.Concat("MediaGroup", ".xml");
        private readonly string _filenameSizeProfile = string.Concat("SizeProfile", ".xml");
        /// <summary>
        /// File names looked up in the system temp folder when ExportBinary is called without a
        /// device id. Names that don't exist there are skipped.
        /// </summary>
        private readonly string[] _binaryNames = { "IEP_MED_S1", "IEP_MED_S2", "IEP_MED_S3" };

        public MediaCatalogService(ILogger<MediaCatalogService> logger)
        {
            _logger = logger;
        }
        
        /// <inheritdoc />
        public async Task<int?> LoadMediaValues(string deviceId, string createdBy)
        {
            // Both values are required, and a null skips scheduling. An empty string passes this
            // check and is scheduled as it is.
            if (deviceId == null || createdBy == null)
            {
                return null;
            }

            // Runs one CreateMediaGroup operation on the single device immediately, with no
            // parameters and persistent set to false. The result is the task id, or null if
            // scheduling threw.
            return await SubmitScheduledTask(new[] { deviceId },
                new[] { OperationType.CreateMediaGroup }, OperationType.CreateMediaGroup.ToString(),
                null, false, createdBy);
        }

        /// <inheritdoc />
        public async Task<int?> LoadSizeListValues(string deviceId, string createdBy)
        {
            if (deviceId == null || createdBy == null)
            {
                return null;
            }

            // Same shape as LoadMediaValues but with CreateSizeList. Scheduling failures are
            // logged in SubmitScheduledTask and come back as null.
            return await SubmitScheduledTask(new[] { deviceId },
                new[] { OperationType.CreateSizeList }, OperationType.CreateSizeList.ToString(),
                null, false, createdBy);
        }

        public List<MediaGroupItem> GetMediaGroupResult(string deviceId)
        {
            if (deviceId == null)
            {
                return null;
            }

            // Reads the rows stored for the device from the catalog data access, which is resolved
            // on every call. The device itself isn't contacted here.
            IMediaCatalogDataAccess mediaCatalogDataAccess = IoC.Instance().Get<IMediaCatalogDataAccess>();

            List<MediaGroupItem> mediaGroudList = new List<MediaGroupItem>();

            var mediaGroupList = mediaCatalogDataAccess.GetMediaGroup(deviceId);

            return mediaGroupList;

        }

        public List<SizeProfileItem> GetSizeProfileResult(string deviceId)
        {
            if (deviceId == null)
            {
                return null;
            }

            IMediaCatalogDataAccess mediaCatalogDataAccess = IoC.Instance().Get<IMediaCatalogDataAccess>();

            List<SizeProfileItem> sizeProfileList = new List<SizeProfileItem>();

            var mediaGroupList = mediaCatalogDataAccess.GetSizeProfile(deviceId);

            return mediaGroupList;

        }
        public MediaCatalogModel GetMediaGroupConstraints(IEnumerable<string> deviceIds)
        {
            // A null sequence answers null. An empty one yields a default-valued model, because no
            // model names are found.
            if (deviceIds == null)
            {
                return null;
            }

            MediaCatalogModelGroupHandler mediaCatalogModelGroupHandler = ModelHandler.GetModelHandler().GetMediaCatalogModelGroupHandler();

            List<FullDeviceFilterInfo> deviceFilterInfos = IoC.Instance()
                .Get<IDeviceDataAccess>().GetFullDeviceFilterInfo(deviceIds.ToArray());

            HashSet<MediaCatalogModel> mediaCatalogModels = new HashSet<MediaCatalogModel>();

            // Devices are resolved to filter infos and their model names are deduplicated, so each
            // distinct model is looked up once in the model group handler.
            foreach (string modelName in deviceFilterInfos.Select(d => d.FilterInfo.GetResultModelName()).Distinct())
            {
                // A lookup that throws only logs the name and skips that model, so one unknown
                // model doesn't stop the others. Null results are dropped as well.
                try
                {
                    MediaCatalogModel mediaCatalogModel = mediaCatalogModelGroupHandler.GetMediaCatalogModel(modelName);
                    if (mediaCatalogModel != null)
                    {
                        mediaCatalogModels.Add(mediaCatalogModel);
                    }
                }
                catch (Exception)
                {
                    _logger.LogError("Device`s model name '" + modelName + "' wasn`t found.");
                }
            }

            // The result is a fresh model carrying only MaxMediaProfile, which stays at its
            // default when no models were found. Example: two models with limits 10 and 25 give
            // 25.
            var constraint = new MediaCatalogModel();
            if (mediaCatalogModels.Any())
            {
                string languageUsed = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

                constraint.MaxMediaProfile = mediaCatalogModels.Max(d => d.MaxMediaProfile);
            }

            return constraint;
        }

        public MediaCatalogModel GetSizeListConstraints(IEnumerable<string> deviceIds)
        {
            if (deviceIds == null)
            {
                return null;
            }

            // Mirrors GetMediaGroupConstraints but takes the maximum of MaxSizeProfile instead.
            MediaCatalogModelGroupHandler mediaCatalogModelGroupHandler = ModelHandler.GetModelHandler().GetMediaCatalogModelGroupHandler();

            List<FullDeviceFilterInfo> deviceFilterInfos = IoC.Instance()
                .Get<IDeviceDataAccess>().GetFullDeviceFilterInfo(deviceIds.ToArray());

            HashSet<MediaCatalogModel> mediaCatalogModels = new HashSet<MediaCatalogModel>();

            foreach (string modelName in deviceFilterInfos.Select(d => d.FilterInfo.GetResultModelName()).Distinct())
            {
                try
                {
                    MediaCatalogModel mediaCatalogModel = mediaCatalogModelGroupHandler.GetMediaCatalogModel(modelName);
                    if (mediaCatalogModel != null)
                    {
                        mediaCatalogModels.Add(mediaCatalogModel);
                    }
                }
                catch (Exception)
                {
                    _logger.LogError("Device`s model name '" + modelName + "' wasn`t found.");
                }
            }

            var constraint = new MediaCatalogModel();
            if (mediaCatalogModels.Any())
            {
                string languageUsed = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

                constraint.MaxSizeProfile = mediaCatalogModels.Max(d => d.MaxSizeProfile);
            }

            return constraint;
        }

        /// <inheritdoc />
        public async Task<int?> ExportSizeList(string deviceId, ExportSizeProfileParams exportParams, string createdByUserLogin)
        {
            // Only exportParams and the login are checked. deviceId is passed into the request
            // unchanged.
            if (exportParams != null && createdByUserLogin != null)
            {
                var taskRequest = CreateScheduleExportSizeTaskRequest(deviceId, exportParams, createdByUserLogin);
                // Called on the lazily resolved client without a try block, so scheduling
                // exceptions reach the caller here. SubmitScheduledTask, by contrast, turns them
                // into null.
                int taskId = await _taskManagerClient.ScheduleTask(taskRequest);
                return taskId;
            }
            else
            {
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<FileEntry> ExportSizeListFile(int taskId)
        {
            // Asks the task manager for the result path of this task's ExportSizeList
            // sub-operation, then loads that file from file storage.
            string resultfilePath = await _taskManagerClient.GetResultForTempOperation(taskId,SubOperationType.ExportSizeList);

            return await RetrieveFile(resultfilePath);
        }

        /// <inheritdoc />
        public async Task<int?> ExportMediaGroup(string deviceId, ExportMediaGroupParams exportParams, string createdByUserLogin)
        {
            if (exportParams != null && createdByUserLogin != null)
            {
                var taskRequest = CreateScheduleExportMediaGroupTaskRequest(deviceId, exportParams, createdByUserLogin);
                int taskId = await _taskManagerClient.ScheduleTask(taskRequest);
                return taskId;
            }
            else
            {
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<FileEntry> ExportMediaGroupFile(int taskId)
        {
            // The media-group export reads the result of the ExportMediaProfileViaLink
            // sub-operation rather than one named after the task's operation type.
            string resultfilePath = await _taskManagerClient.GetResultForTempOperation(taskId, SubOperationType.ExportMediaProfileViaLink);
            return await RetrieveFile(resultfilePath);
        }

        /// <inheritdoc />
        public async Task<string> UploadSizeList(IFormFile file)
        {
            // file must be non-null, because its name is read before any check. Extensions compare
            // case-insensitively, so "a.XML" counts as XML.
            string fileExtension = Path.GetExtension(file.FileName);
            
            SizeProfileImporter autoSizeList2 = new SizeProfileImporter(_logger);

            // Empty files, and extensions other than .xml or .csv, fall through to the log and a
            // null result. Otherwise the importer's string result is returned as it is.
            if (file.Length > 0)
            {
                if (fileExtension.Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
                {
                    
                    return await autoSizeList2.ProcessSizeListXmlFile(file);
                }
                else if (fileExtension.Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                {
                    
                    return await autoSizeList2.ProcessSizeListCsvFile(file);
                }
            }

            _logger.LogError($"UploadSizeList returning null for fileName: {file}");

            
            return null;
        }

        /// <inheritdoc />
        public async Task<string> UploadMediaGroup(IFormFile file)
        {

            string fileExtension = Path.GetExtension(file.FileName);
            
            MediaGroupImporter autoMediaGroup2 = new MediaGroupImporter(_logger);

            // Same routing as UploadSizeList, using the media-group importer for both XML and CSV.
            if (file.Length > 0)
            {
                if (fileExtension.Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
                {
                    
                    return await autoMediaGroup2.ProcessMediaGroupXmlFile(file);
                }
                else if (fileExtension.Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                {
                    
                    return await autoMediaGroup2.ProcessMediaGroupCsvFile(file);
                }
            }

            _logger.LogError($"UploadSizeList returning null for fileName: {file}");

            return null;
        }

        /// <inheritdoc />
        public async Task<int?> SubmitSizeList(string deviceId, ImportSizeProfileParams sizeProfileParams, string createdBy)
        {
            // Whitespace-only device ids are rejected here, a stricter check than the load methods
            // make. createdBy may be null.
            if (!string.IsNullOrWhiteSpace(deviceId) && sizeProfileParams != null)
            {
                OperationType importSizeList = OperationType.ImportSizeList;
                // The whole params object travels as JSON in the operation's Parameters string,
                // for the task side to read back.
                string sizeProfileParamsData = JsonConvert.SerializeObject(sizeProfileParams);
                string deviceIdLocal = deviceId;
                // A blank TaskName falls back to the enum name, "ImportSizeList".
                string taskName = string.IsNullOrWhiteSpace(sizeProfileParams.TaskName) ? importSizeList.ToString() : sizeProfileParams.TaskName;

                // Persistent is true for imports, unlike the load tasks. A null from scheduling
                // passes straight through as null.
                int? taskId = await SubmitScheduledTask(
                    new[] { deviceIdLocal }, 
                    new[] { importSizeList }, 
                    taskName,
                    sizeProfileParamsData, 
                    true, 
                    createdBy);

                if (!taskId.HasValue)
                    return null;

                return taskId;
            }

            return null;
        }

        /// <inheritdoc />
        public async Task<int?> SubmitMediaGroup(string deviceId, ImportMediaGroupParams mediaGroupParams, string createdBy)
        {
            if (!string.IsNullOrWhiteSpace(deviceId) && mediaGroupParams != null)
            {
                OperationType importMediaGroup = OperationType.ImportMediaGroup;
                string mediaGroupParamsData = JsonConvert.SerializeObject(mediaGroupParams);
                string deviceIdLocal = deviceId;
                // Same flow as SubmitSizeList with ImportMediaGroup. A blank name becomes
                // "ImportMediaGroup".
                string taskName = string.IsNullOrWhiteSpace(mediaGroupParams.TaskName) ? importMediaGroup.ToString() : mediaGroupParams.TaskName;

                int? taskId = await SubmitScheduledTask(
                    new[] { deviceIdLocal }, 
                    new[] { importMediaGroup }, 
                    taskName,
                    mediaGroupParamsData, 
                    true, 
                    createdBy);

                if (!taskId.HasValue)
                    return null;

                return taskId;
            }

            return null;
        }

        public string GetAutomaticConfigurationMediaCatalogInfo(MediaCatalogInfo info)
        {
            // Written with the communication JSON helper, while GetAutomaticConfigurationModel
            // reads with Newtonsoft. A round trip therefore relies on the two agreeing on the JSON
            // shape of MediaCatalogInfo.
            return OBROVIK.Utility.Communication.Helpers.JsonHelpers.Serialize(info);
        }
        public MediaCatalogInfo GetAutomaticConfigurationModel(string operationParams)                 
        {
            return JsonConvert.DeserializeObject<MediaCatalogInfo>(operationParams);

        }

        /// <summary>
        /// Packs files into an in-memory zip. With a device id, the paths come from the device
        /// controller's ICC profile export. Without one, they are the known names that exist in the
        /// temp folder.
        /// </summary>
        public Stream ExportBinary(string deviceId)
        {
            List<string> exportData = new List<string>();
            if (!string.IsNullOrEmpty(deviceId))
            {
                exportData = GetComponentICCprofile(deviceId);
            }
            else
            {
                foreach (string binName in _binaryNames)
                {
                    // GetTempPath ends with a directory separator, so plain concatenation gives a
                    // full path.
                    var path = Path.GetTempPath() + binName;
                    if (File.Exists(path))
                    {
                        exportData.Add(path);
                    }
                }
            }


            // Only a null list from the controller skips zipping and returns null. An empty list
            // still produces an empty archive.
            if (exportData != null)
            {
                Dictionary<int, FileStream> fileList = new Dictionary<int, FileStream>();
                int index = 0;

                foreach (var path in exportData)
                {
                    // Every path is opened for reading before the archive is written, and an open
                    // failure throws out of the method.
                    FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                    fileList[index] = fs;
                    index++;
                }

                MemoryStream ms = new MemoryStream();
                int cnt = 0;

                using (IZipWriter zipWriter = _zipService.CreateZipWriter(ms))
                {
                    foreach (var kvp in fileList)
                    {
                        // Entries are named by a running counter ("0", "1", and so on), so the
                        // original file names aren't kept inside the archive.
                        zipWriter.Add((cnt).ToString(), kvp.Value);
                        cnt++;
                    }
                }

                // The file streams are disposed only after the writer's using block has ended,
                // since the writer was handed them in Add.
                foreach (var fs in fileList.Values)
                {
                    fs.Dispose();
                }

                // Rewound so the caller reads the archive from its start. The memory stream isn't
                // disposed here, so the caller owns it.
                ms.Position = 0;

                return ms;
            }

            return null;
        }

        public MediaCatalogInfo LoadManageProfilesTemplate(IFormFile file)
        {
            MediaCatalogInfo mediaCatalogInfoV = new MediaCatalogInfo();

            MediaCatalogImporter mediaCatalogImporter = new MediaCatalogImporter();

            // Any importer failure is logged and turns into null, so callers get either the
            // imported info or null.
            try
            {
                mediaCatalogInfoV = mediaCatalogImporter.ImportMediaCatalog(file);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Failed Loading Media catalog template, ex: {ex}");
                return null;
            }

            return mediaCatalogInfoV;
        }

        /// <summary>
        /// Builds size-list XML from one of two sources: stored files when FileId has entries,
        /// otherwise the device named by DeviceId. With neither source, or with no items found, the
        /// result is null.
        /// </summary>
        public Stream ExportSizeListXML(MediaCatalogInfo info)
        {
            List<SizeProfileItem> exportData = new List<SizeProfileItem>();

            SizeProfileImporter conversion = new SizeProfileImporter(_logger);

            List<SizeProfileObj> sizeProfileObjList = new List<SizeProfileObj>();

            if (info.FileId != null && info.FileId.Any())
            {
                string SizeProfileName = "";

                foreach (var id in info.FileId)
                {
                    // Each id is resolved to a path by blocking on the storage task's Result.
                    var result = _fileStorage.RetrieveFilePath(id);
                    if (!string.IsNullOrEmpty(result.Result))
                    {
                        string path = result.Result;
                        string extension = Path.GetExtension(path);
                        SizeProfileName = Path.GetFileName(path);

                        // Only files whose name ends with SizeProfile.xml are read. Each matching
                        // file replaces exportData, so with several matches the last non-empty one
                        // wins.
                        if (!string.IsNullOrEmpty(extension) && !string.IsNullOrEmpty(SizeProfileName) &&
                            SizeProfileName.EndsWith(_filenameSizeProfile))
                        {
                            DocumentController.DeserializeSizeProfileFile(result.Result, out sizeProfileObjList);

                            if (sizeProfileObjList != null && sizeProfileObjList.Any())
                            {
                                exportData = conversion.GetSizeProfileList(sizeProfileObjList);
                            }
                        }
                    }
                }
            }
            else
            {
                // The device path runs only when FileId is null or empty. A supplied FileId list
                // that matches nothing never falls back to the device.
                if (!string.IsNullOrEmpty(info.DeviceId))
                {
                    IMediaCatalogController mediaCatalogController = GetMediaCatalogController(info.DeviceId);
                    sizeProfileObjList = GetSizeProfileList(mediaCatalogController);

                    if (sizeProfileObjList != null && sizeProfileObjList.Any())
                    {
                        exportData = conversion.GetSizeProfileList(sizeProfileObjList);
                    }
                }
            }

            if (exportData != null && exportData.Any())
            {
                List<ExportSizeProfileModel> ExportDataXML = new List<ExportSizeProfileModel>();

                // When a device id is given, the collected list is written to the data access
                // before export, even if it came from stored files.
                if (!string.IsNullOrEmpty(info.DeviceId))
                {
                    IoC.Instance().Get<IMediaCatalogDataAccess>().UpdateSizeProfiles(info.DeviceId, exportData);
                }
                
                // Each item is flattened into an export model whose public properties become XML
                // attributes in SetMediaGroupElement.
                foreach (var size in exportData)
                {
                    ExportSizeProfileModel exportSizeProfileModel = new ExportSizeProfileModel();
                    exportSizeProfileModel.Size_list = size.Name;
                    exportSizeProfileModel.Dimension_x = size.DimensionX;
                    exportSizeProfileModel.Dimension_xSupported = size.DimensionXSupported;
                    exportSizeProfileModel.Dimension_y = size.DimensionY;
                    exportSizeProfileModel.Dimension_ySupported = size.DimensionYSupported;
                    exportSizeProfileModel.Dimension_unit = size.DimensionUnit;
                    exportSizeProfileModel.Dimension_unitSupported = size.DimensionUnitSupported;
                    exportSizeProfileModel.SizeProfileId = size.ID;

                    ExportDataXML.Add(exportSizeProfileModel);
                }

                // A null from the XML writer, returned when checksum serialization throws, is
                // passed through to the caller.
                return GetExportSizeListtXMLFile(ExportDataXML);
            }

            return null;
        }

        /// <summary>
        /// Media-group counterpart of ExportSizeListXML, with the same choice of source and the
        /// same null cases.
        /// </summary>
        public Stream ExportMediaGroupXML(MediaCatalogInfo info)
        {
            List<MediaGroupItem> exportData = new List<MediaGroupItem>();

            MediaGroupImporter conversion = new MediaGroupImporter(_logger);


            List<MediaGroupObj> mediaCatalogList = new List<MediaGroupObj>();

            if (info.FileId != null && info.FileId.Any())
            {
                string SizeProfileName = "";



                foreach (var id in info.FileId)
                {
                    var result = _fileStorage.RetrieveFilePath(id);
                    if (!string.IsNullOrEmpty(result.Result))
                    {
                        string path = result.Result;
                        string extension = System.IO.Path.GetExtension(path);
                        SizeProfileName = System.IO.Path.GetFileName(path);

                        if (!string.IsNullOrEmpty(extension) && !string.IsNullOrEmpty(SizeProfileName) &&
                            SizeProfileName.EndsWith(_filenameMediaGroup))
                        {
                            // Same suffix filter and last-match-wins rule as the size-list export,
                            // using MediaGroup.xml.
                            DocumentController.DeserializeMediaGroupFile(result.Result, out mediaCatalogList);
                            
                            if (mediaCatalogList != null && mediaCatalogList.Any())
                            {
                                exportData = conversion.GetMediaGroupList(mediaCatalogList);
                            }

                        }
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(info.DeviceId))
                {
                    IMediaCatalogController mediaCatalogController = GetMediaCatalogController(info.DeviceId);
                    mediaCatalogList = GetMediaGroupList(mediaCatalogController);

                    if (mediaCatalogList != null && mediaCatalogList.Any())
                    {
                        exportData = conversion.GetMediaGroupList(mediaCatalogList);
                    }
                }

            }

            if (exportData != null && exportData.Any())
            {
                List<ExportMediaGroupModel> ExportDataXML = new List<ExportMediaGroupModel>();

                // Same write-back as the size-list export, done through UpdateMediaGroup.
                if (!string.IsNullOrEmpty(info.DeviceId))
                {
                    IoC.Instance().Get<IMediaCatalogDataAccess>().UpdateMediaGroup(info.DeviceId, exportData);
                }
                

                foreach (var mediaGroup in exportData)
                {
                    ExportMediaGroupModel exportMediaGroupModel = new ExportMediaGroupModel();
                    exportMediaGroupModel.MediaGroupId = mediaGroup.ID;
                    exportMediaGroupModel.MediaGroupXjmf = mediaGroup.Xjmf;
                    // SizeProfileSettings, its MediaAttribute and EngineAttribute, and
                    // GroupInformation must all be non-null for every item, since they are
                    // dereferenced without checks.
                    exportMediaGroupModel.SizeProfileAttributeSizeName = mediaGroup.SizeProfileSettings.Name;
                    exportMediaGroupModel.SizeProfileAttributeDimensionX = mediaGroup.SizeProfileSettings.DimensionX;
                    exportMediaGroupModel.SizeProfileAttributeDimensionY = mediaGroup.SizeProfileSettings.DimensionY;
                    exportMediaGroupModel.SizeProfileAttributeDimensionUnit = mediaGroup.SizeProfileSettings.DimensionUnit;
                    exportMediaGroupModel.MediaAttributeName = mediaGroup.SizeProfileSettings.MediaAttribute.Name;
                    exportMediaGroupModel.MediaAttributePaperSize = mediaGroup.SizeProfileSettings.MediaAttribute.PaperSize;
                    exportMediaGroupModel.MediaAttributeGrainDirection = mediaGroup.SizeProfileSettings.MediaAttribute.GrainDirection;
                    exportMediaGroupModel.MediaAttributeProductId = mediaGroup.SizeProfileSettings.MediaAttribute.ProductId;
                    exportMediaGroupModel.MediaAttributeFeedDirection = mediaGroup.SizeProfileSettings.MediaAttribute.FeedDirection;
                    exportMediaGroupModel.GroupInformationId = mediaGroup.GroupInformation.Id;
                    exportMediaGroupModel.GroupInformationXjmF = mediaGroup.GroupInformation.XjmfAttribute;
                    exportMediaGroupModel.GroupInformationName = mediaGroup.GroupInformation.Name;
                    exportMediaGroupModel.GroupInformationDescription = mediaGroup.GroupInformation.Description;
                    exportMediaGroupModel.GroupInformationWeight = mediaGroup.GroupInformation.Weight;
                    exportMediaGroupModel.GroupInformationColorName = mediaGroup.GroupInformation.ColorName;
                    exportMediaGroupModel.GroupInformationTabCollationOrder = mediaGroup.GroupInformation.TabCollationOrder;
                    exportMediaGroupModel.GroupInformationTabWidth = mediaGroup.GroupInformation.TabWidth;
                    exportMediaGroupModel.GroupInformationTabEdge = mediaGroup.GroupInformation.TabEdge;
                    exportMediaGroupModel.GroupInformationTabExtensionDistance = mediaGroup.GroupInformation.TabExtensionDistance;
                    exportMediaGroupModel.GroupInformationTabOffset = mediaGroup.GroupInformation.TabOffset;
                    // Numeric and flag values are stored as their ToString text, because the
                    // export model holds these as strings.
                    exportMediaGroupModel.GroupInformationTabPerBank = mediaGroup.GroupInformation.TabPerBank.ToString();
                    exportMediaGroupModel.GroupInformationTexture = mediaGroup.GroupInformation.Texture;
                    exportMediaGroupModel.GroupInformationBrightness = mediaGroup.GroupInformation.Brightness.ToString();
                    exportMediaGroupModel.GroupInformationHoleType = mediaGroup.GroupInformation.HoleType;
                    exportMediaGroupModel.GroupInformationPaperType = mediaGroup.GroupInformation.Type;
                    // Details is upper-cased on export and must be non-null.
                    exportMediaGroupModel.GroupInformationPaperTypeDetail = mediaGroup.GroupInformation.Details.ToUpper();
                    exportMediaGroupModel.GroupInformationPrintingTechnology = mediaGroup.GroupInformation.PrintingTechnology;
                    exportMediaGroupModel.GroupInformationSetCount = mediaGroup.GroupInformation.SetCount.ToString();
                    exportMediaGroupModel.GroupInformationMediaFront = mediaGroup.GroupInformation.MediaFrontColorProfile;
                    exportMediaGroupModel.GroupInformationMediaBack = mediaGroup.GroupInformation.MediaBackColorProfile;
                    exportMediaGroupModel.GroupInformationThickness = mediaGroup.GroupInformation.Thickness.ToString();
                    exportMediaGroupModel.GroupInformationInTray = mediaGroup.GroupInformation.InTray;
                    exportMediaGroupModel.GroupInformationUsBasic = mediaGroup.GroupInformation.UsBasicSize;
                    exportMediaGroupModel.GroupInformationImageableSides = mediaGroup.GroupInformation.ImageableSides;
                    exportMediaGroupModel.GroupInformationGrade = mediaGroup.GroupInformation.Grade;
                    exportMediaGroupModel.GroupInformationOpacity = mediaGroup.GroupInformation.Opacity;
                    exportMediaGroupModel.GroupInformationOpacityLevel = mediaGroup.GroupInformation.OpacityLevel;
                    exportMediaGroupModel.GroupInformationPrePrinted = mediaGroup.GroupInformation.PrePrinted.ToString();
                    exportMediaGroupModel.GroupInformationRecycledContent = mediaGroup.GroupInformation.PercentRecycledContent.ToString();
                    exportMediaGroupModel.GroupInformationFrontCoating = mediaGroup.GroupInformation.FrontCoating;
                    exportMediaGroupModel.GroupInformationBackCoating = mediaGroup.GroupInformation.BackCoating;
                    exportMediaGroupModel.GroupInformationCieTint = mediaGroup.GroupInformation.CieTint.ToString();
                    exportMediaGroupModel.GroupInformationCieWhiteness = mediaGroup.GroupInformation.CieLabColorA;
                    exportMediaGroupModel.GroupInformationFrontGloss = mediaGroup.GroupInformation.FrontGlossValue.ToString();
                    exportMediaGroupModel.GroupInformationBackGloss = mediaGroup.GroupInformation.BackGlossValue.ToString();
                    exportMediaGroupModel.GroupInformationCieLabColorL = mediaGroup.GroupInformation.CieLabColorL;
                    exportMediaGroupModel.GroupInformationCieLabColorA = mediaGroup.GroupInformation.CieLabColorA;
                    exportMediaGroupModel.GroupInformationCieLabColorB = mediaGroup.GroupInformation.CieLabColorB;
                    exportMediaGroupModel.GroupInformationMediaUnit = mediaGroup.GroupInformation.MediaUnit;
                    exportMediaGroupModel.EngineAttributeFrontAjust1 = mediaGroup.SizeProfileSettings.EngineAttribute.FrontAdjust1.ToString();
                    exportMediaGroupModel.EngineAttributeFrontAjust2 = mediaGroup.SizeProfileSettings.EngineAttribute.FrontAdjust2.ToString();
                    exportMediaGroupModel.EngineAttributeLeftAdjust1 = mediaGroup.SizeProfileSettings.EngineAttribute.LeftAdjust1.ToString();
                    exportMediaGroupModel.EngineAttributeLeftAdjust2 = mediaGroup.SizeProfileSettings.EngineAttribute.LeftAdjust2.ToString();
                    exportMediaGroupModel.EngineAttributeCurlCorrectFu = mediaGroup.SizeProfileSettings.EngineAttribute.CurlCorrect.ToString();
                    exportMediaGroupModel.EngineAttributeCurlCorrectFd = mediaGroup.SizeProfileSettings.EngineAttribute.CurlCorrectFd.ToString();
                    exportMediaGroupModel.EngineAttributeAirVolume = mediaGroup.SizeProfileSettings.EngineAttribute.AirVolume.ToString();
                    exportMediaGroupModel.EngineAttributeGlossAdjust = mediaGroup.SizeProfileSettings.EngineAttribute.GlossAdjust.ToString();
                    exportMediaGroupModel.EngineAttributeFrontMargin = mediaGroup.SizeProfileSettings.EngineAttribute.FrontMarginAdjust;
                    exportMediaGroupModel.EngineAttributeBackMargin = mediaGroup.SizeProfileSettings.EngineAttribute.BackMarginAdjust;
                    exportMediaGroupModel.EngineAttributeWrinkleCorrect1 = mediaGroup.SizeProfileSettings.EngineAttribute.WrinkleCorrect1.ToString();
                    exportMediaGroupModel.EngineAttributeWrinkleCorrect2 = mediaGroup.SizeProfileSettings.EngineAttribute.WrinkleCorrect2.ToString();
                    exportMediaGroupModel.EngineAttributeTransVoltage1 = mediaGroup.SizeProfileSettings.EngineAttribute.TransVoltage1.ToString();
                    exportMediaGroupModel.EngineAttributeTransVoltage2 = mediaGroup.SizeProfileSettings.EngineAttribute.TransVoltage2.ToString();
                    exportMediaGroupModel.EngineAttributeTonerLimitMode = mediaGroup.SizeProfileSettings.EngineAttribute.TonerLimitMode;
                    exportMediaGroupModel.EngineAttributeEmbossDepth = mediaGroup.SizeProfileSettings.EngineAttribute.TransferPressure2;
                    exportMediaGroupModel.EngineAttributeLoopAdjust = mediaGroup.SizeProfileSettings.EngineAttribute.SkewCorrectAmount.ToString();
                    exportMediaGroupModel.EngineAttributeZoom1X = mediaGroup.SizeProfileSettings.EngineAttribute.Zoom1X;
                    exportMediaGroupModel.EngineAttributeZoom1Y = mediaGroup.SizeProfileSettings.EngineAttribute.Zoom1Y;
                    exportMediaGroupModel.EngineAttributeZoom2X = mediaGroup.SizeProfileSettings.EngineAttribute.Zoom2X;
                    exportMediaGroupModel.EngineAttributeZoom2Y = mediaGroup.SizeProfileSettings.EngineAttribute.Zoom2Y;
                    exportMediaGroupModel.EngineAttributeHeadDistance = mediaGroup.SizeProfileSettings.EngineAttribute.HeadDistance.ToString();
                    exportMediaGroupModel.EngineAttributeDecalDuplex = mediaGroup.SizeProfileSettings.EngineAttribute.DecalDuplex.ToString();
                    exportMediaGroupModel.EngineAttributeDecalSimplex = mediaGroup.SizeProfileSettings.EngineAttribute.DecalSimplexFacedown.ToString();
                    exportMediaGroupModel.EngineAttributeFrontColCorrect = mediaGroup.SizeProfileSettings.EngineAttribute.FrontColCorrect.ToString();
                    exportMediaGroupModel.EngineAttributeRearColCorrect = mediaGroup.SizeProfileSettings.EngineAttribute.RearColCorrect.ToString();
                    exportMediaGroupModel.EngineAttributeDeckAdjust = mediaGroup.SizeProfileSettings.EngineAttribute.DeckAdjust.ToString();
                    exportMediaGroupModel.EngineAttributeNegativePressurePrint = mediaGroup.SizeProfileSettings.EngineAttribute.NegativePressurePrint.ToString();
                    exportMediaGroupModel.EngineAttributeNegativePressureIntermediate = mediaGroup.SizeProfileSettings.EngineAttribute.NegativePressureIntermediate.ToString();
                    exportMediaGroupModel.EngineAttributeHotAir = mediaGroup.SizeProfileSettings.EngineAttribute.HotAirAssistFan.ToString();
                    exportMediaGroupModel.EngineAttributePaperInversion = mediaGroup.SizeProfileSettings.EngineAttribute.PaperInversionMatch;
                    ExportDataXML.Add(exportMediaGroupModel);
                }

                return GetExportMediaGrouptXMLFile(ExportDataXML);
            }

            return null;
        }
        /// <summary>
        /// Only .xml is processed. Other extensions and empty files return an info with an empty
        /// FileId list and MediaGroup left at its default. Exceptions are logged and the info is
        /// still returned, so the result is never null.
        /// </summary>
        public MediaCatalogInfo LoadMediaGroupTemplate(IFormFile file)
        {
            MediaCatalogInfo mediaCatalogInfoV = new MediaCatalogInfo();
            mediaCatalogInfoV.FileId = new List<string>();
            try
            {
                string fileExtension = Path.GetExtension(file.FileName);
                MediaGroupImporter automaticPerfSettingsMeasureConversion = new MediaGroupImporter(_logger);
                Task<string> resultP = null;
                if (file.Length > 0)
                {
                    if (fileExtension.Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The importer task is blocked on through Result, so this method waits
                        // synchronously for the import.
                        resultP = automaticPerfSettingsMeasureConversion.ProcessMediaGroupXmlFile(file);
                    }

                    // Only a non-null importer result is recorded. It becomes the single FileId
                    // entry and marks the info as holding media-group data.
                    if (resultP != null && resultP.Result != null)
                    {
                        mediaCatalogInfoV.FileId.Add(resultP.Result);
                        mediaCatalogInfoV.MediaGroup = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"Failed Loading Media group Template, ex: {ex}");
            }

            return mediaCatalogInfoV;
        }

        /// <summary>
        /// Size-list counterpart of LoadMediaGroupTemplate: XML only, blocking on the importer, and
        /// setting SizeList instead of MediaGroup.
        /// </summary>
        public MediaCatalogInfo LoadSizeListTemplate(IFormFile file)
        {
            MediaCatalogInfo mediaCatalogInfoV = new MediaCatalogInfo();
            mediaCatalogInfoV.FileId = new List<string>();
            try
            {
                string fileExtension = Path.GetExtension(file.FileName);
                SizeProfileImporter automaticConfigurationMeasureConversion = new SizeProfileImporter(_logger);
                Task<string> resultP = null;

                
                if (file.Length > 0)
                {
                    if (fileExtension.Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
                    {
                        resultP = automaticConfigurationMeasureConversion.ProcessSizeListXmlFile(file);

                    }

                    if (resultP != null && resultP.Result != null)
                    {
                        mediaCatalogInfoV.FileId.Add(resultP.Result);
                        mediaCatalogInfoV.SizeList = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"Failed Loading Size list Template, ex: {ex}");
            }
            return mediaCatalogInfoV;
        }

        /// <summary>
        /// Writes an XML 1.0 document with a DeviceMediaCatalog root and one MediaGroup element per
        /// non-null item. A null list gives just the root.
        /// </summary>
        private Stream GetExportMediaGrouptXMLFile(List<ExportMediaGroupModel> dataList)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            xmlDoc.AppendChild(xmldecl);

            XmlElement root = xmlDoc.CreateElement("DeviceMediaCatalog");

            xmlDoc.AppendChild(root);

            foreach (var item in dataList ?? new List<ExportMediaGroupModel>())
            {
                if (item == null)
                {
                    continue;
                }

                XmlElement MediaGroup = xmlDoc.CreateElement("MediaGroup");
                SetMediaGroupElement(MediaGroup, item);
                root.AppendChild(MediaGroup);
            }

            try
            {
                // Only the checksum serialization is guarded. Any exception there is swallowed and
                // the method returns null.
                return XmlChecksumUtility.ToStreamIncludingChecksum(xmlDoc);
            }
            catch (Exception)
            {
            }

            return null;
        }
        /// <summary>
        /// Same layout as the media-group writer, with SizeProfile elements under the
        /// DeviceMediaCatalog root.
        /// </summary>
        private Stream GetExportSizeListtXMLFile(List<ExportSizeProfileModel> dataList)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            xmlDoc.AppendChild(xmldecl);

            XmlElement root = xmlDoc.CreateElement("DeviceMediaCatalog");

            xmlDoc.AppendChild(root);

            foreach (var item in dataList ?? new List<ExportSizeProfileModel>())
            {
                if (item == null)
                {
                    continue;
                }

                XmlElement SizeProfile = xmlDoc.CreateElement("SizeProfile");
                // The reflective attribute writer doesn't depend on the model type, so it serves
                // SizeProfile elements as well.
                SetMediaGroupElement(SizeProfile, item);
                root.AppendChild(SizeProfile);
            }

            try
            {
                return XmlChecksumUtility.ToStreamIncludingChecksum(xmlDoc);
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Copies the public properties of o onto element t as attributes named after each
        /// property. An attribute already on the element with that name is reused and overwritten,
        /// so a second call on one element adds no duplicates.
        /// </summary>
        private void SetMediaGroupElement(XmlElement t, Object o)
        {
            var modelType = o.GetType();

            foreach (var prop in modelType.GetProperties())
            {
                var propName = GetXmlAttribute(prop.Name);

                if (string.IsNullOrEmpty(propName))
                {
                    continue;
                }

                XmlAttribute attribute = null;

                // The lookup uses prop.Name while creation uses propName. Because GetXmlAttribute
                // returns the name unchanged, both refer to the same attribute.
                if (t.HasAttribute(prop.Name))
                {
                    attribute = t.Attributes[prop.Name];
                }
                else
                {
                    attribute = t.OwnerDocument.CreateAttribute(propName);

                    t.Attributes.Append(attribute);
                }

                // Values are converted to text by GetPropValue, so a null property still produces
                // an attribute, with an empty value.
                attribute.Value = GetPropValue(prop.GetValue(o, null));
            }
        }

        /// <summary>
        /// Turns a property value into attribute text. Null becomes an empty string, an int array
        /// is joined with commas, and anything else uses its own ToString.
        /// </summary>
        private string GetPropValue(Object o)
        {
            if (o == null)
            {
                return string.Empty;
            }

            if (o.GetType() == typeof(Int32[]))
            {
                Int32[] array = (Int32[])o;
                string value = string.Empty;
                // Example: {3, 5, 8} builds "3", then "3,5", then "3,5,8". An empty array stays an
                // empty string.
                for (int i = 0; i < array.Length; i++)
                {
                    if (i > 0)
                    {
                        value += ",";
                    }

                    value += array[i].ToString();
                }

                return value;
            }

            return o.ToString();
        }

        /// <summary>
        /// Returns the name unchanged, and an empty string only for null. Property names from
        /// reflection are never null, so the empty check in SetMediaGroupElement skips nothing.
        /// </summary>
        private string GetXmlAttribute(string attribute)
        {
            if (attribute == null)
            {
                return string.Empty;
            }

            return attribute;
        }

        /// <summary>
        /// Loads a stored file by path through the lazily resolved file storage.
        /// </summary>
        private async Task<FileEntry> RetrieveFile(string filePath)
        {
            return await _fileStorage.RetrieveFile(filePath);
        }

        /// <summary>
        /// Builds an immediate Operation task that targets each device id and runs each operation
        /// type. Every operation shares the same taskData string as its Parameters. Example: one
        /// device and one ImportSizeList give one target and one operation.
        /// </summary>
        private async Task<int?> SubmitScheduledTask(IEnumerable<string> deviceIds,
            IEnumerable<OperationType> operations,
            string taskName,
            string taskData = null,
            bool persistent = true,
            string createdBy = null)
        {
            string parameters = taskData;
            // Every id becomes a Device target. The sequence is materialized once by ToList in the
            // request.
            var targets = deviceIds.Select(id => new OperationTarget { Target = id, TargetType = TargetType.Device });

            var operationsList = operations
                .Select(o => new Operation { Type = o, Parameters = parameters })
                .ToList();

            ScheduleTaskRequest taskRequest = new ScheduleTaskRequest
            {
                TaskName = taskName,
                CreatedBy = createdBy,
                Persistent = persistent,
                TaskType = TaskType.Operation,
                Schedule = TaskTrigger.Immediate,
                Operations = operationsList,
                Targets = targets.ToList()
            };

            // The client is resolved from the container on every call here, instead of through the
            // lazy property.
            var taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();

            // Any scheduling exception is logged and mapped to null, so callers can't tell a
            // scheduling failure from rejected input.
            try
            {
                int taskId = await taskManagerClient.ScheduleTask(taskRequest);
                return taskId;
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during task creation. Exception: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Export request for a single device: immediate run, no retries, and the params serialized
        /// to JSON as the one operation's Parameters. Persistent is left at its default.
        /// </summary>
        private static ScheduleTaskRequest CreateScheduleExportSizeTaskRequest(string deviceId, ExportSizeProfileParams exportParams, string createdByUserLogin)
        {
            var taskRequest = new ScheduleTaskRequest
            {
                TaskType = TaskType.Operation,
                TaskName = OperationType.ExportSizeList.ToString(),
                Schedule = TaskTrigger.Immediate,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget { Target = deviceId, TargetType = TargetType.Device }
                },
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.ExportSizeList,
                        Parameters = JsonConvert.SerializeObject(exportParams),
                    }
                }
            };
                return taskRequest;
        }

        /// <summary>
        /// Same request shape as the size-list export, with ExportMediaGroup as both the task name
        /// and the operation type.
        /// </summary>
        private static ScheduleTaskRequest CreateScheduleExportMediaGroupTaskRequest(string deviceId, ExportMediaGroupParams exportParams, string createdByUserLogin)
        {
            var taskRequest = new ScheduleTaskRequest
            {
                TaskType = TaskType.Operation,
                TaskName = OperationType.ExportMediaGroup.ToString(),
                Schedule = TaskTrigger.Immediate,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget { Target = deviceId, TargetType = TargetType.Device }
                },
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.ExportMediaGroup,
                        Parameters = JsonConvert.SerializeObject(exportParams),
                    }
                }
            };
            return taskRequest;
        }


        /// <summary>
        /// Builds a device controller and returns the file paths it reports for ICC profile data.
        /// ExportBinary opens these paths directly.
        /// </summary>
        private List<string> GetComponentICCprofile(string deviceId)
        {
            return GetMediaCatalogController(deviceId).ExportICCprofileData();
        }

        private List<MediaGroupObj> GetMediaGroupList(IMediaCatalogController mediaCatalogController)
        {
            return mediaCatalogController.GetMediaGroupList();
        }
        private List<SizeProfileObj> GetSizeProfileList(IMediaCatalogController mediaCatalogController)
        {

            return mediaCatalogController.GetSizeProfileList();
        }

        /// <summary>
        /// Builds a fresh controller on every call from two device lookups: the adaptor params from
        /// the provider and the filter info for the model name. The login pair is taken from the
        /// adaptor params, and nothing is cached between calls.
        /// </summary>
        private IMediaCatalogController GetMediaCatalogController(string deviceId)
        {
            var adaptorParamsProvider = new DeviceAdaptorParamsProvider();

            var adaptorParams = adaptorParamsProvider.GetAdaptorParams(deviceId);


            var deviceFilterInfo = _deviceDataAccess.GetDeviceFilterInfo(deviceId);


            var adaptorparams = new AdaptorParams(adaptorParams);

            // Credentials are passed as a two-element array, with the login at index 0 and the
            // password at index 1.
            string[] snmpCredentials = new string[2]
                 {
                     adaptorparams.AdaptorLoginParams.UserAccessLogin,
                     adaptorparams.AdaptorLoginParams.UserAccessPassword
                 };

            // deviceFilterInfo must be non-null for the device, because its ModelName selects the
            // controller.
            string modelName = deviceFilterInfo.ModelName;

            // The SNMP part of the adaptor params, the model name, the credentials and the full
            // params together decide which controller the static factory returns.
            var controller = MediaCatalogController.GetController(adaptorparams.AdaptorSnmpParams, modelName, snmpCredentials, adaptorparams);

            return controller;

        }
    }
}
