/*
 * Validates uploaded or stored firmware packages (zip, encrypted .fwp and .bix), stores new
 * uploads, and builds and schedules firmware upgrade tasks through the task manager client. Each
 * validation picks an extractor by file extension, which unpacks into a temporary folder, reads a
 * Firmware through the firmware controller and deletes the folder again. ValidatePackageCommon
 * then compares the firmware with the target devices, splits version and category into pairs,
 * derives a release type and stores the package if it is new. Task creation reads the stored
 * package again by id, rejects devices that cannot be upgraded and serializes the upgrade info
 * into a single operation. When a task finishes, HandleTaskFinish schedules device refreshes,
 * stops the file server, removes package information and deletes the temporary folder.
 */
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Exceptions;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Service.FirmwareUpgrade.Services
{
    /// <summary>
    /// All public entry points share the static storage path and feature set. They also share the
    /// injected clients, so the service itself keeps no per-request state between calls.
    /// </summary>
    public class FirmwareUpgradeService : IFirmwareUpgradeService
    {
        /// <summary>
        /// Extensions are lower-cased before they are compared, so ".BIX" also matches. A .bix
        /// package always gets the Release type and is compared through the card reader check
        /// instead of the version check.
        /// </summary>
        private const string _bixFileExtension = ".bix";
        private const string SystemCategory = "System";
        private const string EngineCategory = "Engine";
        /// <summary>
        /// Separates the parts of a combined version or category, for example "System:Engine".
        /// Versions that use ';' are converted to this character before they are split.
        /// </summary>
        private const char _faxFirmwareVersionSeparator = ':';
        private const string _faxSemiCollon = ";";
        /// <summary>
        /// Number of leading characters compared between matching device and package version parts
        /// in the fax version handling. A part shorter than this makes Substring throw.
        /// </summary>
        private const int _faxReleaseTypeLength = 5;
        /// <summary>
        /// Zero-based index of the release-type character inside a version string, read by
        /// ReturnReleaseType.
        /// </summary>
        private const int _ReleaseTypeNodePosition = 9;
        /// <summary>
        /// The four characters that can stand at that index, mapped in order to Release, Test,
        /// XChip and Etc. Any other character maps to NotReleaseTypeFirmware.
        /// </summary>
        private const char _ReleaseFirmwareVersion = '0';
        private const char _TestFirmwareVersion = 'T';
        private const char _XChipFirmwareVersion = 'X';
        private const char _EtcFirmwareVersion = 'E';

        /// <summary>
        /// This is a relative path, so Directory.Exists resolves it against the process working
        /// directory. It only decides whether listing and stored-package validation run at all;
        /// reads and writes go through the file storage service.
        /// </summary>
        private static string _firmwareStoragePath = Path.Combine("file_storage", "FirmwarePackage");

        private readonly IFirmwareUpgradeDataAccess _firmwareDataAccess;
        private readonly IDeviceDataAccess _deviceDataAccess;
        private readonly IViewDataAccess _viewDataAccess;
        private readonly ILocalFirmwareExtractor _localExtractor;
        private readonly IFileStorage _fileStorage;
        private readonly ILogger<FirmwareUpgradeService> _logger;
        private readonly IRegistryClient _registryClient;
        private readonly ITaskManagerClient _taskManagerClient;
        private readonly IFirmwareController _firmwareController;
        /// <summary>
        /// Access-device side of the upgrade logic. It reads device firmware info, detects the
        /// device generation, matches devices against a firmware and compares version strings.
        /// </summary>
        private readonly VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.IFirmwareUpgradeService AccessDeviceFwUpgrade;
        /// <summary>
        /// Read once, when the type is first used. The IoC container must already provide an
        /// IFeatureStateProvider by then, or type initialization fails. The value is passed to
        /// every view lookup in this class.
        /// </summary>
        private static readonly FeatureSet _featureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet;

        public FirmwareUpgradeService(
            IFirmwareUpgradeDataAccess firmwareDataAccess, IDeviceDataAccess deviceDataAccess, IViewDataAccess viewDataAccess,
            ILocalFirmwareExtractor localExtractor, IFileStorage fileStorage, ILogger<FirmwareUpgradeService> logger, IRegistryClient registryClient,
            ITaskManagerClient taskManagerClient, IFirmwareController firmwareController, VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.IFirmwareUpgradeService accessDeviceFwUpgrade)
        {
            _firmwareDataAccess = firmwareDataAccess;
            _deviceDataAccess = deviceDataAccess;
            _viewDataAccess = viewDataAccess;
            _localExtractor = localExtractor;
            _fileStorage = fileStorage;
            _logger = logger;
            _registryClient = registryClient;
            _taskManagerClient = taskManagerClient;
            _firmwareController = firmwareController;
            AccessDeviceFwUpgrade = accessDeviceFwUpgrade;
        }


        /// <summary>
        /// Turns a view into the ids of its current devices and then takes the same upload path as
        /// an explicit device list.
        /// </summary>
        public async Task<PackageValidationResult> UploadPackageForView(IFormFile package, int viewId)
        {
            var view = _viewDataAccess.GetView(viewId, _featureSet);
            if (view == null)
            {
                // A missing view or a view with no devices throws before the form file is read, so
                // nothing is stored in either case.
                throw new ViewNotFoundException(viewId);
            }

            var deviceIds = _deviceDataAccess.GetDeviceIdsForView(view);
            if (!deviceIds.Any())
            {
                throw new EmptyViewException(viewId);
            }

            // The device ids are copied into a read-only list, so later changes to the view's data
            // do not affect this validation.
            return await UploadFormFilePackage(package, deviceIds.ToList().AsReadOnly());
        }

        /// <summary>
        /// Uploads a package against an explicit list of device ids.
        /// </summary>
        public async Task<PackageValidationResult> UploadPackageForDevices(IFormFile package, IReadOnlyCollection<string> deviceIds)
        {
            if (deviceIds == null || deviceIds.Count == 0)
            {
                // A null or empty list throws ArgumentNullException with the name "deviceIds"
                // before the package is opened.
                throw new ArgumentNullException("deviceIds");
            }

            return await UploadFormFilePackage(package, deviceIds);
        }

        /// <summary>
        /// Validates a package that is already in storage. The package id is passed on, so the
        /// package is never stored a second time.
        /// </summary>
        public async Task<PackageValidationResult> ValidateSelectedPackage(FirmwarePackageValidationModel selectedPackageValidationModel)
        {
            PackageValidationResult result = new PackageValidationResult();
            // Only a valid model with a positive ViewId has its DeviceIds replaced by the view's
            // current devices. Otherwise the ids sent by the caller are used.
            if (selectedPackageValidationModel.IsValid() && selectedPackageValidationModel.ViewId > 0)
            {
                var view = _viewDataAccess.GetView(selectedPackageValidationModel.ViewId, _featureSet);
                if (view == null)
                {
                    throw new ViewNotFoundException(selectedPackageValidationModel.ViewId);
                }

                var deviceIds = _deviceDataAccess.GetDeviceIdsForView(view);
                if (!deviceIds.Any())
                {
                    throw new EmptyViewException(selectedPackageValidationModel.ViewId);
                }

                selectedPackageValidationModel.DeviceIds = deviceIds.ToList().AsReadOnly();
            }

            // When the storage folder is absent, the fresh, unset result is returned as it is,
            // without touching file storage or checking any devices.
            if (Directory.Exists(_firmwareStoragePath))
            {
                var fileEntry = await _fileStorage.RetrieveFile(selectedPackageValidationModel.PackageId);
                if (fileEntry == null)
                {
                    throw new FileNotFoundException("A firmware package is not found by \"" + selectedPackageValidationModel.PackageId + "\" package ID");
                }

                // The validator is chosen from the stored friendly name. For example, "pkg.FWP"
                // gives ".fwp" and uses the encrypted validator. Every other extension, including
                // none, goes to the zip validator.
                switch (Path.GetExtension(fileEntry.FriendlyFileName).ToLower())
                {
                    case _bixFileExtension:
                        result = await ValidatePackageBix(fileEntry.FileStream, fileEntry.FriendlyFileName, selectedPackageValidationModel.DeviceIds, selectedPackageValidationModel.PackageId);
                        break;
                    case ".fwp":
                        result = await ValidatePackageFwp(fileEntry.FileStream, fileEntry.FriendlyFileName, selectedPackageValidationModel.DeviceIds, selectedPackageValidationModel.PackageId);
                        break;
                    default:
                        result = await ValidatePackageZip(fileEntry.FileStream, fileEntry.FriendlyFileName, selectedPackageValidationModel.DeviceIds, selectedPackageValidationModel.PackageId);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike ValidateSelectedPackage, this method always uses the zip validator whatever the
        /// extension is, and it always checks against the view's devices.
        /// </summary>
        public async Task<PackageValidationResult> ValidateSelectedViewPackage(FirmwarePackageValidationModel selectedPackageValidationModel)
        {
            PackageValidationResult result = new PackageValidationResult();
            if (selectedPackageValidationModel.ViewId <= 0)
            {
                // A ViewId of zero or less throws ArgumentNullException naming "ViewId", even
                // though the value is not null.
                throw new ArgumentNullException("ViewId");
            }

            if (Directory.Exists(_firmwareStoragePath))
            {
                var fileEntry = await _fileStorage.RetrieveFile(selectedPackageValidationModel.PackageId);
                if (fileEntry == null)
                {
                    throw new FileNotFoundException("A firmware package is not found by \"" + selectedPackageValidationModel.PackageId + "\" package ID");
                }

                // The view is looked up only after the file is found, so a missing package is
                // reported before a missing or empty view.
                var view = _viewDataAccess.GetView(selectedPackageValidationModel.ViewId, _featureSet);
                if (view == null)
                {
                    throw new ViewNotFoundException(selectedPackageValidationModel.ViewId);
                }

                var deviceIds = _deviceDataAccess.GetDeviceIdsForView(view);
                if (!deviceIds.Any())
                {
                    throw new EmptyViewException(selectedPackageValidationModel.ViewId);
                }

                result = await ValidatePackageZip(fileEntry.FileStream, fileEntry.FriendlyFileName, deviceIds.ToList().AsReadOnly(), selectedPackageValidationModel.PackageId);
            }
            return result;
        }

        /// <summary>
        /// Validates a stored package without storing it again. The result carries the package id
        /// the caller sent.
        /// </summary>
        public async Task<PackageValidationResult> ValidateUploadedPackage(FirmwarePackageValidationModel uploadedPackageValidationModel)
        {
            var fileEntry = await _fileStorage.RetrieveFile(uploadedPackageValidationModel.PackageId);
            if (fileEntry == null)
            {
                throw new FileNotFoundException($"A firmware package is not found by \"{uploadedPackageValidationModel.PackageId}\" package ID");
            }

            Firmware firmware;
            try
            {
                // The .bix test uses Contains while .fwp uses Equals. Both compare the lower-cased
                // extension.
                if (System.IO.Path.GetExtension(fileEntry.FriendlyFileName).ToLower().Contains(_bixFileExtension))
                    firmware = ExtractBixPackage(fileEntry.FileStream, fileEntry.FriendlyFileName);
                else if (System.IO.Path.GetExtension(fileEntry.FriendlyFileName).ToLower().Equals(".fwp"))
                    firmware = ExtractEncryptedPackage(fileEntry.FileStream);
                else
                    firmware = ExtractPackage(fileEntry.FileStream);
            }
            catch (InvalidDataException e)
            {
                _logger.LogError($"Exception while extracting firmare package", e);
                return new PackageValidationResult();
            }

            // The extractors return null after any internal exception. This check therefore covers
            // unreadable packages as well as packages whose firmware metadata is not valid.
            if (firmware == null || !firmware.IsValid)
            {
                return new PackageValidationResult();
            }

            // For a view-based request (ViewId > 0) the conflict list stays null. Devices are
            // compared only when explicit ids are given.
            var ConflictDevices = uploadedPackageValidationModel.ViewId > 0 ? null : await CheckDeviceFirmware(uploadedPackageValidationModel.DeviceIds, firmware);

            // Here the release type always comes from the System part, or the Engine part, of the
            // version, even for .bix packages.
            var firmwareDetails = SplitFirmwareVersionCatagory(firmware.Version, firmware.Category);
            string systemVersion = firmwareDetails.FirstOrDefault(r => r.Category == SystemCategory)?.Version;
            string engineVersion = firmwareDetails.FirstOrDefault(r => r.Category == EngineCategory)?.Version;
            var firmwareVersionReleaseType = GetFirmwareVersionReleaseType(systemVersion, engineVersion);

            return new PackageValidationResult()
            {
                ConflictDevices = ConflictDevices,
                IsPackageValid = true,
                PackageId = uploadedPackageValidationModel.PackageId,
                FirmwareDetails = firmwareDetails,
                PackageReleaseType = firmwareVersionReleaseType
            };
        }

        /// <summary>
        /// Shared path for form uploads. Passing a null package id marks the package as new, so the
        /// chosen validator copies and stores it.
        /// </summary>
        private async Task<PackageValidationResult> UploadFormFilePackage(IFormFile package, IReadOnlyCollection<string> deviceIds)
        {
            if (package == null)
            {
                // A null form file is rejected before anything is logged or read.
                throw new ArgumentNullException("package");
            }

            _logger.LogInformation("Uploading firmware package: " + package.FileName);

            // The extension checks are case-insensitive. Anything other than .bix or .fwp is
            // treated as a zip package.
            if (Path.GetExtension(package.FileName).ToLower().Equals(_bixFileExtension))
            {
                return await ValidatePackageBix(package.OpenReadStream(), package.FileName, deviceIds, null);
            }

            if (Path.GetExtension(package.FileName).ToLower().Equals(".fwp"))
            {
                return await ValidatePackageFwp(package.OpenReadStream(), package.FileName, deviceIds, null);
            }

            return await ValidatePackageZip(package.OpenReadStream(), package.FileName, deviceIds, null);
        }

        /// <summary>
        /// Validates a .bix upload or stored file. A null file name throws before any stream is
        /// read, because the name also locates the firmware file after extraction.
        /// </summary>
        private async Task<PackageValidationResult> ValidatePackageBix(Stream stream, string fileName, IReadOnlyCollection<string> devicesToCheck, string packageId = null)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            MemoryStream memoryStream = null;
            Firmware firmware;
            try
            {
                // Only new uploads (packageId null) are copied into memory, so
                // ValidatePackageCommon can store them. Stored packages already have an id and
                // skip the copy.
                if (packageId == null)
                {
                    memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);
                }

                firmware = ExtractBixPackage(stream, fileName);
            }
            catch (InvalidDataException e)
            {
                _logger.LogError($"Exception while extracting firmare package {fileName}", e);
                return new PackageValidationResult();
            }

            // A null firmware is passed on; ValidatePackageCommon turns it into an invalid result.
            return await ValidatePackageCommon(firmware, memoryStream, fileName, devicesToCheck, packageId);
        }

        /// <summary>
        /// Same flow as the .bix path, but it uses the encrypted extractor and does not require a
        /// file name.
        /// </summary>
        private async Task<PackageValidationResult> ValidatePackageFwp(Stream stream, string fileName, IReadOnlyCollection<string> devicesToCheck, string packageId = null)
        {
            MemoryStream memoryStream = null;
            Firmware firmware;
            try
            {
                if (packageId == null)
                {
                    memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);
                }

                firmware = ExtractEncryptedPackage(stream);
            }
            catch (InvalidDataException e)
            {
                _logger.LogError($"Exception while extracting firmare package {fileName}", e);
                return new PackageValidationResult();
            }

            return await ValidatePackageCommon(firmware, memoryStream, fileName, devicesToCheck, packageId);
        }

        /// <summary>
        /// Default validator for every extension that is neither .bix nor .fwp. It follows the same
        /// copy-then-extract order.
        /// </summary>
        private async Task<PackageValidationResult> ValidatePackageZip(Stream stream, string fileName, IReadOnlyCollection<string> devicesToCheck, string packageId = null)
        {
            MemoryStream memoryStream = null;
            Firmware firmware;
            try
            {
                if (packageId == null)
                {
                    memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);
                }

                firmware = ExtractPackage(stream);
            }
            catch (InvalidDataException e)
            {
                _logger.LogError($"Exception while extracting firmare package {fileName}", e);
                return new PackageValidationResult();
            }

            return await ValidatePackageCommon(firmware, memoryStream, fileName, devicesToCheck, packageId);
        }

        /// <summary>
        /// Common tail of all three validators. An invalid or null firmware returns an unset result
        /// and stores nothing.
        /// </summary>
        private async Task<PackageValidationResult> ValidatePackageCommon(Firmware firmware, MemoryStream file, string fileName, IReadOnlyCollection<string> devicesToCheck, string packageId = null)
        {
            if (firmware == null || !firmware.IsValid)
            {
                _logger.LogInformation("Firmware package is not valid: " + fileName);
                return new PackageValidationResult();
            }

            // A null or empty device list leaves ConflictDevices null, and the service registry is
            // not contacted.
            var ConflictDevices = devicesToCheck != null && devicesToCheck.Count > 0 ? await CheckDeviceFirmware(devicesToCheck, firmware) : null;

            var firmwareDetails = SplitFirmwareVersionCatagory(firmware.Version, firmware.Category);

            FirmwareVersionReleaseType firmwareVersionReleaseType;
            // .bix packages are always Release. Other packages take their type from the System
            // version part, falling back to the Engine part.
            if (Path.GetExtension(fileName).ToLower().Equals(_bixFileExtension))
                firmwareVersionReleaseType = FirmwareVersionReleaseType.Release;
            else
            {
                string systemVersion = firmwareDetails.FirstOrDefault(r => r.Category == SystemCategory)?.Version;
                string engineVersion = firmwareDetails.FirstOrDefault(r => r.Category == EngineCategory)?.Version;
                firmwareVersionReleaseType = GetFirmwareVersionReleaseType(systemVersion, engineVersion);
            }

            // the package is valid and the package does not exist in storage - store package
            // else: package is valid and the package already exists in the storage
            if (packageId == null)
            {
                // CopyTo left the memory stream's position at its end, so it is rewound here;
                // without this the storage would read from the end. The stream is not null here,
                // because every caller creates it whenever packageId is null.
                file.Seek(0, SeekOrigin.Begin);
                var storedPackage = await _fileStorage.StoreFile(new FileDescriptor
                {
                    FileStream = file,
                    FileType = FileType.FirmwarePackage,
                    FriendlyFileName = fileName
                });

                // The identifier from storage becomes the returned PackageId. Later validation and
                // task creation use it to find the package again.
                packageId = storedPackage.UniqueFileIdentifier;
            }

            return new PackageValidationResult()
            {
                ConflictDevices = ConflictDevices,
                IsPackageValid = true,
                PackageId = packageId,
                FirmwareDetails = firmwareDetails,
                PackageReleaseType = firmwareVersionReleaseType
            };
        }

        /// <summary>
        /// Throws InvalidOperationException when the registry has no entry. Device comparison, and
        /// with it the whole validation, then stops.
        /// </summary>
        private async Task<string> GetServiceEndpointFromRegistry(ServiceName serviceName)
        {
            var service = await _registryClient.GetService(serviceName);
            if (service is null)
            {
                throw new InvalidOperationException($"{serviceName} wasn't found");
            }

            return service.ServiceEndpoint.ToString();
        }

        /// <summary>
        /// Lists stored firmware packages with their upload dates. A missing storage folder gives
        /// an empty list.
        /// </summary>
        public async Task<IEnumerable<FirmwarePackageFile>> GetFirmwarePackageList()
        {
            var firmwarePackageFiles = new List<FirmwarePackageFile>();
            if (Directory.Exists(_firmwareStoragePath))
            {
                var firmwarePackages = await _fileStorage.EnumerateFiles(FileType.FirmwarePackage);

                foreach (var file in firmwarePackages)
                {
                    DateTime? creationTime;
                    try
                    {
                        // The path is rebuilt on the assumption that stored files are named
                        // "{id}_{name}" in the storage folder; for example, id "a1" with "fw.zip"
                        // gives "a1_fw.zip".
                        var fileInfo = new FileInfo(Path.Combine(_firmwareStoragePath,
                            $"{file.UniqueFileId}_{file.FriendlyFileName}"));
                        creationTime = fileInfo.CreationTime;
                    }
                    catch (Exception )
                    {
                         // Any exception while building the path or reading the time leaves the
                         // date null and keeps the entry in the list.
                         creationTime = null;
                    }

                    var pkgInfo = new FirmwarePackageFile {PackageId = file.UniqueFileId, Filename = file.FriendlyFileName, DateUploaded = creationTime};
                    firmwarePackageFiles.Add(pkgInfo);
                }
            }
            return firmwarePackageFiles;
        }

        /// <summary>
        /// Reads the stored package again and copies its metadata into the FirmwareUpgradeInfo that
        /// becomes the task operation's parameters.
        /// </summary>
        private async Task<FirmwareUpgradeInfo> CreateFirmwareUpgrade(string packageId, bool upgradeConflictedDevices, IReadOnlyCollection<string> deviceIds)
        {
            var fileEntry = await _fileStorage.RetrieveFile(packageId);
            if (fileEntry == null)
            {
                throw new FileNotFoundException("A firmware package is not found by \"" + packageId + "\" package ID");
            }

            Firmware firmware;

            if (Path.GetExtension(fileEntry.FriendlyFileName).ToLower().Equals(_bixFileExtension))
                firmware = ExtractBixPackage(fileEntry.FileStream, fileEntry.FriendlyFileName);
            else if (Path.GetExtension(fileEntry.FriendlyFileName).ToLower().Equals(".fwp"))
                firmware = ExtractEncryptedPackage(fileEntry.FileStream);
            else
                firmware = ExtractPackage(fileEntry.FileStream);

            // A null id list, as in the view-based task, skips the device check entirely.
            if (deviceIds != null)
            {
                var willBeConflictedDevices = await CheckDeviceFirmware(deviceIds, firmware);
                // Only the first NotUpgradeable device id is kept. It is null when no device has
                // that status, so no exception is thrown.
                var notUpgradeableDevices = willBeConflictedDevices.Where(device => device.FirmwareComparisonStatus == FirmwareComparisonStatus.NotUpgradeable).Select(device => device.DeviceId).FirstOrDefault();
                if (!string.IsNullOrEmpty(notUpgradeableDevices))
                {
                    // A single unsupported device stops the whole task from being created; no
                    // partial task is built.
                    throw new NotSupportedException($"Firmware upgrade task can not be created for not supported device: {notUpgradeableDevices}");
                }
            }

            // UpgradeConflictedDevices and PackageId come from the caller. Every other field comes
            // from the freshly read firmware or from the stored file name.
            var firmwareUpgrade = new FirmwareUpgradeInfo
            {
                Model = firmware.Model,
                Version = firmware.Version,
                Type = firmware.Type,
                KeyWords = firmware.KeyWords,
                Category = firmware.Category,
                CompLogic = firmware.CompLogic,
                Status = (int)firmware.Status,
                RawData = firmware.RawData,
                FirmwareFileInfoName = firmware.FirmwareFileInfoName,
                FirmwareFileInfoFullName = firmware.FirmwareFileInfoFullName,
                FirmwareUploadedFilename = fileEntry.FriendlyFileName,
                FirmwareBinaryFileInfoName = firmware.FirmwareBinaryFileInfoName,
                ResetVersion = firmware.ResetVersion,
                Optional = firmware.Optional,
                UpgradeConflictedDevices = upgradeConflictedDevices,
                PackageId = packageId
            };

            return firmwareUpgrade;
        }

        /// <summary>
        /// Builds the request from explicit device ids and schedules it. The task id comes back
        /// from the task manager.
        /// </summary>
        public async Task<int> CreateFirmwareUpgradeTaskAsync(IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTask = await GetUpgradeTask(deviceIds, taskModel, createdBy);
            return await _taskManagerClient.ScheduleTask(scheduleTask);
        }

        public async Task<int> CreateFirmwareUpgradeTaskAsync(int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTask = await GetUpgradeTask(viewId, upgradeConflictedDevices, taskModel, createdBy);
            return await _taskManagerClient.ScheduleTask(scheduleTask);
        }

        /// <summary>
        /// On this path conflicted devices are always included (true), and the ids are checked for
        /// unsupported devices before the request is built.
        /// </summary>
        private async Task<ScheduleTaskRequest> GetUpgradeTask(IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var targets = deviceIds.Select(item => new OperationTarget { Target = item, TargetType = TargetType.Device });
            var firmwareUpgrade = await CreateFirmwareUpgrade(taskModel.PackageId, true, deviceIds);

            // Convert(null) gives the base request from the caller's model. The fields set below
            // then overwrite it, so these values always win.
            var scheduleTaskRequest = taskModel.Convert(null);
            var firmwareUpgradeOperation = new Operation
            {
                Type = OperationType.FirmwareUpgrade,
                Parameters = JsonHelpers.Serialize(firmwareUpgrade)
            };

            scheduleTaskRequest.CreatedBy = createdBy;
            // The task is marked persistent, which the task-finished handling depends on to
            // receive its event.
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.TaskType = TaskType.Operation;
            scheduleTaskRequest.Operations = new List<Operation> { firmwareUpgradeOperation };
            scheduleTaskRequest.Targets = targets.ToList();
            scheduleTaskRequest.SendNotification = taskModel.IsNotified;
            return scheduleTaskRequest;
        }

        /// <summary>
        /// The view is not checked for null here, unlike in the validation methods. The targets are
        /// the view's current devices.
        /// </summary>
        private async Task<ScheduleTaskRequest> GetUpgradeTask(int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var view = _viewDataAccess.GetView(viewId, _featureSet);
            var deviceIds = _deviceDataAccess.GetDeviceIdsForView(view);
            var targets = deviceIds.Select(item => new OperationTarget { Target = item, TargetType = TargetType.Device });

            // Passing null ids skips the unsupported-device check. The caller's flag decides
            // whether conflicted devices are upgraded.
            var firmwareUpgrade = await CreateFirmwareUpgrade(taskModel.PackageId, upgradeConflictedDevices, null);

            var scheduleTaskRequest = taskModel.Convert(null);
            var firmwareUpgradeOperation = new Operation
            {
                Type = OperationType.FirmwareUpgrade,
                Parameters = JsonHelpers.Serialize(firmwareUpgrade)
            };

            scheduleTaskRequest.CreatedBy = createdBy;
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.TaskType = TaskType.Operation;
            scheduleTaskRequest.Operations = new List<Operation> { firmwareUpgradeOperation };
            scheduleTaskRequest.Targets = targets.ToList();
            scheduleTaskRequest.SendNotification = taskModel.IsNotified;
            return scheduleTaskRequest;
        }

        /// <summary>
        /// Builds the full request exactly as creation does, then edits the existing task or
        /// resubmits it.
        /// </summary>
        public async Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTaskRequests = await GetUpgradeTask(deviceIds, taskModel, createdBy);
            return await EditOrResubmitScheduledTask(taskId, scheduleTaskRequests);
        }

        public async Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTaskRequests = await GetUpgradeTask(viewId, upgradeConflictedDevices, taskModel, createdBy);
            return await EditOrResubmitScheduledTask(taskId, scheduleTaskRequests);
        }

        /// <summary>
        /// Reads the task status. A completed task is resubmitted with the new request; any other
        /// status has its parameters edited in place.
        /// </summary>
        public async Task<int> EditOrResubmitScheduledTask(int taskId, ScheduleTaskRequest request)
        {
            var taskDetails = await _taskManagerClient.GetTaskDetails(taskId);
            // StatusId must have a value here; reading Value on an empty nullable throws
            // InvalidOperationException.
            if (TaskManagerHelper.IsCompletedStatus((Status)taskDetails.TaskDetails.StatusId.Value))
            {
                return await _taskManagerClient.ResubmitTask(taskId, request);
            }

            return await _taskManagerClient.EditTaskParameters(taskId, request);
        }

        /// <summary>
        /// Builds the single firmware upgrade operation from a configuration.
        /// </summary>
        public async Task<IEnumerable<Operation>> GetFirmwareUpgradeOperationDefinition(FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo)
        {
            var firmwarePackageFile = firmwareUpgradeConfigurationInfo.PackageId;
            var isUpgradeConflictedDevices = firmwareUpgradeConfigurationInfo.UpgradeConflictedDevices;
            FirmwareUpgradeInfo firmwareUpgradeInfo;
            // A non-empty package id rebuilds the info from the stored package and copies the
            // skipped device ids into it. Otherwise the supplied info is serialized unchanged.
            if (!string.IsNullOrEmpty(firmwarePackageFile))
            {
                firmwareUpgradeInfo = await CreateFirmwareUpgrade(firmwarePackageFile, isUpgradeConflictedDevices, null);
                firmwareUpgradeInfo.SkippedConflictedDeviceIds = firmwareUpgradeConfigurationInfo.SkippedConflictedDeviceIds;
            }
            else
            {
                firmwareUpgradeInfo = firmwareUpgradeConfigurationInfo.FirmwareUpgradeInfo;
            }

            var firmwareUpgradeOperation = new Operation
            {
                Type = OperationType.FirmwareUpgrade,
                Parameters = JsonHelpers.Serialize(firmwareUpgradeInfo)
            };
            return new List<Operation> { firmwareUpgradeOperation };
        }

        /// <summary>
        /// Handles the event sent when a persistent task finishes. It reads the task's details
        /// together with each device's operation results.
        /// </summary>
        public void HandleTaskFinish(ApplicationEvent applicationEvent)
        {
            var persisTaskFinishedEventModel = JsonHelpers.CreateFromJsonString<PersisTaskFinishedEventModel>(applicationEvent.EventArgs.Value);
            var taskPropertiesParams = new Dictionary<string, string>
            {
                { "includeResult", "true" }
            };

            // Result blocks the calling thread until the details arrive. A failure is thrown
            // wrapped in an AggregateException.
            var taskDetailsResult = _taskManagerClient.GetTaskDetails(persisTaskFinishedEventModel.TaskId, taskPropertiesParams).Result;
            var isRemovedPackage = false;

            // Every device with a firmware upgrade operation gets a refresh task. Cleanup runs
            // only for the first operation whose result carries server agent info.
            foreach (var operationDetails in taskDetailsResult.DeviceOperations)
            {
                foreach (var operationResult in operationDetails.OperationDetails)
                {
                    if (operationResult.OperationType == OperationType.FirmwareUpgrade)
                    {
                        //Refresh device after upgrade
                        CreateTaskForRefreshDeviceAfterUpgrade(operationDetails.DeviceId);
                        var agentInfo = GetServerAgentInfo(operationResult.ResultJson);

                        //Stop server after upgrade
                        if (agentInfo is not null && !isRemovedPackage)
                        {
                            // The flag set below makes later devices in the same task skip the
                            // stop and removal steps.
                            StopServer(agentInfo.ServerType, operationDetails.ModelName);
                            _firmwareDataAccess.RemovePackageInformation(agentInfo.FilePath);
                            isRemovedPackage = true;
                            // A full collection and a wait for finalizers run after the server
                            // stops and before the temporary folder is deleted.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            //Remove temporary folder
                            RemoveTemporaryFolder(agentInfo.FilePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schedules an instant, non-persistent refresh of one device with zero retries.
        /// </summary>
        private void CreateTaskForRefreshDeviceAfterUpgrade(string deviceId)
        {
            _logger.LogDebug("Creating of a task for device properties refresh after firmware upgrade");
            var scheduleTaskRequest = new ScheduleTaskRequest()
            {
                TaskName = OperationType.DeviceRefresh.ToString(),
                Persistent = false,
                TaskType = TaskType.Operation,
                Schedule = TaskTrigger.InstantTrigger,
                Retries = 0,
                Operations = new List<Operation> { new Operation { Type = OperationType.DeviceRefresh } },
                Targets = new List<OperationTarget> { new OperationTarget { Target = deviceId, TargetType = TargetType.Device } }
            };

            try
            {
                _taskManagerClient.ScheduleTask(scheduleTaskRequest);
            }
            catch (Exception ex)
            {
                // Errors are logged and not thrown, so the finish handler goes on to the next
                // device.
                _logger.LogError($"Failed to create of a task for device properties refresh after firmware upgrade, ex: {ex}");
            }
        }

        /// <summary>
        /// Returns null when the result JSON is blank, when no additional parameters are present,
        /// or when the first parameter value is blank.
        /// </summary>
        private ServerAgentInfo GetServerAgentInfo(string resultJson)
        {
            if (string.IsNullOrWhiteSpace(resultJson))
            {
                return null;
            }
            var jsonResult = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(resultJson);
            var serverAgentInfo = jsonResult?.AdditionalParams?.FirstOrDefault().Value;

            if (string.IsNullOrWhiteSpace(serverAgentInfo))
            {
                return null;
            }

            // That value holds a JSON string of its own, so it is deserialized a second time into
            // ServerAgentInfo.
            return JsonConvert.DeserializeObject<ServerAgentInfo>(serverAgentInfo);
        }

        /// <summary>
        /// The HTTP agent is looked up per device model, while TFTP uses one agent from its
        /// factory. Any other server type is only logged.
        /// </summary>
        private void StopServer(ServerType serverType, string model)
        {
            switch (serverType)
            {
                case ServerType.Http:
                    ((IServerAgent)HttpServerAgentFactory.GetServerAgent(model)).StopServer();
                    break;

                case ServerType.Tftp:
                    ((IServerAgent)TftpServerAgentFactory.GetTftpServerAgent()).StopServer();
                    break;

                default:
                    _logger.LogError("Invalid Firmware upgrade server type");
                    break;
            }
        }

        /// <summary>
        /// Strips the text up to and including the first '/'; for example, "packages/abc" becomes
        /// "abc". Without a '/', IndexOf returns -1, so the index becomes 0 and the whole string is
        /// kept.
        /// </summary>
        private void RemoveTemporaryFolder(string filePath)
        {
            var directoryPath = _localExtractor.GetDirectoryPath(filePath.Substring(filePath.IndexOf('/') + 1));
            // The folder is deleted only if the resolved directory exists. An already-removed
            // folder is silently skipped.
            if (Directory.Exists(directoryPath))
            {
                var info = new DirectoryInfo(directoryPath);
                _localExtractor.DeleteExtractedPackage(info);
            }
        }

        /// <summary>
        /// Extracts a .bix into a temporary folder and reads the firmware from the file of the same
        /// name inside it, passing empty strings for the other two arguments.
        /// </summary>
        private Firmware ExtractBixPackage(Stream stream, string fileName)
        {
            DirectoryInfo directoryInfo = null;
            try
            {
                directoryInfo = _localExtractor.ExtractBix(stream, fileName);

                var firmwareFilePath = Path.Combine(directoryInfo.FullName, fileName);
                return _firmwareController.GetFirmware(new UpgradeSource(firmwareFilePath), string.Empty, string.Empty);
            }
            catch (Exception e)
            {
                _logger.LogError("Exception while temporarily extracting bix package", e);
                // Any exception is logged and turned into null, which callers treat as an invalid
                // package.
                return null;
            }
            finally
            {
                if (directoryInfo != null)
                {
                    // The finally block deletes the extracted folder on success as well, so the
                    // extracted files are gone once this method returns.
                    _localExtractor.DeleteExtractedPackage(directoryInfo);
                }
            }
        }

        /// <summary>
        /// Extracts a zip package and reads the firmware from the file the extractor returns
        /// through GetNwdlFilePath.
        /// </summary>
        private Firmware ExtractPackage(Stream stream)
        {
            DirectoryInfo directoryInfo = null;
            try
            {
                directoryInfo = _localExtractor.ExtractPackage(stream);

                // Get Firmware file from path.
                var firmwarePath = _localExtractor.GetNwdlFilePath(directoryInfo.FullName);
                return _firmwareController.GetFirmware(new UpgradeSource(firmwarePath));
            }
            catch (Exception e)
            {
                _logger.LogError("Exception while temporarily extracting zip package", e);
                // As with .bix, any error becomes null and the temporary folder is still removed.
                return null;
            }
            finally
            {
                if (directoryInfo != null)
                {
                    _localExtractor.DeleteExtractedPackage(directoryInfo);
                }
            }
        }

        /// <summary>
        /// Same as the zip path, but it uses the extractor's encrypted-package method.
        /// </summary>
        private Firmware ExtractEncryptedPackage(Stream stream)
        {
            DirectoryInfo directoryInfo = null;
            try
            {
                directoryInfo = _localExtractor.ExtractEncryptedPackage(stream);

                // Get Firmware file from path.
                var firmwarePath = _localExtractor.GetNwdlFilePath(directoryInfo.FullName);
                return _firmwareController.GetFirmware(new UpgradeSource(firmwarePath));
            }
            catch (Exception e)
            {
                _logger.LogError("Exception while temporarily extracting encrypted package", e);
                return null;
            }
            finally
            {
                if (directoryInfo != null)
                {
                    _localExtractor.DeleteExtractedPackage(directoryInfo);
                }
            }
        }

        /// <summary>
        /// Fetches firmware info for every id from the device service's "devices/properties" route,
        /// found through the registry, and then compares each device with the package.
        /// </summary>
        private async Task<List<FirmwareUpgradeDeviceInfoWithStatus>> CheckDeviceFirmware(IReadOnlyCollection<string> deviceIds, Firmware firmwareSelected)
        {
            var firmwareUpgradeDeviceInfoWithStatusList = new List<FirmwareUpgradeDeviceInfoWithStatus>();
            var devicePropertiesServiceEndpoint = await GetServiceEndpointFromRegistry(ServiceName.DeviceService);
            var devicePropertiesRouteUrl = DeviceRoutes.DeviceRouteHelper(devicePropertiesServiceEndpoint, "devices/properties", null);

            var getDevicesFirmwareInfoTask = AccessDeviceFwUpgrade.GetDevicesFirmwareInfo(deviceIds, devicePropertiesRouteUrl);
            var devicesFirmwareInfo = await getDevicesFirmwareInfoTask;

            foreach (var device in devicesFirmwareInfo)
            {
                try
                {
                    var deviceGeneration = AccessDeviceFwUpgrade.GetDeviceGeneration(device.ModelName, device.IpAddress);
                    // Devices of an unsupported generation are listed as NotUpgradeable and skip
                    // the firmware comparison.
                    if (deviceGeneration == DeviceGeneration.Unsupported)
                    {
                        var firmwareUpgradeDeviceInfo = new FirmwareUpgradeDeviceInfoWithStatus
                        {
                            DeviceId = device.DeviceId,
                            ModelName = device.UiModelName,
                            Description = device.Description,
                            IpAddress = device.IpAddress,
                            SerialNumber = device.SerialNumber,
                            FirmwareComparisonStatus = FirmwareComparisonStatus.NotUpgradeable
                        };
                        firmwareUpgradeDeviceInfoWithStatusList?.Add(firmwareUpgradeDeviceInfo);
                        continue;
                    }
                }
                catch (Exception e)
                {
                    // A failure to detect the generation is only logged, and the device still goes
                    // through the normal comparison.
                    _logger.LogError("Exception while getting Device Generation", e);
                }
                _logger.LogDebug("InformationStepControl: DEV_MODELNAME = " + device.ModelName);
                // The comparison depends on the package's firmware file name: .bix uses the card
                // reader check, and every other type uses the version check.
                var firmwareUpgradeStatus = Path.GetExtension(firmwareSelected.FirmwareFileInfoName).ToLower().Equals(_bixFileExtension) ? this.CheckDeviceFirmwareByBix(device, firmwareSelected) : this.CheckDeviceFirmware(device, firmwareSelected);
                // Devices whose check returns null are left out, so the list holds only devices
                // with a status. It can be empty but is never null.
                if (firmwareUpgradeStatus != null)
                {
                    var firmwareUpgradeDeviceInfo = new FirmwareUpgradeDeviceInfoWithStatus
                    {
                        DeviceId = device.DeviceId,
                        ModelName = device.UiModelName,
                        Description = device.Description,
                        IpAddress = device.IpAddress,
                        SerialNumber = device.SerialNumber,
                        FirmwareComparisonStatus = firmwareUpgradeStatus.Value
                    };

                    firmwareUpgradeDeviceInfoWithStatusList?.Add(firmwareUpgradeDeviceInfo);
                }
            }
            return firmwareUpgradeDeviceInfoWithStatusList;
        }

        /// <summary>
        /// Compares one device with a non-.bix package. The default NotUpgradeable covers a brand
        /// mismatch and a firmware mismatch on a model that is not exempt.
        /// </summary>
        private FirmwareComparisonStatus? CheckDeviceFirmware(FirmwareUpgradeModel firmwareUpgradeModel, Firmware fileFirmware)
        {
            FirmwareComparisonStatus result = FirmwareComparisonStatus.NotUpgradeable;
            try
            {
                // The brand name is upper-cased and compared with a fixed name. A null BrandName
                // throws and ends up as Failed.
                if (firmwareUpgradeModel.BrandName.ToUpper() == "JALROVIK")
                {
                    string cpuFirmwareVersion;
                    DeviceFirmware deviceFirmwares = _deviceDataAccess.GetDeviceFirmwares(firmwareUpgradeModel.DeviceId);
                    // The out value is the device's current CPU firmware version used for the
                    // comparison. It can be null, hence the empty-string fallback below.
                    var isValid = this.AccessDeviceFwUpgrade.IsDeviceMatchesWithFirmware(firmwareUpgradeModel, fileFirmware, out cpuFirmwareVersion, deviceFirmwares);
                    // Models listed by ModelHandler as skipping the model check are accepted even
                    // when the firmware does not match.
                    if (!isValid && ModelHandler.Instance.IsDeviceSkipModelCheck(firmwareUpgradeModel.ModelName))
                    {
                        isValid = true;
                    }
                    if (isValid)
                    {
                        // The release type comes from the device's current firmware, not the
                        // package: System first, then Engine. A Test or other non-release device
                        // firmware gives NotReleaseVersion.
                        FirmwareVersionReleaseType reasonFilter = GetFirmwareVersionReleaseType(deviceFirmwares.SystemFirmware, deviceFirmwares.EngineFirmware);
                        if (reasonFilter != FirmwareVersionReleaseType.Release)
                        {
                            return FirmwareComparisonStatus.NotReleaseVersion;
                        }

                        string releaseType = fileFirmware.Version;
                        // For the category "Fax:Fax", both versions go through SplitReleaseTypes
                        // before they are compared.
                        if (fileFirmware.Category.Equals("Fax:Fax"))
                        {
                            SplitReleaseTypes(ref cpuFirmwareVersion, ref releaseType);
                        }

                        // When the package version ends with its non-empty ResetVersion, the
                        // comparison is skipped and null is returned; for example, Version "A:R1"
                        // with ResetVersion "R1".
                        if (string.IsNullOrEmpty(fileFirmware.ResetVersion) || !fileFirmware.Version.EndsWith(fileFirmware.ResetVersion))
                        {
                            // 0 means the device already runs this version (OkLatest), and a
                            // positive result means it can be upgraded. A negative result falls
                            // through to null.
                            int checkResult = AccessDeviceFwUpgrade.CompareFirmwareVersion(fileFirmware.CompLogic, cpuFirmwareVersion ?? string.Empty, releaseType);
                            if (checkResult == 0)
                            {
                                return FirmwareComparisonStatus.OkLatest;
                            }
                            if (checkResult > 0)
                            {
                                return FirmwareComparisonStatus.Upgradeable;
                            }
                        }

                        return null;
                    }
                }
            }
            catch (ConnectException ex)
            {
                // A ConnectException gives NotConnected, and any other exception gives Failed. The
                // device id is hashed before it is logged.
                result = FirmwareComparisonStatus.NotConnected;
                _logger.LogError($"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed (NotConnected): {ex}");
            }
            catch (Exception ex)
            {
                result = FirmwareComparisonStatus.Failed;
                _logger.LogError($"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed (Failed): {ex}");
            }
            return result;
        }

        /// <summary>
        /// Checks a .bix package against a device's card reader. A brand mismatch, or a model
        /// without card reader support, keeps the default NotUpgradeable.
        /// </summary>
        private FirmwareComparisonStatus? CheckDeviceFirmwareByBix(FirmwareUpgradeModel firmwareUpgradeModel, Firmware fileFirmware)
        {
            FirmwareComparisonStatus result = FirmwareComparisonStatus.NotUpgradeable;
            try
            {
                if (firmwareUpgradeModel.BrandName.ToUpper() == "JALROVIK")
                {
                    var isDeviceSupportsElatec = ModelHandler.Instance.IsDeviceSupportsElatec(firmwareUpgradeModel.ModelName);
                    // The target carries the device's SNMP, TCP, FTP and SOAP adaptor parameters.
                    // Only the SOAP parameters are used below.
                    UpgradeTarget target = new UpgradeTarget(firmwareUpgradeModel.IpAddress, firmwareUpgradeModel.DeviceId)
                    {
                        SnmpParams = firmwareUpgradeModel.AdaptorParams.AdaptorSnmpParams,
                        TcpParams = firmwareUpgradeModel.AdaptorParams.AdaptorTcpParams,
                        FtpParams = firmwareUpgradeModel.AdaptorParams.AdaptorFtpParams,
                        SoapParams = firmwareUpgradeModel.AdaptorParams.AdaptorSoapParams,
                        ModelName = firmwareUpgradeModel.ModelName
                    };

                    // Login To Card Reader
                    SoapAuthenticationAuthorizationCommunicator soapAuthenticationAuthorizationCommunicator = null;
                    try
                    {
                        soapAuthenticationAuthorizationCommunicator = new SoapAuthenticationAuthorizationCommunicator(target.SoapParams);
                        soapAuthenticationAuthorizationCommunicator.LoginSystem();
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"CheckDeviceFirmwareElatec(). Error: {ex}");
                        // A login error with the exact message "auth_fail" gives
                        // AuthorizationFailed. Any other login error gives NotConnected.
                        if (ex != null && ex.Message == "auth_fail")
                        {
                            result = FirmwareComparisonStatus.AuthorizationFailed;
                            return result;
                        }
                        return FirmwareComparisonStatus.NotConnected;
                    }

                    if (isDeviceSupportsElatec)
                    {
                        // Uses the user token from the login above, so this step must run after
                        // LoginSystem.
                        IElatecFirmwareController elatecObj = new ElatecFirmwareController(target.SoapParams, soapAuthenticationAuthorizationCommunicator.UserToken);
                        var icCardStatus = elatecObj.GetICcardStatus().ToString();
                        // The stored device properties are read twice, once for each card reader
                        // firmware value.
                        var deviceCPUfirmware = _deviceDataAccess.GetDeviceProperties(firmwareUpgradeModel.DeviceId).Firmware.CardReaderFirmware;
                        var deviceCardFirmware = _deviceDataAccess.GetDeviceProperties(firmwareUpgradeModel.DeviceId).Firmware.CardReaderApp;
                        // Logout happens before the outcome is evaluated, so the NotInstalled
                        // return also follows a logout.
                        soapAuthenticationAuthorizationCommunicator.LogoutSystem(soapAuthenticationAuthorizationCommunicator.UserToken);
                        // The IC card status must be exactly "INSTALLED", and both stored firmware
                        // values must be non-empty. Otherwise the device is NotInstalled.
                        if (!icCardStatus.Equals("INSTALLED") || string.IsNullOrEmpty(deviceCPUfirmware) || string.IsNullOrEmpty(deviceCardFirmware))
                        {
                            return FirmwareComparisonStatus.NotInstalled;
                        }

                        // Null means no issue was found, so the device is left out of the result
                        // list.
                        return null;
                    }
                }
            }
            catch (ConnectException ex)
            {
                result = FirmwareComparisonStatus.NotConnected;
                _logger.LogError($"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed (NotConnected): {ex}");
            }
            catch (Exception ex)
            {
                result = FirmwareComparisonStatus.Failed;
                _logger.LogError($"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed (Failed): {ex}");
            }

            return result;
        }

        /// <summary>
        /// Handles only pairs that have exactly two ':'-separated parts on both sides; any other
        /// input is left unchanged. cpuFirmware is never reassigned.
        /// </summary>
        private static void SplitReleaseTypes(ref string cpuFirmware, ref string fileFirmware)
        {
            var cpuFirmwareSplit = cpuFirmware.Split(_faxFirmwareVersionSeparator);
            var fileFirmwareSplit = fileFirmware.Split(_faxFirmwareVersionSeparator);
            if (cpuFirmwareSplit.Length != 2 || fileFirmwareSplit.Length != 2)
            {
                return;
            }

            // Compares the first five characters of matching parts. When both halves match, the
            // second assignment overwrites the first. A part shorter than five characters throws
            // ArgumentOutOfRangeException, which the caller reports as Failed.
            if (cpuFirmwareSplit[0].Substring(0, _faxReleaseTypeLength).Equals(fileFirmwareSplit[0].Substring(0, _faxReleaseTypeLength)))
            {
                fileFirmware = fileFirmwareSplit[0] + _faxFirmwareVersionSeparator + fileFirmwareSplit[0];
            }
            if (cpuFirmwareSplit[1].Substring(0, _faxReleaseTypeLength).Equals(fileFirmwareSplit[1].Substring(0, _faxReleaseTypeLength)))
            {
                fileFirmware = fileFirmwareSplit[1] + _faxFirmwareVersionSeparator + fileFirmwareSplit[1];
            }
        }

        /// <summary>
        /// Pairs version parts with category parts by position. For example, version "V1;V2" with
        /// category "System:Engine" gives (V1, System) and (V2, Engine).
        /// </summary>
        private List<FirmwareDetails> SplitFirmwareVersionCatagory(string version, string cateogry)
        {
            List<FirmwareDetails> firmwareDetailsList = new List<FirmwareDetails>();
            // A blank version or category returns an empty list, so the System and Engine lookups
            // give null.
            if (string.IsNullOrWhiteSpace(version) || string.IsNullOrWhiteSpace(cateogry))
            {
                return firmwareDetailsList;
            }
            if (version.Contains(_faxSemiCollon))
            {
                version = version.Replace(';', _faxFirmwareVersionSeparator);
            }
            string[] versionDetails = version.Split(_faxFirmwareVersionSeparator);
            string[] categoryDetails = cateogry.Split(_faxFirmwareVersionSeparator);
            // Stops at the shorter array, so extra parts on the longer side are dropped.
            for (int i = 0; i < versionDetails.Length && i < categoryDetails.Length; i++)
            {
                FirmwareDetails firmwareDetails = new FirmwareDetails
                {
                    Version = versionDetails[i],
                    Category = categoryDetails[i]
                };
                firmwareDetailsList.Add(firmwareDetails);
            }
            return firmwareDetailsList;
        }

        /// <summary>
        /// The System version takes precedence, and the Engine version is used only when System is
        /// blank. When both are blank the result is Release.
        /// </summary>
        private static FirmwareVersionReleaseType GetFirmwareVersionReleaseType(string systemVersion, string engineVersion)
        {
            if (!string.IsNullOrWhiteSpace(systemVersion))
            {
                return ReturnReleaseType(systemVersion);
            }
            if (!string.IsNullOrWhiteSpace(engineVersion))
            {
                return ReturnReleaseType(engineVersion);
            }

            return FirmwareVersionReleaseType.Release;
        }

        private static FirmwareVersionReleaseType ReturnReleaseType(string version)
        {
            // For example, "123456789T0" has 'T' at index 9 and gives Test. A version of nine
            // characters or fewer uses '\0' and gives NotReleaseTypeFirmware.
            switch (version.Length > _ReleaseTypeNodePosition ? version[_ReleaseTypeNodePosition] : '\0')
            {
                case _ReleaseFirmwareVersion:
                    return FirmwareVersionReleaseType.Release;
                case _TestFirmwareVersion:
                    return FirmwareVersionReleaseType.Test;
                case _XChipFirmwareVersion:
                    return FirmwareVersionReleaseType.XChip;
                case _EtcFirmwareVersion:
                    return FirmwareVersionReleaseType.Etc;
                default:
                    return FirmwareVersionReleaseType.NotReleaseTypeFirmware;
            }
        }
    }
}
