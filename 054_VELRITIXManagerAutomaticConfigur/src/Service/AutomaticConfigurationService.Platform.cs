// This file holds the constructor, the fields and the interface members that the other built pieces
// of AutomaticConfigurationService use: the main file AutomaticConfigurationService.cs (with its
// TemplateFromTaskRequest and OperationsFromStoredTask pieces) is another version of this class,
// built on operation types no part holds, so it stays out of the build. The interface members here
// hand over to the pieces' own versions where they have one.
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using Newtonsoft.Json.Linq;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    /// <inheritdoc/>
    public partial class AutomaticConfigurationService : IAutomaticConfigurationService
    {
        /// <summary>
        /// Reference to the logger.
        /// </summary>
        private readonly ILogger<AutomaticConfigurationService> logger;
        /// <summary>
        /// Reference to the service registry.
        /// </summary>
        private readonly IRegistryClient serviceRegistry;
        /// <summary>
        /// Reference to the task manager client.
        /// </summary>
        private readonly ITaskManagerClient taskManagerClient;
        // The pieces of this class name the same clients so.
        private IRegistryClient _serviceRegistry => serviceRegistry;
        private IRegistryClient m_registryService => serviceRegistry;
        private ITaskManagerClient _taskManagerService => taskManagerClient;

        /// <summary>
        /// Initializes automatic configuration service.
        /// </summary>
        /// <param name="logger">The logger.</param>
        public AutomaticConfigurationService(
            ILogger<AutomaticConfigurationService> logger,
            IRegistryClient serviceRegistry,
            ITaskManagerClient taskManagerClient)
        {
            // Each dependency is checked once, here. The rest of the class uses these fields
            // without checking them, so a null argument fails at construction and names the
            // parameter instead of failing later at first use.
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.serviceRegistry = serviceRegistry ?? throw new ArgumentNullException(nameof(serviceRegistry));
            this.taskManagerClient = taskManagerClient ?? throw new ArgumentNullException(nameof(taskManagerClient));
        }
        /// <inheritdoc/>
        public bool ValidateChecksum(IFormFile package, string password)
        {
            // A missing or empty upload counts as an invalid checksum and is never opened.
            if (package == null || package.Length == 0)
                return false;

            // One parser is made per call and passed to ProcessChecksumStream for every XML stream
            // checked below.
            var fileParser = new FileParser.FileParser();
            // Path.GetExtension keeps the dot and the letter case, so "pkg.XML" gives ".XML",
            // matches neither branch below, and the method returns false.
            var extension = Path.GetExtension(package.FileName);

            try
            {
                // The using block disposes the upload stream whichever branch returns.
                using (var stream = package.OpenReadStream())
                {
                    if (extension == ".xml")
                    {
                        return ProcessChecksumStream(stream, fileParser);
                    }

                    if (extension == ".zip")
                    {
                        bool isCrypted;
                        // A first pass reads only the first entry's header to learn whether the
                        // archive is encrypted; IsStreamOwner = false keeps the upload stream open
                        // when this reader is disposed. On an empty archive GetNextEntry returns
                        // null, so reading IsCrypted throws, and the catch turns that into false.
                        using (var inputStream = new ZipInputStream(stream) { IsStreamOwner = false })
                        {
                            isCrypted = inputStream.GetNextEntry().IsCrypted;
                        }

                        // The first pass moved the stream forward, so it is rewound before ZipFile
                        // reads the archive from the start.
                        stream.Position = 0;
                        // isValid starts true and is ANDed once per XML entry. For example, a.xml
                        // valid and b.xml invalid gives true & true & false = false, while a zip
                        // with no .xml entries returns true.
                        bool isValid = true;
                        using (var zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(stream))
                        {
                            // An encrypted (password protected) zip is read with the given password.
                            if (isCrypted)
                            {
                                // Whether to use the password is decided only from the first
                                // entry, so the password is set for the whole archive or not at
                                // all.
                                zipFile.Password = password;
                            }

                            foreach (ZipEntry entry in zipFile)
                            {
                                // EndsWith is case-sensitive, so an entry named "a.XML" is skipped
                                // and does not affect the result, like any other file that is not
                                // XML.
                                if (entry.Name.EndsWith(".xml"))
                                {
                                    using (Stream entryStream = zipFile.GetInputStream(entry))
                                    {
                                        isValid &= ProcessChecksumStream(entryStream, fileParser);
                                    }
                                }
                            }
                        }

                        return isValid;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreadable archive, a wrong password or a parse
                // failure, is logged here and ends as false instead of reaching the caller.
                logger.LogError("ValidateChecksum(): Provided package is not valid. Exception was thrown {0}", ex.ToString());
            }

            // This line is reached after an exception and also for any extension other than ".xml"
            // or ".zip".
            return false;
        }

        /// <summary>
        /// Checks the SHA-256 checksum of an XML stream, or the older SHA-1 one.
        /// </summary>
        private bool ProcessChecksumStream(Stream s, IFileParser fileParser)
        {
            // The input is copied into memory so it can be rewound before each of the reads below,
            // whatever kind of stream it came from.
            MemoryStream checkStream = new MemoryStream();
            s.CopyTo(checkStream);
            checkStream.Position = 0;

            // The result is not used. An exception thrown here propagates to ValidateChecksum's
            // catch and makes the check return false.
            fileParser.GetFeatureService(checkStream);
            checkStream.Position = 0;

            // SHA-256 is tried first. Only when it fails is the stream rewound and checked with
            // SHA-1, so a file that passes either check is accepted.
            bool validateChecksumSha256 = XmlChecksumUtility.ValidateChecksumSha256(checkStream);
            if (!validateChecksumSha256)
            {
                checkStream.Position = 0;
                validateChecksumSha256 = XmlChecksumUtility.ValidateChecksumSha1(checkStream);
            }

            return validateChecksumSha256;
        }

        /// <inheritdoc/>
        public AutomaticConfigurationTemplate LoadFromFile(IFormFile package, string[] deviceIds, string password)
        {
            // An empty upload returns null before any device is looked up.
            if (package == null || package.Length == 0)
                return null;

            // A device that gives no status cannot take the configuration; the controller answers
            // a TimeoutException with "could not upload file".
            var status = IoC.Instance().Get<IDeviceDataAccess>()
                .GetFullDeviceFilterInfo(deviceIds)
                .FirstOrDefault(info => info.FilterInfo != null)
                ?.FilterInfo.Status;

            // Only the first entry that has FilterInfo is looked at, and status is null either
            // when no entry has FilterInfo or when that entry's Status is null; the other devices
            // are never checked.
            if (status == null)
            {
                throw new TimeoutException("Operation has timed out");
            }

            // A new builder and parser are made for each call and handed to the reader for the
            // file's format.
            IAutomaticConfigurationTemplateBuilder templateBuilder = new AutomaticConfigurationTemplateBuilder();
            IFileParser parser = new FileParser.FileParser();
            string extension = Path.GetExtension(package.FileName);

            // As in ValidateChecksum, the match includes the dot and is case-sensitive. Any other
            // extension returns null, but only after the device status check has already run.
            if (extension == ".zip")
            {
                // Only the zip path takes the password, since only an archive can be encrypted
                // here.
                return GetFromGZIP(templateBuilder, parser, package, deviceIds, password);
            }

            if (extension == ".xml")
            {
                return GetFromXML(templateBuilder, parser, package, deviceIds);
            }

            return null;
        }

        /// <inheritdoc/>
        public MemoryStream SaveToFile(AutomaticConfigurationTemplate model, string[] deviceIds, int? taskId)
        {
            // A null model gives a null stream instead of an empty file.
            if (model == null)
                return null;

            IAutomaticConfigurationFileBuilder fileBuilder = new AutomaticConfigurationFileBuilder();
            // The model is added before Build, which then takes the target devices, the task id
            // and the replicated device; the replicated device is null when the model has no
            // TaskDefinitionInfo.
            fileBuilder.AddProxy(model);

            return fileBuilder.Build(deviceIds, model.TaskDefinitionInfo?.ReplicateDeviceId, taskId);
        }

        /// <inheritdoc/>
        public Task<DeviceSettingsSectionsValues> LoadDeviceSettingsFromDevice(string deviceId) => GetDeviceSettings(deviceId);

        /// <inheritdoc/>
        public async Task<AddressBook> GetAddressbookResult(int taskId)
        {
            // The address book service keeps the book a load task read under the task's device.
            var task = await taskManagerClient.GetTask(taskId);
            // Only the first target of the task's result is used. A missing task, result or target
            // gives a null deviceId, which is still passed to the route helper.
            string deviceId = task?.Result?.Targets?.FirstOrDefault()?.Target;
            // The address book service's endpoint is looked up in the registry on every call.
            string address = (await _serviceRegistry.GetService(ServiceName.AddressBook)).ServiceEndpoint.ToString();
            return await PostHelper.GetRequest<AddressBook>(
                AddressBookRoutes.AddressBookRouteHelper(address, AddressBookRoutes.AddressBookResult, deviceId));
        }

        /// <inheritdoc/>
        public Task<int> ApplyConfigurationToDevices(int? taskId, AutomaticConfigurationTemplate completeConfigurationModel, string loggedUser)
            => ProcessAutomaticConfigurationRequest(completeConfigurationModel, loggedUser, taskId);

        /// <inheritdoc/>
        public Task<string> UploadFile(IFormFile package, IEnumerable<string> deviceIds) => UploadPackageAndGetPackageId(package, deviceIds);

        /// <inheritdoc/>
        public Task<int> UploadData(IFormFile data) => UploadApplicationToDevicesThroughTcpSendData(data);

        /// <inheritdoc/>
        public Task<int> UploadHypas(IFormFile file) => UploadPackageAndGetPackageIdAsync(file);

        /// <inheritdoc/>
        public async Task<AutomaticConfigurationTemplate> EditConfigurationTask(int taskId)
        {
            // The stored task's Result is handed to GetAutomaticConfigurationDetail, which
            // rebuilds the template that the task was made from.
            var task = await taskManagerClient.GetTask(taskId);
            return await GetAutomaticConfigurationDetail(task.Result);
        }
        #region Steps of ProcessAutomaticConfigurationRequest
        // Each feature's operations are asked of the service that owns the feature ("operations"
        // route); most steps hand over to the method the pieces hold for that service.

        private Task<IEnumerable<Operation>> AddFirmwareFeatureOperations(FirmwareUpgradeConfigurationInfo info)
            => ExecuteFirmwareUpgradeOperationAsync(info, null, null);

        /// <summary>
        /// Device settings goes through ExecuteServiceOperationAsync so that taskId and
        /// replicateDeviceId travel in the query string; the address book, certificate, cloud
        /// access and departmental address book steps post with no query values.
        /// </summary>
        private async Task<IEnumerable<Operation>> AddDeviceSettingsFeatureOperations(DeviceSettingsConfigurationInfo info, int? taskId, string replicateDeviceId)
        {
            string address = (await _serviceRegistry.GetService(ServiceName.DeviceSettings)).ServiceEndpoint.ToString();
            return await ExecuteServiceOperationAsync(DeviceSettingsRoutes.DeviceSettingRouteHelper(address, "settings/operations"), info, taskId, replicateDeviceId);
        }

        private Task<RestartType?> AddDeviceProfileSettingsFeatureOperations(TaskDefinitionConfigurationInfo taskInfo, DeviceSettingsConfigurationInfo info)
            => CheckIPAddressSettingRestartAsync(taskInfo, info);

        private async Task<IEnumerable<Operation>> AddAddressBookFeatureOperations(AddressBookConfigurationInfo info)
        {
            string address = (await _serviceRegistry.GetService(ServiceName.AddressBook)).ServiceEndpoint.ToString();
            // The null arguments pass no serializer and nothing for PostConfigurationAsync's last
            // parameter, as in the other direct posts below.
            return await PostConfigurationAsync(AddressBookRoutes.AddressBookRouteHelper(address, AddressBookRoutes.GetOperations), info, null, null);
        }

        private Task<IEnumerable<Operation>> AddHyPASFeatureOperations(HyPASConfigurationInfo info)
            => ExecuteHyPASOperationAsync(info, null, null);

        private Task<IEnumerable<Operation>> AddOptionalFunctionsOperations(OptionalFunctionsConfigurationInfo info)
            => OptionalFunctionsConfigurationAsync(info);

        private async Task<IEnumerable<Operation>> AddCertificateFeatureOperations(CertificateConfigurationInfo info, ScheduleTaskRequest scheduleTaskRequest)
        {
            string address = (await _serviceRegistry.GetService(ServiceName.Certificate)).ServiceEndpoint.ToString();
            return await PostConfigurationAsync(CertificateRoutes.CertificateRouteHelper(address, "operations"), info, null, null);
        }

        private Task<IEnumerable<Operation>> AddMessageBoardOperations(MessageBoardConfigurationInfo info)
            => MessageBoardConfiguration(info);

        private Task<IEnumerable<Operation>> AddDocumentBoxFeatureOperations(DocumentBoxConfigurationInfo info, int? taskId, string replicateDeviceId)
            => ExecuteDocumentBoxOperationsAsync(info, taskId, replicateDeviceId);

        private Task<IEnumerable<Operation>> AddDirectDeviceRegistrationFeatureOperations(DeviceRegistrationConfigurationInfo info, int? taskId)
            => DeviceRegistrationConfiguration(info, taskId);

        private Task<IEnumerable<Operation>> AddAgentLessDeviceRegistrationFeatureOperations(DeviceRegistrationConfigurationInfo info)
            => ExecuteDeviceRegistrationOperationAsync(info, null, null);

        private Task<IEnumerable<Operation>> AddDeviceUsersFeatureOperations(DeviceUsersConfigurationInfo info, int? taskId, string replicateDeviceId)
            => ExecuteDeviceUsersOperationAsync(info, taskId, replicateDeviceId);

        private Task<IEnumerable<Operation>> AddTcpSendDataOperations(TcpSendDataConfigurationInfo info)
            => TcpSendDataSend(info);

        private Task<IEnumerable<Operation>> AddRemoteServiceSettingsOperations(DeviceRemoteServicesSettings info)
            => DeviceRemoteServicesSettingsConfiguration(info);

        private async Task<IEnumerable<Operation>> AddCloudAccessOperations(CloudAccessInfo info)
        {
            string address = (await _serviceRegistry.GetService(ServiceName.CloudAccess)).ServiceEndpoint.ToString();
            return await PostConfigurationAsync(CloudAccessRoutes.CloudAccessRouteHelper(address, "operations"), info, null, null);
        }

        private Task<IEnumerable<Operation>> AddJobAccountingOperations(JobAccountingInfo info)
            => ExecuteJobAccountignOperationAsync(info, null, null);

        private Task<IEnumerable<Operation>> AddMediaCatalogOperations(MediaCatalogInfo info)
            => MediaCatalogConfiguration(info);

        private async Task<IEnumerable<Operation>> AddDepartmentalAddressBookOperations(AddressBookIndividualConfigurationInfo info)
        {
            string address = (await _serviceRegistry.GetService(ServiceName.AddressBookIndividual)).ServiceEndpoint.ToString();
            return await PostConfigurationAsync(AddressBookIndividualRoutes.AddressBookIndividualRouteHelper(address, "operations"), info, null, null);
        }

        private Task<IEnumerable<Operation>> AddDeviceRestartOperations(DeviceRestartConfigurationInfo info)
            => DeviceRestart(info);

        /// <summary>
        /// Posts a feature's settings to its service's operations route. The device settings, document
        /// box and device users routes read the resubmitted task and the replicated device from the
        /// query (taskId, replicateDeviceId), so these go there when given.
        /// </summary>
        private Task<IEnumerable<Operation>> ExecuteServiceOperationAsync<T>(string route, T configuration, int? taskId = null, string replicateDeviceId = null, Func<T, string> serializer = null)
        {
            // For example, route "…/settings/operations" with taskId 7 and replicateDeviceId "d1"
            // becomes "…/settings/operations?taskId=7&replicateDeviceId=d1"; AddQueryString
            // URL-encodes each value and picks "?" or "&" for it.
            if (taskId.HasValue)
            {
                route = QueryHelpers.AddQueryString(route, "taskId", taskId.Value.ToString());
            }
            // An empty string is not null, so it is still added as an empty replicateDeviceId
            // value.
            if (replicateDeviceId != null)
            {
                route = QueryHelpers.AddQueryString(route, "replicateDeviceId", replicateDeviceId);
            }
            // The serializer is passed on unchanged; the only caller here, the device settings
            // step, never gives one.
            return PostConfigurationAsync(route, configuration, serializer, null);
        }
        #endregion

        #region Feature models of a task (GetAutomaticConfigurationDetail)
        /// <summary>
        /// Posts the task's operations to a service's model route and reads the model it builds of them.
        /// </summary>
        private Task<T> GetAutomaticConfigurationInfo<T>(string route, List<Operation> operations, Func<string, T> parse = null)
            => PostOperationsAsync(route, operations, parse);

        // The services answer with the model written under its data member names, or null when the
        // task holds none of their operations.
        private static DeviceSettingsConfigurationInfo ModifyJsonForDeviceSettings(string json)
            => JsonHelpers.CreateFromJsonString<DeviceSettingsConfigurationInfo>(json);

        private static MessageBoardConfigurationInfo ModifyJsonForMessageBoard(string json)
            => JsonHelpers.CreateFromJsonString<MessageBoardConfigurationInfo>(json);

        private static FirmwareUpgradeConfigurationInfo ModifyJsonForFirmwareUpgrade(string json)
            => JsonHelpers.CreateFromJsonString<FirmwareUpgradeConfigurationInfo>(json);

        /// <summary>
        /// Device users is read the same way as the settings above, straight from the service's
        /// JSON.
        /// </summary>
        private static DeviceUsersConfigurationInfo ModifyDeviceUsersResponse(string json)
            => JsonHelpers.CreateFromJsonString<DeviceUsersConfigurationInfo>(json);

        /// <summary>
        /// The certificate service answers a task with no operations with a message ("Model is
        /// empty") instead of a model; that leaves the certificate section unset.
        /// </summary>
        private static CertificateConfigurationInfo ModifyCertificateResponse(string json)
        {
            // A null or blank body returns null at once. A JSON string such as "Model is empty"
            // parses to a JValue rather than a JObject, so it returns null too. A body that is not
            // JSON at all makes JToken.Parse throw.
            if (string.IsNullOrWhiteSpace(json) || !(JToken.Parse(json) is JObject))
            {
                return null;
            }
            // Only a JSON object reaches this line to be read as the certificate model.
            return JsonHelpers.CreateFromJsonString<CertificateConfigurationInfo>(json);
        }
        #endregion
    }
}
