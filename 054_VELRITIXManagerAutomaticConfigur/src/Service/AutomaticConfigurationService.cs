/*
 * Accepts uploaded configuration packages, either a single XML file or a ZIP archive that may be
 * password-protected, and checks their XML checksums and file version before returning a template.
 * It also writes templates back out as files and turns a template into task-manager operations
 * that are scheduled through the task manager client. ApplyConfigurationToDevices is the main
 * path: it may first schedule a restart-first task of create-session, restart and destroy-session
 * operations, and it stops early when cloud access requests are pending. Otherwise
 * GenerateAutomaticTemplateOperations builds the operation list by calling one GenerateOperations
 * overload per feature block. EditConfigurationTask reverses this, reading a stored task's
 * operation names to rebuild devices, restart sequence and include flags. Cloud access setup finds
 * or registers a service id through HTTP calls to the configured URL, and most collaborators come
 * from the IoC container at call time.
 */
using VELRITIX.Manager.AutomaticConfiguration.FileParser;
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Utility.FeatureSupport;
using OBROVIK.Utility.Communication.Clients.Abstract;
using VELRITIX.DataAccess.Data;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.Service.Auth.Abstract;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CloudAccessRequest;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.Device.Products;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.Logging;
using VELRITIX.Utility.DomainModel.LogSetting.Settings;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using VELRITIX.Utility.DomainModel.Processor;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using VELRITIX.Utility.DomainModel.SystemLog;
using VELRITIX.Utility.DomainModel.Templates;
using VELRITIX.Utility.DomainModel.UserCatalog;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Common.AutomaticConfiguration.Settings.Abstract;
using OBROVIK.Utility.Communication.Extensions;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.DomainModel.TaskManager.Enums;
using Quartz;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    /// <inheritdoc/>
    public partial class AutomaticConfigurationService : IAutomaticConfigurationService
    {
        #region private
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
        // The other parts of this class name the same clients so.
        private IRegistryClient _serviceRegistry => serviceRegistry;
        /// <summary>
        /// These aliases return the same injected instances, so every name used in this class
        /// reaches one shared registry client and one shared task manager client.
        /// </summary>
        private IRegistryClient m_registryService => serviceRegistry;
        /// <summary>
        /// Reading this alias always gives the constructor's taskManagerClient, so scheduling
        /// through either name lands on the same client.
        /// </summary>
        private ITaskManagerClient _taskManagerService => taskManagerClient;

        #endregion

        #region ctor
        /// <summary>
        /// Initializes automatic configuration service.
        /// </summary>
        /// <param name="logger">The logger.</param>
        public AutomaticConfigurationService(
            ILogger<AutomaticConfigurationService> logger,
            IRegistryClient serviceRegistry,
            ITaskManagerClient taskManagerClient)
        {
            // Each dependency is null-checked once here, so no later method needs a null check on
            // logger, serviceRegistry or taskManagerClient; a missing one fails construction with
            // ArgumentNullException.
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.serviceRegistry = serviceRegistry ?? throw new ArgumentNullException(nameof(serviceRegistry));
            this.taskManagerClient = taskManagerClient ?? throw new ArgumentNullException(nameof(taskManagerClient));
        }

        #endregion

        /// <inheritdoc/>
        public bool ValidateChecksum(IFormFile package, string password)
        {
            // An empty or missing upload is rejected before any stream is opened, so the zip and
            // xml branches can assume readable content.
            if (package == null || package.Length == 0)
                return false;

            // The parser is used only inside ProcessChecksumStream, where it reads the feature
            // service from each XML copy before the checksum is checked.
            var fileParser = new FileParser.FileParser();
            // The extension comparisons below are exact and case-sensitive, so a name such as
            // "CONFIG.ZIP" matches neither branch and the method returns false.
            var extension = Path.GetExtension(package.FileName);

            try
            {
                // Whether the whole archive is treated as encrypted depends only on the first
                // entry's IsCrypted flag.
                if (extension == ".zip")
                {
                    using (var stream = package.OpenReadStream())
                    {
                        using (var inputStream = new ZipInputStream(stream))
                        {
                            // For an archive with no entries GetNextEntry returns null, the
                            // IsCrypted read throws, and the catch below turns that into false.
                            var entity = inputStream.GetNextEntry();

                            if (!entity.IsCrypted)
                            {
                                // Every entry is opened, but only names ending in ".xml" are
                                // checksum-checked; other files in the archive do not affect the
                                // result.
                                using (var archive = new ZipArchive(stream, ZipArchiveMode.Read))
                                {
                                    // Starts true, so an archive with no XML entries at all
                                    // validates as true.
                                    bool isValid = true;

                                    foreach (var file in archive.Entries)
                                    {
                                        var s = file.Open();
                                        if (file.FullName.EndsWith(".xml"))
                                        {
                                            // Using &= keeps checking the remaining entries after
                                            // a failure, and the result is true only if every XML
                                            // entry passes. Example: with entries a.xml passing
                                            // and b.xml failing, isValid ends false.
                                            isValid &= ProcessChecksumStream(s, fileParser);
                                        }
                                    }

                                    return isValid;
                                }
                            }
                            else //Encrypted (password protected) Zip
                            {
                                // The password-protected branch switches to SharpZipLib's ZipFile,
                                // which can decrypt entries once Password is set.
                                using (var zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(stream))
                                {
                                    using (ZipInputStream zis = new ZipInputStream(stream))
                                    {
                                        bool isValid = true;

                                        // The password must be assigned before enumerating,
                                        // because GetInputStream needs it to decrypt each entry. A
                                        // wrong or null password makes reading throw, which the
                                        // catch reports as false.
                                        zf.Password = password;

                                        foreach (ZipEntry entry in zf)
                                        {
                                            using (Stream zs = zf.GetInputStream(entry))
                                            {
                                                if (entry.Name.EndsWith(".xml"))
                                                {
                                                    // Same all-must-pass rule as the unencrypted branch:
                                                    // one failing XML entry makes the whole package
                                                    // invalid.
                                                    isValid &= ProcessChecksumStream(zs, fileParser);
                                                }
                                            }
                                        }

                                        return isValid;
                                    }
                                }
                            }
                        }
                    }
                }

                // A plain XML upload is checked as one document, with no archive handling.
                if (extension == ".xml")
                {
                    using (var stream = package.OpenReadStream())
                    {
                        return ProcessChecksumStream(stream, fileParser);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the full exception text, so callers get false for
                // both a bad checksum and an unreadable package and cannot tell the two apart.
                logger.LogError("ValidateChecksum(): Provided package is not valid. Exception was thrown {0}", ex.ToString());
            }

            // Reached for extensions other than ".zip" or ".xml", and after any exception.
            return false;
        }

        /// <inheritdoc/>
        public AutomaticConfigurationTemplate LoadFromFile(
            IFormFile package,
            string[] deviceIds,
            string password)
        {
            // Device status is looked up before the package is examined, from the first device
            // whose FilterInfo is not null. With an empty deviceIds array, or ids that have no
            // filter info, status stays null.
            DeviceStatus? status = IoC.Instance().Get<IDeviceDataAccess>()
                .GetFullDeviceFilterInfo(deviceIds)
                .FirstOrDefault(info => info.FilterInfo != null)
                ?.FilterInfo.Status;

            if (status == null)
            {
                // A missing status becomes a TimeoutException, and this happens even for a null
                // package, because the package check only comes afterwards.
                throw new TimeoutException("Operation has timed out");
            }

            if (package == null || package.Length == 0)
                return null;

            // A fresh builder and parser are created per call and handed to the loader methods, so
            // no parse state is carried between uploads.
            IAutomaticConfigurationTemplateBuilder templateBuilder = new AutomaticConfigurationTemplateBuilder();
            IFileParser parser = new FileParser.FileParser();

            // The guard above already ensures Length > 0, so this condition always holds here.
            if (package.Length > 0)
            {
                string extension = Path.GetExtension(package.FileName);

                if (extension == ".zip")
                {
                    // Only the zip path takes the password; plain XML uploads cannot be encrypted.
                    return LoadTemplateFromCompressedFile(templateBuilder, parser, package, deviceIds, password);
                }

                if (extension == ".xml")
                {
                    return LoadTemplateFromFile(templateBuilder, parser, package, deviceIds);
                }
            }

            // Any other extension yields null, the same as an empty package.
            return null;
        }

        /// <inheritdoc/>
        public MemoryStream SaveToFile(
            AutomaticConfigurationTemplate model
            , string[] deviceIds,
            int? taskId)
        {
            // A null model yields null rather than an empty stream.
            if (model == null)
                return null;

            IAutomaticConfigurationFileBuilder fileBuilder = new AutomaticConfigurationFileBuilder();

            // The proxy data is added before Build, so it is part of the generated file.
            fileBuilder.AddProxy(model);

            // TaskDefinitionInfo must be non-null here; its ReplicateDeviceId is passed to the
            // builder along with the target device ids and the optional task id.
            var replicatedDeviceId = model.TaskDefinitionInfo.ReplicateDeviceId;

            // The MemoryStream comes straight from the builder, so the caller owns it and is
            // responsible for disposing it.
            var configFile = fileBuilder
                .Build(deviceIds, replicatedDeviceId, taskId);

            return configFile;
        }

        /// <inheritdoc/>
        public async Task<DeviceSettingsSectionsValues> LoadDeviceSettingsFromDevice(
            string deviceId)
        {
            // A loader is created per call for one device, and its result carries an error code
            // instead of throwing.
            var loader = new DeviceSettingsLoader(deviceId);
            var result = await loader.Execute();

            // Any error code other than NoError is turned into a DeviceException that carries the
            // loader's message, code and numeric error code, so callers receive either settings or
            // an exception, never a partial result.
            if (result.ErrorCode != (int)ErrorCodes.NoError)
            {
                throw new DeviceException(
                    result.Message,
                    result.Code,
                    (int)result.ErrorCode);
            }

            return result.Result;
        }

        /// <inheritdoc/>
        public async Task<int> ApplyConfigurationToDevices(
            int? taskId,
            AutomaticConfigurationTemplate completeConfigurationModel,
            string loggedUser)
        {
            try
            {
                // loggedUser must be a decimal integer string. Otherwise int.Parse throws, the
                // catch below logs it, and the method returns 0 without scheduling anything.
                var signedInUserId = int.Parse(loggedUser);

                // Only the first element of the restart sequence matters for the pre-task. A
                // sequence that merely contains RESTART_AS_FIRST further down does not trigger it.
                IEnumerable<DeviceRestartType> restartSequence = completeConfigurationModel.TaskDefinitionInfo.DeviceRestartSequence;

                if (restartSequence != null && restartSequence.Any())
                {
                    if (restartSequence.First() == DeviceRestartType.RESTART_AS_FIRST)
                    {
                        var ops = new List<Operation>();

                        // Maps device id to configuration id. Duplicate device ids make
                        // ToDictionary throw, which ends the call with 0.
                        var configuratorIds = completeConfigurationModel.Devices.ToDictionary(device => device.DeviceId, device => device.ConfigurationId);

                        // NOTE: Create user sessions
                        foreach (var deviceId in configuratorIds.Keys)
                        {
                            // The cache entry for each configuration id is cleared now, while the
                            // operations are being built, not when the scheduled task later runs.
                            await IoC.Instance().Get<ICacheApiClient>().ClearAsync(configuratorIds[deviceId]);

                            // Each device gets its own session for the signed-in user with
                            // SettingReadWrite permission. This is the only place where the parsed
                            // user id is used.
                            CreateSessionOperation createSession = new CreateSessionOperation
                            {
                                DeviceId = deviceId,
                                ConfigurationId = configuratorIds[deviceId],
                                UserId = signedInUserId,
                                UserPermissions = new List<int>()
                                {
                                    (int)LocalPermissions.SettingReadWrite
                                }
                            };

                            ops.Add(createSession);
                        }

                        // A single restart operation covers all devices, ordered by the incoming
                        // taskId, which may be null.
                        RestartOperation forcedRestart = new RestartOperation()
                        {
                            Order = taskId,
                            DeviceIds = configuratorIds.Keys.ToList()
                        };

                        forcedRestart.SetRequestType(DeviceRestartType.RESTART_AS_FIRST);

                        // The list is built as all create-session operations, then the one
                        // restart, then all destroy-session operations added by the loop below.
                        ops.Add(forcedRestart);

                        // One destroy-session operation per configuration id, carrying the same
                        // Order as the restart, closes each session opened above.
                        foreach(var deviceId in configuratorIds.Keys)
                        {
                            DestroySessionOperation destroyOp = new DestroySessionOperation()
                            {
                                Order = taskId,
                                ConfigurationId = configuratorIds[deviceId]
                            };

                            ops.Add(destroyOp);


                        }

                        // The restart-first task is scheduled 15 minutes ahead of the current
                        // time.
                        ScheduleTaskRequest restartRequest = new ScheduleTaskRequest()
                        {
                            ScheduleRequest = new ScheduleRequest()
                            {
                                ScheduleTime = DateTimeOffset.Now.AddMinutes(15),
                                Type = InvocationType.OnScheduledTime.ToString()
                            },
                            Operations = ops
                        };

                        var applyConfigurationTaskId = await this.taskManagerClient.ScheduleTask(restartRequest);


                        // taskId is replaced by the new task's id, so the pending check and the
                        // early return below use the restart task rather than the caller's value.
                        taskId = applyConfigurationTaskId;
                    }
                }

                // The cloud access processor is resolved from the IoC container on each call.
                ICloudAccessRequestProcessor cloudAccessProcessor = IoC.Instance().Get<ICloudAccessRequestProcessor>();

                if (cloudAccessProcessor.HasPendingCloudAccessRequests(
                    taskId,
                    completeConfigurationModel.Devices.Select(device => device.DeviceId)))
                {
                    // When requests are pending, the template task is not scheduled and the
                    // current taskId is returned. Example: no restart-first pre-task and a null
                    // taskId gives 0 through ZeroWhenNull.
                    return taskId.ZeroWhenNull();
                }

                // The template operations are generated with no user id
                // (GenerateApplyAutomaticTemplateTask passes null), so their sessions carry no
                // UserId.
                var request = await GenerateApplyAutomaticTemplateTask(completeConfigurationModel);

                int ticketId = await this.taskManagerClient.ScheduleTask(request);

                // The caller gets the template task's ticket id, not the restart task's id.
                return ticketId;
            }
            catch (Exception ex)
            {
                // Every exception in this method is logged and turned into a 0 return, so 0 means
                // nothing was scheduled or the scheduling failed.
                logger.LogError("{0}", ex.ToString());
            }
            return 0;
        }

        #region Bussiness logic private methods
        /// <summary>
        /// Wraps the template operations in a task scheduled 10 seconds from now, always passing a
        /// null signed-in user id.
        /// </summary>
        private async Task<ScheduleTaskRequest> GenerateApplyAutomaticTemplateTask(
            AutomaticConfigurationTemplate configurationModel)
        {
            return new ScheduleTaskRequest()
            {
                ScheduleRequest = new ScheduleRequest()
                {
                    ScheduleTime = DateTimeOffset.Now.AddSeconds(10),
                    Type = InvocationType.OnScheduledTime.ToString()
                },
                Operations = await GenerateAutomaticTemplateOperations(configurationModel, null)
            };
        }

        /// <summary>
        /// Blocks are appended in a fixed order and each restart type is recorded next to its
        /// block. The registration flag is read from TaskDefinitionInfo, the other flags from Data,
        /// so Data must be non-null.
        /// </summary>
        private async Task<IEnumerable<Operation>> GenerateAutomaticTemplateOperations(
            AutomaticConfigurationTemplate configurationModel,
            int? signedInUserId)
        {
            List<Operation> operations = new List<Operation>();
            var infoModels = configurationModel.TaskDefinitionInfo;
            List<DeviceRestartType> deviceRestartSequence = new List<DeviceRestartType>();

            if (configurationModel.TaskDefinitionInfo.IncludesRegistrationInfo)
            {
                operations.AddRange(await GenerateOperations(infoModels.RegistrationSettings, signedInUserId));
            }

            // Device settings are added early, but device users for the same flag come later (see
            // below), so job settings sit between them.
            if (configurationModel.Data.IncludesDeviceSettingsInfo)
            {
                deviceRestartSequence.Add(DeviceRestartType.RESTART_DEVICESETTING);
                operations.AddRange(await GenerateOperations(infoModels.DeviceSettingsSettings, signedInUserId, null));
            }

            if (configurationModel.Data.IncludesCertificateInfo)
            {
                // The named argument picks the certificate overload; its ScheduleTaskRequest
                // parameter is not read.
                operations.AddRange(await GenerateOperations(infoModels.CertificateSettings, scheduledTaskRequest: null));
            }

            if (configurationModel.Data.IncludesAddressbookInfo)
            {
                // Both the full address book and the individual address book overloads run under
                // one flag, and each returns nothing when its own info is disabled.
                deviceRestartSequence.Add(DeviceRestartType.RESTART_ADDRESSBOOK);
                operations.AddRange(await GenerateOperations(infoModels.AddressbookSettings));
                operations.AddRange(await GenerateOperations(infoModels.AddressBookIndividualSettings));
            }

            // The four restart types in this block are added whenever the flag is set, even if the
            // matching sub-settings turn out disabled and produce no operations.
            if (configurationModel.Data.IncludesDeviceControlInfo)
            {
                deviceRestartSequence.Add(DeviceRestartType.RESTART_HIDDENINFO);
                operations.AddRange(await GenerateOperations(infoModels.HiddenInfoSettings));

                deviceRestartSequence.Add(DeviceRestartType.RESTART_CLOUDACCESS);
                operations.AddRange(await GenerateOperations(infoModels.CloudAccessSettings));

                deviceRestartSequence.Add(DeviceRestartType.RESTART_REMOTEURLS);
                operations.AddRange(await GenerateOperations(infoModels.RemoteServicesUrlSettings));

                deviceRestartSequence.Add(DeviceRestartType.RESTART_MEDIACATALOG);
                operations.AddRange(await GenerateOperations(infoModels.MediaCatalogSettings));

                operations.AddRange(await GenerateOperations(infoModels.BackgroundImagesSettings, signedInUserId));
                
                operations.AddRange(await GenerateOperations(infoModels.OptionalFunctionsSettings));
            }

            if (configurationModel.Data.IncludesJobSettingsInfo)
            {
                operations.AddRange(await GenerateOperations(infoModels.JobAccountingSettings));
                operations.AddRange(await GenerateOperations(infoModels.MessageBoardSettings));
                operations.AddRange(await GenerateOperations(infoModels.DocumentBoxSettings, signedInUserId, null));
            }

            // This second check of IncludesDeviceSettingsInfo adds the device users upload and
            // RESTART_DEVICESERVICES after the job settings.
            if (configurationModel.Data.IncludesDeviceSettingsInfo)
            {
                deviceRestartSequence.Add(DeviceRestartType.RESTART_DEVICESERVICES);
                operations.AddRange(await GenerateOperations(infoModels.DeviceUsersSettings, signedInUserId, null));
            }

            if (configurationModel.Data.IncludesFirmwareInfo)
            {
                operations.AddRange(await GenerateOperations(infoModels.FirmwareUpgradeSettings));
            }

            if (configurationModel.Data.IncludesHyPasInfo)
            {
                operations.AddRange(await GenerateOperations(infoModels.HyPASSettings));
            }

            if (configurationModel.Data.IncludesRestartInfo)
            {
                operations.AddRange(await GenerateOperations(infoModels.RestartSettings));
            }

            // RESTART_AS_LAST is always the final entry. Example: a template with only address
            // book data yields [RESTART_ADDRESSBOOK, RESTART_AS_LAST].
            deviceRestartSequence.Add(DeviceRestartType.RESTART_AS_LAST);

            // The restart job operation is always the last operation, carrying the replicate
            // device id and the collected sequence. GetTaskInfoFromOperations reads this operation
            // back.
            operations.Add(new InvokeDeviceRestartJobOperation(infoModels.ReplicateDeviceId, deviceRestartSequence));

            return operations;
        }

        /// <summary>
        /// Every GenerateOperations overload returns an empty list for null or disabled info, so
        /// callers can call AddRange without checking first.
        /// </summary>
        private async Task<IEnumerable<Operation>> GenerateOperations(
            SendDataTaskConfigurationInfo info)
        {
            var operations = new List<Operation>();

            if (info != null && info.Enabled)
            {
                operations.Add(new TcpSendDataOperation(info.DeviceIds, info.XmlData));
            }

            // Task.FromResult is already complete, so this await returns at once and no real
            // asynchronous work happens here.
            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Builds the remote-config update operations for DeviceRemoteServicesSettings.
        /// </summary>
        private async Task<IEnumerable<Operation>> GenerateOperations(
            DeviceRemoteServicesSettings info)
        {
            var operations = new List<Operation>();

            // DeviceRemoteConfigUpdateOperations is enumerated into the list, so whatever
            // operations it yields are added in its own order.
            if (info != null && info.Enabled)
            {
                // Set configuration data
                operations.AddRange(new DeviceRemoteConfigUpdateOperations(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="CertificateConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The model.</param>
        /// <param name="scheduledTaskRequest">Visibility control full object.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(
            CertificateConfigurationInfo info,
            ScheduleTaskRequest scheduledTaskRequest)
        {
            // Builds certificate assignment operations for CertificateConfigurationInfo, in a
            // fixed order by category.
            List<Operation> operations = new List<Operation>();

            // When info is enabled every category collection is enumerated, so each one must be
            // non-null; an empty collection simply adds nothing.
            if (info != null && info.Enabled)
            {
                // Operations follow this fixed category order (generic, OpenAPI, application
                // authentication, IPsec, file verification, discovery, printing, trusted list, CA
                // list, install, revoked), whatever order the certificates had elsewhere.
                foreach (var certificate in info.GenericFunctionCertificates)
                {
                    operations.Add(new AssignForHiddenFunctionCertificateOperation(certificate));
                }

                foreach (var certificate in info.OpenApiCertificates)
                {
                    operations.Add(new AssignForOpenAPICertificateOperation(certificate));
                }

                foreach (var certificate in info.ApplicationAuthenticationCertificates)
                {
                    operations.Add(new AssignForApplicationAuthenticationCertificateOperation(certificate));
                }

                foreach (var certificate in info.IPsecOperationCertificates)
                {
                    operations.Add(new AssignForIPsecCommunicationOperation(certificate));
                }

                foreach (var certificate in info.FileVerificationCertificates)
                {
                    operations.Add(new AssignForFileVerificationCertificateOperation(certificate));
                }

                foreach (var certificate in info.DiscoveryServiceCertificates)
                {
                    operations.Add(new AssignForDiscoveryServiceOperation(certificate));
                }

                foreach (var certificate in info.PrintingCertificates)
                {
                    operations.Add(new AssignForPrintingCertificateOperation(certificate));
                }

                foreach (var certificate in info.TrustedListCertificates)
                {
                    operations.Add(new AssignForTrustedListOperation(certificate));
                }

                foreach (var certificate in info.CAListCertificates)
                {
                    operations.Add(new AssignForCAServerTrustListOperation(certificate));
                }

                foreach (var certificate in info.InstallCertificates)
                {
                    operations.Add(new InstallclientCertificateOperation(certificate));
                }

                // Revoked certificates come last, after every assignment and install operation.
                foreach (var revokedCertificate in info.RevokedTrustedCertificates)
                {
                    operations.Add(new AssignClientCertificatesWhenRevokeOperation(revokedCertificate));
                }
            }

            return operations;
        }

        /// <summary>
        /// Retrieves restart operation from <see cref="TaskDefinitionConfigurationInfo"/> and
        /// <see cref="DeviceSettingsConfigurationInfo"/> instance.
        /// </summary>
        /// <param name="taskInfo"> The <see cref="TaskDefinitionConfigurationInfo"/> model that contains
        /// the information for the task definition.
        /// </param>
        /// <param name="deviceSettingsInfo"> The <see cref="DeviceSettingsConfigurationInfo"/> model that contains
        /// the information for device settings.
        /// </param>
        /// <returns>RestartType enum</returns>
        private async Task<RestartType?> GenerateDeviceRestartType(TaskDefinitionConfigurationInfo taskInfo, DeviceSettingsConfigurationInfo deviceSettingsInfo)
        {
            // True only when some section is named exactly "ANALOGFAX_OPT" or
            // "ADVANCED_PERIPHERAL". Example: sections ["NETWORK", "ADVANCED_PERIPHERAL"] gives
            // true.
            bool automaticTemplateContainsDeviceSettingsToRestart = deviceSettingsInfo != null && deviceSettingsInfo.DeviceSettingsSections
                .Any(sectionName => new string[] { "ANALOGFAX_OPT", "ADVANCED_PERIPHERAL" }
                .Any(targetName => targetName == sectionName.SectionName));

            if (automaticTemplateContainsDeviceSettingsToRestart && taskInfo.DeviceRestartSequence != null)
            {
                // With such a section and a known sequence, the result is RESTART_AS_FIRST if the
                // sequence contains it anywhere, otherwise RESTART_AS_LAST.
                return taskInfo.DeviceRestartSequence.Contains(DeviceRestartType.RESTART_AS_FIRST) ? RestartType.RESTART_AS_FIRST : RestartType.RESTART_AS_LAST;
            }

            // No restart-triggering section, or a null restart sequence, gives null.
            return await Task.FromResult((RestartType?)null);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="AddressBookConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="AddressBookConfigurationInfo"/> model that contains the configuration informations for the address book</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(AddressBookConfigurationInfo info)
        {
            var operations = new List<Operation>();

            // The whole address book info goes into one replace operation, whatever devices it
            // lists.
            if (info != null && info.Enabled)
            {
                operations.Add(new ReplaceAddressBookOperation(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="FirmwareUpgradeConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="FirmwareUpgradeConfigurationInfo"/> model that contains the information for performed the firmware upgrade
        /// operation.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(FirmwareUpgradeConfigurationInfo info)
        {
            var operations = new List<Operation>();

            // Firmware is only scheduled when the compressed image is present and non-empty; an
            // enabled entry with no data is skipped.
            if (info != null
                && info.Enabled
                && info.CompressedFirmwareBase64 != null
                && info.CompressedFirmwareBase64.Length > 0)
            {
                operations.Add(new UpdateFirmwareOperation(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="DeviceSettingsConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="DeviceSettingsConfigurationInfo"/> model that contains the information for the device settings.</param>
        /// <param name="signedInUserId">Id of the signed in user.</param>
        /// <param name="loggedUser">The logged user.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(
            DeviceSettingsConfigurationInfo info,
            int? signedInUserId,
            string loggedUser)
        {
            var operations = new List<Operation>();

            // Both a null and an empty section list are skipped.
            if (info != null && info.Enabled && info.DeviceSettingsSections != null && info.DeviceSettingsSections.Count() > 0)
            {
                // One session is opened for the first device id only, with SettingReadWrite and
                // the given user id; with an empty DeviceIds list, DeviceId is null.
                operations.Add(new CreateSessionOperation()
                {
                    DeviceId = info.DeviceIds.FirstOrDefault(),
                    UserId = signedInUserId,
                    UserPermissions = new List<int>
                    {
                        (int)LocalPermissions.SettingReadWrite
                    }
                });

                // The upload follows its session in the list and carries the whole info, including
                // every section.
                operations.Add(new UploadDeviceSettingsOperation(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="OptionalFunctionsConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="OptionalFunctionsConfigurationInfo"/> model that contains the configuration for optional functions.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(OptionalFunctionsConfigurationInfo info)
        {
            var operations = new List<Operation>();

            // For each device id, the operations are added in pairs: session, then upload.
            if (info != null && info.Enabled && info.UploadData != null && info.UploadData.Length > 0)
            {
                foreach (var deviceId in info.DeviceId)
                {
                    // The device's cache entry is cleared while operations are generated, before
                    // they are scheduled.
                    await IoC.Instance().Get<ICacheApiClient>().ClearAsync(deviceId);

                    operations.Add(new CreateSessionOperation()
                    {
                        DeviceId = deviceId,
                        UserPermissions = new List<int>
                        {
                            (int)LocalPermissions.SettingReadWrite
                        }
                    });

                    // The optional-functions data is sent through the same upload operation type
                    // as the HyPAS block.
                    operations.Add(new UploadHyasOperation(deviceId, info));
                }
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="HyPASConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="HyPASConfigurationInfo"/> model that contains the information to upload a .hypas file to a device.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(HyPASConfigurationInfo info)
        {
            var operations = new List<Operation>();

            if (info != null
                && info.Enabled
                && info.UploadData != null
                && info.UploadData.Length > 0)
            {
                // Same per-device pattern as optional functions: clear cache, open a
                // SettingReadWrite session, then upload for that device.
                foreach (var deviceId in info.DeviceId)
                {
                    await IoC.Instance().Get<ICacheApiClient>().ClearAsync(deviceId);

                    operations.Add(new CreateSessionOperation()
                    {
                        DeviceId = deviceId,
                        UserPermissions = new List<int>
                        {
                            (int)LocalPermissions.SettingReadWrite
                        }
                    });

                    operations.Add(new UploadHyasOperation(deviceId, info));
                }
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="MessageBoardConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="MessageBoardConfigurationInfo"/> model that contains the information of the message board.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(MessageBoardConfigurationInfo info)
        {
            var operations = new List<Operation>();

            if (info != null && info.Enabled)
            {
                // Each device gets a session with SettingReadWriteAccessJobLog and no UserId, then
                // its own replace operation.
                foreach (var deviceId in info.DeviceIds)
                {
                    operations.Add(new CreateSessionOperation()
                    {
                        DeviceId = deviceId,
                        UserPermissions = new List<int>
                        {
                            (int)LocalPermissions.SettingReadWriteAccessJobLog
                        }
                    });

                    operations.Add(new ReplaceMessageBoardOperation(deviceId, info));
                }
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Gets the operations.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="signedInUserId">Id of the signed in user.</param>
        /// <param name="loggedUser">The logged user.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(DeviceUsersConfigurationInfo info, int? signedInUserId, string loggedUser)
        {
            var operations = new List<Operation>();

            // Nothing is added unless Properties has at least one entry.
            if (info != null && info.Properties != null && info.Properties.Count > 0 && info.Enabled)
            {
                // The session uses AddressRegistration permission and only the first device id,
                // like the device settings overload.
                operations.Add(new CreateSessionOperation()
                {
                    DeviceId = info.DeviceIds.FirstOrDefault(),
                    UserId = signedInUserId,
                    UserPermissions = new List<int>
                    {
                        (int)LocalPermissions.AddressRegistration
                    }
                });

                operations.Add(new UploadDeviceUsersOperation(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="DeviceRestartConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="DeviceRestartConfigurationInfo"/> model that contains the information to restart the device.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(DeviceRestartConfigurationInfo info)
        {
            var operations = new List<Operation>();

            if (info != null && info.Enabled)
            {
                // The restart operation is built from the whole info object.
                operations.Add(new RestartOperation(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="DeviceRegistrationConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="DeviceRegistrationConfigurationInfo"/> model that contains the information for the device's registration</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(
            DeviceRegistrationConfigurationInfo info,
            int? signedInUserId)
        {
            var operations = new List<Operation>();

            if (info != null && info.Enabled)
            {
                // ConfigurationId is set only on this session, and GetDeviceOperationsFromTask
                // later reads it back to rebuild the device list.
                operations.Add(new CreateSessionOperation()
                {
                    ConfigurationId = info.ConfigurationId,
                    DeviceId = info.DeviceId,
                    UserId = signedInUserId,
                    UserPermissions =
                        new List<int>
                        {
                            (int)LocalPermissions.SettingReadWrite
                        }
                });

                // The UpdateDeviceInformation operation added here is what the reverse mapping
                // uses to set ReplicateDeviceId and the registration include flag.
                operations.Add(new UploadDeviceInformationOperation(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from <see cref="DocumentBoxConfigurationInfo"/> instance
        /// </summary>
        /// <param name="info">The <see cref="DocumentBoxConfigurationInfo"/> model that contains the information for the document box settings</param>
        /// <param name="signedInUserId">Id of the signed in user.</param>
        /// <param name="loggedUser">The logged user.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(
            DocumentBoxConfigurationInfo info,
            int? signedInUserId,
            string loggedUser)
        {
            var operations = new List<Operation>();

            if (info != null && info.Enabled)
            {
                // Each device gets a DocumentBoxReadWriteAccess session for the given user,
                // followed by its own document box upload.
                foreach (var deviceId in info.DeviceIds)
                {
                    operations.Add(
                    new CreateSessionOperation()
                    {
                        DeviceId = deviceId,
                        UserId = signedInUserId,
                        UserPermissions = new List<int>()
                        {
                            (int)LocalPermissions.DocumentBoxReadWriteAccess
                        }
                    });

                    operations.Add(new UploadDocumentBoxOperation(deviceId, info));
                }
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Gets the operations.
        /// </summary>
        /// <param name="info">The <see cref="TcpSendDataConfigurationInfo"/> model that contains the information for sending data throught TCP.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(TcpSendDataConfigurationInfo info)
        {
            var operations = new List<Operation>();

            if (info != null && info.Enabled)
            {
                // The whole info is wrapped in one TCP send operation.
                operations.Add(new TcpSendDataOperation(info));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from the settings applied to cloud access in <see cref="CloudAccessInfo"/> instance.
        /// </summary>
        /// <param name="info">The <see cref="CloudAccessInfo"/> model that contains the information for applying settings for cloud access.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(CloudAccessInfo info)
        {
            var operations = new List<Operation>();

            // A null or empty Url skips cloud access entirely.
            if (info != null && info.Enabled && !String.IsNullOrEmpty(info.Url))
            {
                // Cloud access settings are only uploaded when the model does not support the CAND
                // feature, so the check is negated.
                var isCloudAccessRequired = !FeatureSupportService.IsModelFeatureSupported(
                    info.ModelName,
                    info.ModelFunctionSupport,
                    info.SupportedFunctions,
                    SupportedFeatures.CAND);

                if (isCloudAccessRequired)
                {
                    // Resolving the id may involve HTTP calls and registration (see
                    // GetCloudAccessServiceId); a failed lookup can yield 0.
                    int serviceId = await GetCloudAccessServiceId(info.Url);

                    // A single cloud services operation carries the id as a string and is added
                    // before any per-device operations.
                    operations.Add(new UploadCloudServicesSettingsOperation(serviceId.ToString()));

                    // Models that support COMMAND_CENTER_EXTENSION also get peripheral settings
                    // pushed to each device.
                    if (FeatureSupportService.IsModelFeatureSupported(
                        info.ModelName,
                        info.ModelFunctionSupport,
                        info.SupportedFunctions,
                        SupportedFeatures.COMMAND_CENTER_EXTENSION))
                    {
                        var serviceSettings = new CloudAccessService
                        {
                            ServiceId = serviceId,
                            ServiceName = "com.example.imagenetworkservice",
                            ConnectServer = info.Url,
                        };
                        // The setting values are resolved once, and the same list is placed in
                        // every device's upload.
                        var settingValues = new List<SettingValue>(CommandCenterExtensionResolver.GetCloudAccessSettingValues(serviceSettings));

                        // For each device id, a SettingReadWrite session is followed by an upload
                        // scoped to that single device.
                        foreach (var deviceId in info.DeviceIds)
                        {
                            operations.Add(new CreateSessionOperation()
                            {
                                DeviceId = deviceId,
                                UserPermissions = new List<int>()
                                {
                                    (int)LocalPermissions.SettingReadWrite
                                }
                            });

                            operations.Add(new UploadDeviceSettingsOperation(
                                new DeviceSettingsConfigurationInfo()
                                {
                                    Enabled = true,
                                    DeviceIds = new List<string>() { deviceId },
                                    DeviceSettingsSections = new List<Models.Sections.SectionModel>()
                                    {
                                        new Models.Sections.SectionModel()
                                        {
                                            // This section name is one of the two names
                                            // GenerateDeviceRestartType treats as needing a
                                            // restart.
                                            SectionName = "ADVANCED_PERIPHERAL",
                                            Values = new List<SectionItem>()
                                            {
                                                new SectionItem()
                                                {
                                                    SectionName = "ADVANCED_PERIPHERAL",
                                                    Items = settingValues
                                                }
                                            }
                                        }
                                    }
                                }));
                        }
                    }
                }
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from the settings applied to remote URLs in <see cref="RemoteServicesUrlConfigurationInfo"/> instance.
        /// </summary>
        /// <param name="info">The <see cref="RemoteServicesUrlConfigurationInfo"/> model that contains the information for applying settings for remote URLs.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(RemoteServicesUrlConfigurationInfo info)
        {
            var operations = new List<Operation>();

            // Needs at least one URL value. All four operations are then always added, even for
            // keys that are missing.
            if (info != null && info.UrlValues != null && info.UrlValues.Count() > 0 && info.Enabled)
            {
                // Each key is looked up by exact match, taking the first match; a missing key
                // sends a null value. Example: values containing only ServiceURL send one real
                // value and three nulls.
                operations.Add(new UploadDeviceRemoteUrlOperation(
                    "ServiceURL",
                    info.UrlValues.Where(url => url.Key == "ServiceURL").Select(url => url.Value).FirstOrDefault(),
                    null));

                operations.Add(new UploadDeviceRemoteUrlOperation(
                    "OpenAPIURL",
                    info.UrlValues.Where(url => url.Key == "OpenAPIURL").Select(url => url.Value).FirstOrDefault(),
                    null));

                operations.Add(new UploadDeviceRemoteUrlOperation(
                    "RegistrationCode",
                    info.UrlValues.Where(url => url.Key == "RegistrationCode").Select(url => url.Value).FirstOrDefault(),
                    null));

                operations.Add(new UploadDeviceRemoteUrlOperation(
                    "NetworkServiceCode",
                    info.UrlValues.Where(url => url.Key == "NetworkServiceCode").Select(url => url.Value).FirstOrDefault(),
                    null));
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from the settings applied to media catalog in <see cref="MediaCatalogInfo"/> instance.
        /// </summary>
        /// <param name="info">The <see cref="MediaCatalogInfo"/> model that contains the information for applying settings for the media catalog.</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(MediaCatalogInfo info)
        {
            var operations = new List<Operation>();

            // One upload per catalog item, sent to the device named on the item itself rather than
            // a list on info.
            if (info != null && info.Enabled)
            {
                foreach (var uff in info.Items)
                {
                    operations.Add(new UploadMediaCatalogOperation(uff.MediaCatalogDeviceId, uff));
                }
            }

            return await Task.FromResult(operations);
        }

        /// <summary>
        /// Retrieves post order job operations from the settings applied to address book individual information
        /// </summary>
        /// <param name="info">The <see cref="AddressBookIndividualConfigurationInfo"/> model that contains the information for the address book</param>
        private async Task<IEnumerable<Operation>> GenerateOperations(AddressBookIndividualConfigurationInfo info)
        {
            var operations = new List<Operation>();

            // DeviceIds must be non-null when enabled, since Count() is called on it; an empty
            // list adds nothing.
            if (info != null && info.Enabled && info.DeviceIds.Count() > 0)
            {
                operations.Add(new UploadIndividualAddressBookOperation(info));
            }

            return await Task.FromResult(operations);
        }
        #endregion

        #region Domain Service private methods
        /// <summary>
        /// Gets the cloud access service id.
        /// This method also attempts to register the cloud access server if it doesn't exists yet.
        /// </summary>
        /// <param name="url">The url.</param>
        protected async Task<int> GetCloudAccessServiceId(string url)
        {
            // The cloud access service comes from the IoC container, and its list is copied once
            // with ToList so both the lookup and the catch block work on the same snapshot.
            ICloudAccessService cas = IoC.Instance().Get<ICloudAccessService>();
            IEnumerable<CloudAccessService> services = cas.GetCloudAccessServices().ToList();

            //check if given service url already exists in system. if so return the service id
            foreach (CloudAccessService service in services)
            {
                // Matching is an exact string compare on ConnectServer, and a known URL returns
                // without any network call.
                if (service.ConnectServer == url)
                {
                    return service.ServiceId.ZeroWhenNull();
                }
            }

            GenericCloudResponse response = null;

            // The configured URL itself is queried with GET, carrying the product and service id
            // headers.
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            request.Headers.Add("ServerProductId", "XV");

            // The ServiceId header value is a fixed prefix followed by Base64Encoder applied to
            // that same prefix text.
            string serviceId = "XV-2a3b42-" + Base64Encoder("XV-2a3b42");
            try
            {
                request.Headers.Add("ServiceId", serviceId);

                // A new client is created per call with a 10 second timeout; a timeout throws and
                // is handled by the catch below.
                var client = new HttpClient();

                client.Timeout = TimeSpan.FromSeconds(10);

                HttpResponseMessage responseMessage = await client.SendAsync(request);

                var content = await responseMessage.Content.ReadAsStringAsync();

                // If the body is not a JSON object, response stays null or the next line throws,
                // and control passes to the catch.
                response = Newtonsoft.Json.JsonConvert.DeserializeObject<GenericCloudResponse>(content);

                // A successful reply records the product service under its MinUrl before the
                // returned service id is used.
                cas.AddProductService(response.ServerProductId, response.MinUrl, response.ModelName);

                return response.ServiceId.ZeroWhenNull();
            }
            catch
            {
                // In the catch, response may already be set if deserialization succeeded and only
                // AddProductService failed; the null check below depends on this.
                this.logger.LogWarning("Failed to connect with the cloud access url.");
                this.logger.LogWarning("Checking register url {0} for service id information.", url);
                // If server wasn't able to connect, check the base url to extract the registration code
                string registrationCode = url.Substring(url.LastIndexOf('/') + 1);
                // The registration code is the last path segment, and the base URL is the URL with
                // "/code" removed. Example: ".../reg/ABC" gives code "ABC" and base ".../reg".
                string baseUrl = url.Replace("/" + registrationCode, "");

                // Deferred query over the snapshot: known services whose RegisterServer equals the
                // full URL.
                IEnumerable<CloudAccessService> validServices = services.Where(sample => sample.RegisterServer == url);

                // If base url exists, but registration is different, it removes the service from the system and also the bridge devices
                CloudAccessService serviceFromBaseUrl = services.FirstOrDefault(sample => sample.RegisterServer == baseUrl);
                // A service registered under the base URL has a different registration code, so it
                // is unregistered and its record removed.
                if (serviceFromBaseUrl != null)
                {
                    try
                    {
                        // An unregister failure is only logged, and the finally block deletes the
                        // service record by id either way.
                        await UnregisterCloudAccessService(serviceFromBaseUrl);
                    }
                    catch (Exception ex)
                    {
                        this.logger.LogWarning("Failed to unregister bordrige device.", ex);
                    }
                    finally
                    {
                        cas.DeleteByServiceId(serviceFromBaseUrl.ServiceId);
                    }
                }

                // With no service registered for this exact URL, registration starts with the
                // extracted code. The async void call is not awaited, so this method continues
                // before registration finishes.
                if (validServices.Count() == 0)
                {
                    RegisterCloudAccessService(registrationCode);
                }

                // Without a cloud reply, the first known service for this URL gives the id, or 0
                // when there is none.
                if (response == null)
                {
                    return validServices.FirstOrDefault()?.ServiceId.ZeroWhenNull() ?? 0;
                }

                // With a partial reply, the product service is recorded under the full URL rather
                // than MinUrl.
                cas.AddProductService(response.ServerProductId, url, response.ModelName);

                return response.ServiceId.ZeroWhenNull();
            }
        }

        /// <summary>
        /// Swaps the byte.
        /// </summary>
        /// <param name="input">The input.</param>
        private static uint SwapByte(uint input)
        {
            // Reverses the byte order of a 32-bit value. Example: 0x11223344 becomes 0x44332211.
            uint result = ((input << 24) |
                      ((input << 8) & 0x00FF0000) |
                      ((input >> 8) & 0x0000FF00) |
                       (input >> 24));
            return result;
        }

        private static string Base64Encoder(string input)
        {
            // Null input gives null; any other input gives 8 Base64 characters, because 5 bytes
            // encode to 8 characters with one padding character.
            if (input == null)
            {
                return null;
            }

            // The string's hash code is reinterpreted as unsigned, so negative hash values become
            // large positive ones.
            uint value = (uint)input.GetHashCode();

            byte[] byteArray = BitConverter.GetBytes(value);

            // On a little-endian machine GetBytes followed by ToUInt32 returns the same value, so
            // changedValue is simply the hash with its byte order reversed.
            uint changedValue = SwapByte(BitConverter.ToUInt32(byteArray, 0));
            byteArray = BitConverter.GetBytes(changedValue);
            // The fifth byte is the low byte of changedValue divided by 62. Example: changedValue
            // 620 gives 10, so byte 4 is 10.
            uint base64 = changedValue / 62;
            byte[] base64ByteArray = BitConverter.GetBytes(base64);
            byte[] returnArray = new byte[5];
            // The first four bytes are the swapped value in machine byte order; the fifth is the
            // quotient byte from above.
            Array.Copy(byteArray, 0, returnArray, 0, 4);
            returnArray[4] = base64ByteArray[0];

            return Convert.ToBase64String(returnArray);
        }

        /// <summary>
        /// Registers the cloud access service.
        /// </summary>
        /// <param name="registerUrl">The register URL.</param>
        private async void RegisterCloudAccessService(string registerUrl)
        {
            try
            {
                // The argument is used as the base, and a fixed registration path is appended to
                // it.
                string url = string.Format("{0}/Register/pp-refbridger-01-0001", registerUrl);
                // Returns the raw response body, which is treated below either as a URL or as a
                // login page.
                string secondStage = await GetSecondStageRegistrationUrl(url);

                // A body without "/Login" is used as the second-stage registration URL; a
                // login-style reply ends registration here.
                if (secondStage.Contains("/Login") == false)
                {
                    this.logger.LogInformation("Second stage registration detected. Creating secondStage json object.");
                    await RegisterSecondStage(registerUrl, secondStage);
                }
                else
                {
                    this.logger.LogInformation("Login style registration stage detected.");
                }
            }
            catch (Exception ex)
            {
                // All failures are logged and swallowed. Because this method is async void, the
                // caller cannot observe the outcome or exceptions.
                this.logger.LogWarning(ex, "Failed to register the cloud access service.");
            }
        }

        /// <summary>
        /// Gets the second stage registration URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        private async Task<string> GetSecondStageRegistrationUrl(string url)
        {
            // Headers are collected on a request message only so they can be copied onto the
            // client's default headers, because PostAsJsonAsync sends its own request built from
            // those defaults.
            var request = new HttpRequestMessage(HttpMethod.Post, url);

            var postContent = new { LoginName = "testlogin", Password = "testpass" };

            request.Headers.Add("ServerProductId", "XV");
            request.Headers.Add("ServiceId", "XV-2a3b42-" + Base64Encoder("XV-2a3b42"));
            request.Headers.Add("AutoServiceProvisioning", "TRUE");
            var client = new HttpClient();
            foreach (var header in request.Headers)
            {
                client.DefaultRequestHeaders.Add(header.Key, header.Value);
            }
            // The body is returned whatever the HTTP status, so an error page flows back to the
            // caller as text.
            var response = await client.PostAsJsonAsync<object>(url, postContent);

            var content = await response.Content.ReadAsStringAsync();

            return content;
        }

        /// <summary>
        /// Registers the second stage registration.
        /// </summary>
        /// <param name="originalRegisterUrl">The original register URL.</param>
        /// <param name="secondStageRegisterUrl">The second stage register URL.</param>
        private async Task RegisterSecondStage(string originalRegisterUrl, string secondStageRegisterUrl)
        {
            // As in the first stage, the headers set on this request are copied into client
            // defaults before posting.
            var request = new HttpRequestMessage(HttpMethod.Post, secondStageRegisterUrl);

            // CallbackUrl points back to the original registration URL passed in by the caller.
            var postContent = new
            {
                ProductID = "3110144",
                MacAddress = "",
                HostName = "",
                MnpUserId = "<MNP_USER_ID>",
                MnpPassword = "<MNP_PASSWORD>",
                Email = "user@domain.example",
                ProductType = "ProtypeXX",
                AreaInfo = "JPN",
                FirewareVersion = "0.1.2.3",
                ProductInstallVersion = "02-1234-1234-1234",
                Locale = "ja",
                LogParam = "",
                CallbackUrl = originalRegisterUrl,
                BridgeDeviceRegistrationApi = "Cms/Api/Smm/RegisterBridgeDevice"
            };

            // Filling the headers for the registration
            request.Headers.Add("ServerProductId", "XV");
            // Product and service id header values use the same prefix-plus-Base64Encoder scheme
            // as elsewhere.
            request.Headers.Add("BridgeDeviceProductId", "26C334-" + Base64Encoder("26C334"));
            request.Headers.Add("CustomRequestHeader", "CloudAccess");
            request.Headers.Add("VendorServiceName", "com.example.imagenetworkservice");
            request.Headers.Add("VendorServicePort", "80");
            request.Headers.Add("ServiceId", "XV-2a3b42-" + Base64Encoder("XV-2a3b42"));

            var client = new HttpClient();
            foreach (var header in request.Headers)
            {
                client.DefaultRequestHeaders.Add(header.Key, header.Value);
            }
            // The response body is read, but nothing is returned, so the caller only learns about
            // failure through exceptions.
            var response = await client.PostAsJsonAsync(secondStageRegisterUrl, postContent);

            var content = await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Unregisters the cloud access service.
        /// </summary>
        /// <param name="serviceFromBaseUrl">The service from base URL.</param>
        private async Task UnregisterCloudAccessService(CloudAccessService serviceFromBaseUrl)
        {
            // One POST per bridge device goes to UnregisterServer with that device's MacAddress; a
            // service with no bridge devices makes no HTTP call.
            var request = new HttpRequestMessage(HttpMethod.Post, serviceFromBaseUrl.UnregisterServer);

            // Bridge devices are looked up by the service id, converted by ZeroWhenNull.
            IEnumerable<BridgeDevice> devices =
                IoC.Instance().Get<ICloudAccessService>().GetBridgeDevicesByService(serviceFromBaseUrl.ServiceId.ZeroWhenNull());

            foreach (var device in devices)
            {
                var postContent = new { MacAddress = device.MacAddress };

                // Filling the headers for the registration
                request.Headers.Add("ServerProductId", "XV");
                request.Headers.Add("BridgeDeviceProductId", "26C334-" + Base64Encoder("26C334"));
                request.Headers.Add("CustomRequestHeader", "CloudAccess");
                request.Headers.Add("VendorServiceName", "com.example.imagenetworkservice");
                request.Headers.Add("VendorServicePort", "80");
                request.Headers.Add("ServiceId", "XV-2a3b42-" + Base64Encoder("XV-2a3b42"));

                var client = new HttpClient();
                // A new client is created per device, and the body carries only the MAC address.
                var response = await client.PostAsJsonAsync(serviceFromBaseUrl.UnregisterServer, postContent);

                var content = await response.Content.ReadAsStringAsync();
            }
        }
        #endregion

        #region TaskManager private methods
        /// <summary>
        /// Builds three views from the same operation list (restart info, device list, include
        /// flags) and merges them with NormalizeTemplate.
        /// </summary>
        private async Task<AutomaticConfigurationTemplate> GenerateTemplateModel(
            ScheduleTaskRequest request)
        {
            var infoModel = GetTaskInfoFromOperations(request.Operations);
            var deviceModel = await GetDeviceOperationsFromTask(request.Operations);
            var dataModel = GetTemplateConfigurationModelOperations(request);

            var returnModel = AutomaticConfigurationTemplateBuilder.NormalizeTemplate(infoModel, deviceModel, dataModel);

            return returnModel;
        }

        private TaskDefinitionConfigurationInfo GetTaskInfoFromOperations(IEnumerable<Operation> operations)
        {

            // Takes the last restart job operation, which the generator always appends at the end;
            // a task without one gives a null sequence.
            var restOperation = operations.OfType<InvokeDeviceRestartJobOperation>().LastOrDefault();

            var configurationInfo = new TaskDefinitionConfigurationInfo
            {
                DeviceRestartSequence = restOperation != null ? restOperation.DeviceRestartSequence : null,
            };

            return configurationInfo;
        }

        private async Task<DeviceOperationsConfigurationInfo> GetDeviceOperationsFromTask(
            IEnumerable<Operation> operations)
        {
            // Operations are picked by OperationName and then cast with as, so the three lists
            // hold only session and registration operations.
            var createArray = operations.Where(op => op.OperationName == OperationConstants.CreateSession);
            var destroyArray = operations.Where(op => op.OperationName == OperationConstants.DestroySession);
            var registrationArray = operations.Where(op => op.OperationName == OperationConstants.UpdateDeviceInformation);

            var createList = (from op1 in createArray
                                    let o1 = op1 as CreateSessionOperation
                                    select o1).ToList();
            var destroyList = (from op1 in destroyArray
                                     let o1 = op1 as DestroySessionOperation
                                     select o1).ToList();
            var registrationList =
                (from op1 in registrationArray
                 let o1 = op1 as UploadDeviceInformationOperation
                 select o1).ToList();

            var returnModel = new DeviceOperationsConfigurationInfo();
            var selectedDevices = new List<DeviceConfigurationModel>();

            // Each create-session operation adds one device entry. A device with several sessions
            // (for example settings and message board) therefore appears several times.
            foreach (var createOne in createList)
            {
                var deviceConfig = new DeviceConfigurationModel
                {
                    DeviceId = createOne.DeviceId,
                    ConfigurationId = createOne.ConfigurationId,
                };
                selectedDevices.Add(deviceConfig);
            }

            foreach (var destroyOne in destroyList)
            {
                // A destroy operation matches on both ConfigurationId and DeviceId; only the first
                // match receives its status flags, and unmatched destroys are ignored.
                var query = from s1 in selectedDevices
                            where destroyOne.ConfigurationId == s1.ConfigurationId &&
                                  destroyOne.DeviceId == s1.DeviceId
                            select s1;

                var selectedDevice = query.FirstOrDefault();
                if (selectedDevice != null)
                {
                    selectedDevice.ConfigurationStatusChanged = destroyOne.HadConfigurationStatusChanged;
                    selectedDevice.HyPasStatusChanged =  destroyOne.HadHyPasStatusChanged;
                }
            }

            // The first registration operation's device becomes the replicate device; with none,
            // ReplicateDeviceId keeps its default.
            var replicate = registrationList?.FirstOrDefault();
            if (replicate != null)
            {
                returnModel.ReplicateDeviceId = replicate.DeviceId;
            }

            returnModel.SelectedDevices = selectedDevices;

            return returnModel;
        }

        /// <summary>
        /// Each include flag is true when at least one operation of its group appears, which
        /// reverses the grouping used by GenerateAutomaticTemplateOperations.
        /// </summary>
        private AutomaticConfigurationExtraInfo GetTemplateConfigurationModelOperations(ScheduleTaskRequest request)
        {
            var operations = request.Operations;
            return new AutomaticConfigurationExtraInfo()
            {
                IncludesAddressbookInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.ReplaceAddressBook),
                IncludesCertificateInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.AssignForHiddenFunctionCertificate,
                    OperationConstants.AssignForOpenAPICertificate,
                    OperationConstants.AssignForTrustedList,
                    OperationConstants.AssignForCAServerTrustList,
                    OperationConstants.AssignForApplicationAuthenticationCA,
                    OperationConstants.AssignForApplicationAuthenticationServerCA,
                    OperationConstants.AssignForApplicationAuthenticationClient,
                    OperationConstants.AssignForIPsecCommunication,
                    OperationConstants.AssignForNetworkActivationIPsecMethod,
                    OperationConstants.AssignForFileVerification,
                    OperationConstants.AssignForDiscoveryService,
                    OperationConstants.AssignForPrintingSsl,
                    OperationConstants.InstallPrintingCertificate,
                    OperationConstants.AssignPrintingCertificateToWlanWpa,
                    OperationConstants.AssignPrintingCertificateToLanWpaPeap,
                    OperationConstants.AssignPrintingCertificateToLanWpaEap),
                IncludesDeviceSettingsInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.UploadDeviceSettings,
                    OperationConstants.UploadDeviceUsers),
                IncludesJobSettingsInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.ReplaceJobAccounting,
                    OperationConstants.ReplaceMessageBoard),
                IncludesFirmwareInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.UpdateFirmware),
                IncludesHyPasInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.UploadHyas),
                IncludesDeviceControlInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.UploadCloudServicesSettings,
                    OperationConstants.UploadDeviceRemoteUrl,
                    OperationConstants.UploadFilterSettings,
                    OperationConstants.UploadMediaCatalog),
                IncludesRegistrationInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.UpdateDeviceInformation),
                IncludesRestartInfo = IsTypeAvailableInResponse(
                    operations,
                    OperationConstants.Restart)
            };
        }

        private bool IsTypeAvailableInResponse(IEnumerable<Operation> operations, params string[] typesToFind)
        {
            // Cross join of operations and wanted names. Example: operations [Restart, UploadHyas]
            // with names [UploadHyas] give one match, so the result is true.
            var opNames =
                from op1 in operations
                from typeToFind in typesToFind
                where op1.OperationName == typeToFind
                select 1;

            // The whole match list is materialized just to test for at least one element; an empty
            // operation list gives false.
            return opNames.ToList().Count > 0;
        }

        /// <summary>
        /// Gets the automatic configuration model.
        /// </summary>
        /// <param name="scheduledTaskId">The scheduled task id.</param>
        private async Task<AutomaticConfigurationTemplate> GetAutomaticConfigurationModel(int scheduledTaskId)
        {
            // The task is fetched by id and its Result is rebuilt into a template.
            return await GenerateTemplateModel(
                (await IoC.Instance().Get<ITaskManagerClient>().GetTask(scheduledTaskId)).Result);
        }
        #endregion

        #region Automatic Configuration Templates
        #region Load Template
        private AutomaticConfigurationTemplate LoadTemplateFromCompressedFile(
                IAutomaticConfigurationTemplateBuilder automaticConfigurationTemplateBuilder,
                IFileParser fileParser,
                IFormFile package,
                string[] deviceIds,
                string password)
        {
            // Repeats the caller's empty and extension checks, so the method can also be called on
            // its own.
            if (package == null || package.Length == 0)
                return null;

            var extension = Path.GetExtension(package.FileName);

            if (extension == ".zip")
            {
                using (var stream = package.OpenReadStream())
                {
                    // Unencrypted Zipfile integrity check
                    using (var inputStream = new ZipInputStream(stream) { IsStreamOwner = false })
                    {
                        // The first entry decides between the encrypted and unencrypted checksum
                        // path, as in ValidateChecksum.
                        var entity = inputStream.GetNextEntry();

                        if (!entity.IsCrypted)
                        {
                            using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
                            {
                                foreach (var file in archive.Entries)
                                {
                                    var s = file.Open();
                                    if (file.FullName.EndsWith(".xml"))
                                    {
                                        // Unlike ValidateChecksum, the first failing XML entry
                                        // ends the load at once with null.
                                        if (!ProcessChecksumStream(s, fileParser))
                                        {
                                            return null;
                                        }
                                    }
                                }
                            }
                        }
                        else //Encrypted (password protected) Zip
                        {
                            using (var zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(stream) { IsStreamOwner = false })
                            {
                                using (ZipInputStream zis = new ZipInputStream(stream) { IsStreamOwner = false })
                                {
                                    bool isValid = true;

                                    // The password is set before enumerating so entries can be
                                    // decrypted; a wrong password throws out of this method.
                                    zf.Password = password;

                                    foreach (ZipEntry entry in zf)
                                    {
                                        using (Stream zs = zf.GetInputStream(entry))
                                        {
                                            if (entry.Name.EndsWith(".xml"))
                                            {
                                                isValid &= ProcessChecksumStream(zs, fileParser);
                                            }
                                        }
                                    }

                                    // Any failed XML entry in the encrypted archive also makes the
                                    // load return null.
                                    if (!isValid)
                                    {
                                        return null;
                                    }
                                }
                            }
                        }
                    }
                    // End for checksum

                    bool isValidVersion = true;

                    // The version pass reads the same stream with a new ZipArchive, which is the
                    // last reader of the stream and may close it.
                    using (var archive = new ZipArchive(stream, ZipArchiveMode.Read))
                    {
                        foreach (var file in archive.Entries)
                        {
                            if (file.FullName.EndsWith(".xml"))
                            {
                                var s = file.Open();
                                // All XML entries must have a compatible version; &= lets every
                                // entry be checked before the decision.
                                isValidVersion &= CheckIfVersionIsCompatible(s, fileParser);
                                // Rewinds each entry stream when it supports seeking, so the entry
                                // is left at its start after the version check.
                                if (s.CanSeek) s.Position = 0;
                            }
                        }
                    }

                    if (!isValidVersion)
                    {
                        // An older version throws SerializationException instead of returning
                        // null, so callers can tell a version problem from a checksum failure.
                        throw new SerializationException("Older file version.");
                    }
                }
            }

            // A new template is returned only after both the checksum and the version checks pass.
            return new AutomaticConfigurationTemplate();
        }

        private AutomaticConfigurationTemplate LoadTemplateFromFile(
            IAutomaticConfigurationTemplateBuilder automaticConfigurationTemplateBuilder,
            IFileParser fileParser,
            IFormFile package,
            string[] deviceIds)
        {
            if (package == null || package.Length == 0)
                return null;

            var extension = Path.GetExtension(package.FileName);

            if (extension == ".xml")
            {
                using (var stream = package.OpenReadStream())
                {
                    // A failed checksum returns null, the same as the compressed path.
                    if (!ProcessChecksumStream(stream, fileParser))
                    {
                        return null;
                    }

                    // Rewinding is required because ProcessChecksumStream consumed the upload
                    // stream with CopyTo; without it the version check would read from the end.
                    stream.Position = 0;

                    bool isValidVersion = CheckIfVersionIsCompatible(stream, fileParser);
                    if (!isValidVersion)
                    {
                        throw new SerializationException("Older file version.");
                    }
                }
            }

            return new AutomaticConfigurationTemplate();
        }

        private bool ProcessChecksumStream(Stream s, IFileParser fileParser)
        {
            // The input is copied into memory so it can be rewound between the three readers; the
            // source stream is left at its end.
            MemoryStream checkStream = new MemoryStream();
            s.CopyTo(checkStream);
            checkStream.Position = 0;

            // The feature service is read from the copy first, and the rewind that follows makes
            // the checksum read from the start.
            fileParser.GetFeatureService(checkStream);
            checkStream.Position = 0;

            // SHA-256 is tried first. If it fails, the copy is rewound and SHA-1 is tried, so a
            // file passes if either checksum matches.
            bool validateChecksumSha256 = XmlChecksumUtility.ValidateChecksumSha256(checkStream);
            if (!validateChecksumSha256)
            {
                checkStream.Position = 0;
                validateChecksumSha256 = XmlChecksumUtility.ValidateChecksumSha1(checkStream);
            }

            return validateChecksumSha256;
        }
        #endregion
        #endregion

        /// <inheritdoc/>
        public async Task<AutomaticConfigurationTemplate> EditConfigurationTask(int taskId)
        {
            // The task manager client comes from the IoC container here instead of the injected
            // field.
            var taskManager = IoC.Instance().Get<ITaskManagerClient>();
            var request = await taskManager.GetTask(taskId);
            // Uses the same operation-to-template mapping as GetAutomaticConfigurationModel.
            var returnModel = await GenerateTemplateModel(request.Result);

            return returnModel;
        }

        /// <inheritdoc/>
        public async Task<AddressBook> GetAddressbookResult(int taskId)
        {
            var ticket = await taskManagerClient.GetTask(taskId);
            // Each result item is read as a list of address book devices and the lists are
            // flattened; a null ticket or null Result leaves Devices null.
            var addressBookList = ticket?.Result?.SelectMany(result => result as IEnumerable<AddressBookDevice>);

            return await Task.FromResult(new AddressBook()
            {
                Devices = addressBookList
            });
        }

        /// <inheritdoc/>
        public async Task<int> UploadHypas(IFormFile file)
        {
            // The generator's result carries an error code instead of throwing; any code other
            // than NoError means nothing is scheduled and the method returns 0.
            var hypasGenerator = new HypasGenerator();
            var moveExec = await hypasGenerator.LoadFromFile(file);

            int operationTaskId = 0;

            if (moveExec.ErrorCode == (int)ErrorCodes.NoError)
            {
                // The task is silent and scheduled for the current time, with one upload operation
                // that carries its own SettingReadWrite session.
                operationTaskId = await taskManagerClient.ScheduleTask(new ScheduleTaskRequest()
                {
                    IsSilent = true,
                    ScheduleRequest = new ScheduleRequest
                    {
                        Type = InvocationType.OnScheduledTime.ToString(),
                        ScheduleTime = DateTimeOffset.Now
                    },
                    Operations =
                    new List<Operation>()
                    {
                        new UploadHyasOperation
                        {
                            // Both the upload and its embedded session target the device id that
                            // the generator returned.
                            DeviceId = moveExec.DeviceId,
                            AutostartTime = 1,
                            UploadData = moveExec.Result,
                            CreateSessionOperation = new CreateSessionOperation()
                            {
                                DeviceId = moveExec.DeviceId,
                                UserPermissions = new List<int>
                                {
                                    (int)LocalPermissions.SettingReadWrite
                                }
                            }
                        }
                    }
                });
            }

            return await Task.FromResult(operationTaskId);
        }

        /// <inheritdoc/>
        public async Task<string> UploadFile(IFormFile package, IEnumerable<string> deviceIds)
        {
            var parser = new FileParser.FileParser();
            // The package is parsed twice: once for the saved configuration and once for the
            // include flags.
            AutomaticConfigurationSaveDataModel configuration = parser.GetAutomaticConfigurationFromFile(package);
            AutomaticConfigurationExtraInfo info = parser.GetInfoFromFile(package);

            // A package without a readable configuration yields null; the flags parsed above are
            // then discarded.
            if (configuration == null)
            {
                return null;
            }

            AutomaticConfigurationTemplate model = new AutomaticConfigurationTemplate
            {
                Devices = (new DeviceOperationsConfigurationInfoMapper())
                    .Resolve(configuration.DeviceOperations ?? new object()),
                TaskDefinitionInfo = (new TaskDefinitionConfigurationInfoMapper())
                    .Resolve(configuration.TaskDefinition ?? new object()),
                Data = info,
            };

            // The template is returned as JSON text using the shared JsonHelper options.
            return await Task.FromResult(
                JsonSerializer.Serialize(
                    model,
                    JsonHelper.Options));
        }

        /// <inheritdoc/>
        public async Task<int> UploadData(IFormFile data)
        {
            var filterFactory = new FeaturesServiceFactory();
            // The feature filter turns the upload into the data bytes that are placed in the
            // optional functions operation.
            var result = filterFactory.ApplyFeatureFilter(data);

            // The optional functions task is scheduled one hour ahead and targets the single
            // literal device id below.
            var optionalRequest = new ScheduleTaskRequest()
            {
                ScheduleRequest = new ScheduleRequest()
                {
                    ScheduleTime = DateTimeOffset.Now.AddHours(1),
                    Type = InvocationType.OnScheduledTime.ToString()
                },
                Operations = await GenerateOperations(
                    new OptionalFunctionsConfigurationInfo()
                    {
                        Enabled = true,
                        UploadData = result,
                        DeviceId = new[] { "SAMPLID" },
                    })
            };

            int optionalTaskId = 0;

            try
            {
                // A scheduling failure is logged, not rethrown, leaving optionalTaskId at 0 as the
                // failure signal.
                optionalTaskId = await taskManagerClient.ScheduleTask(optionalRequest);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Exception was thrown while performing optional functionality upload operation: {exception}", ex.Message);
            }

            return await Task.FromResult(optionalTaskId);
        }
    }
}
