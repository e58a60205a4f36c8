/*
 * Schedules HyPAS upgrade, install, activate, deactivate and refresh work by serializing a
 * parameter object to JSON and wrapping it in a single-operation task request that targets each
 * given device. That request goes to the task manager client, and the integer it returns is passed
 * back. Read paths go to device data access for installed applications and cached activation
 * records, optionally collapsing applications that share an ID. Uploaded packages come in two
 * forms. A plain .pkg is parsed in memory. An encrypted .fwp is written to a temporary file,
 * decrypted, checked for an .inf entry and extracted to a working folder, and each .pkg in that
 * folder is parsed and stored. Capability queries read one device property per device through that
 * device's controller.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.HyPASController.Encryption;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.HyPASManagement.Service.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.HyPASApplications.Exceptions;
using VELRITIX.Worker.HyPASManagement.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace VELRITIX.Service.HyPASManagement.Service
{
    /// <summary>
    /// Implements HyPASManagementService interface
    /// </summary>
    public sealed class HyPASManagementService : IHyPASManagementService
    {
        /// <summary>
        /// Extensions are compared with string.Equals, which is ordinal and case-sensitive, so an
        /// upload named "APP.PKG" is rejected at the type check.
        /// </summary>
        private const string ZipExtension = ".pkg";
        private const string FwpExtension = ".fwp";

        /// <summary>
        /// Zip service
        /// </summary>
        private readonly IZipService _zipService;

        /// <summary>
        /// Task Manager client
        /// </summary>
        private readonly ITaskManagerClient _taskManagerClient;

        /// <summary>
        /// Device data access
        /// </summary>
        private readonly IDeviceDataAccess _deviceDataAccess;

        /// <summary>
        /// Logger object
        /// </summary>
        private readonly ILogger<HyPASManagementService> _logger;

        /// <summary>
        /// Hypas worker service
        /// </summary>
        private readonly Lazy<IHyPASManagementWorkerService> _hypasWorkerService = IoC.Instance().GetLazy<IHyPASManagementWorkerService>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HyPASManagementService" /> class.
        /// </summary>
        /// <param name="taskManagerClient">Task manager client</param>
        /// <param name="deviceDataAccess">Device data access</param>
        /// <param name="zipService">Zip service</param>
        /// <param name="logger">Logger object</param>
        public HyPASManagementService(ITaskManagerClient taskManagerClient, IDeviceDataAccess deviceDataAccess, IZipService zipService, ILogger<HyPASManagementService> logger)
        {
            // Dependencies are stored as passed in; the worker service field is not injected here
            // but resolved lazily from the IoC container when its Value is first read.
            _taskManagerClient = taskManagerClient;
            _deviceDataAccess = deviceDataAccess;
            _zipService = zipService;
            _logger = logger;
        }

        /// <inheritdoc/>
        public async Task<int> CreateUpgradeTaskAsync(string taskName, IEnumerable<string> deviceIds, IEnumerable<string> packageIds, string createdByUserLogin)
        {
            // IsSingleSet is fixed to true for every upgrade task created here; the package IDs
            // travel only inside the serialized parameters, while the devices become the request
            // targets.
            var upgradeParameters = new UpgradeParameters { PackageIds = packageIds, IsSingleSet = true };

            // persistent: true leaves the request's retry settings untouched in CreateTaskRequest,
            // unlike the refresh task, which zeroes them.
            var scheduleRequest = CreateTaskRequest(taskName, deviceIds, OperationType.HyPasUpgrade, createdByUserLogin, parameters: JsonHelpers.Serialize(upgradeParameters), persistent: true);

            return await _taskManagerClient.ScheduleTask(scheduleRequest);
        }

        /// <inheritdoc/>
        public async Task<int> CreateInstallTaskAsync(HypasInstallData request, string createdByUserLogin)
        {
            // A null request or a missing InstallData yields 0 and schedules nothing.
            if (request?.InstallData == null)
            {
                return 0;
            }

            // Packages and the activate flag come from the request itself, while activation
            // records and target devices come from its InstallData.
            var installParameters = new InstallParameters
            {
                Packages = request.Packages,
                IsActivate = request.IsActivate,
                ActivateApplicationRecords = request.InstallData.ActivateApplicationRecords
            };

            var scheduleRequest = CreateTaskRequest(request.TaskName, request.InstallData.DeviceIds, OperationType.HyPasInstall, createdByUserLogin, parameters: JsonHelpers.Serialize(installParameters), persistent: true);

            return await _taskManagerClient.ScheduleTask(scheduleRequest);
        }

        /// <inheritdoc/>
        public async Task<int> CreateActivateTaskAsync(string taskName, IEnumerable<ActivateApplicationInfo> activateApplicationRecords, string createdByUserLogin)
        {
            // Targets are derived from the activation records, one per record with no
            // de-duplication, so two records for the same device produce two targets for that
            // device. The Select is lazy and is enumerated when CreateTaskRequest builds the
            // targets.
            var deviceIds = activateApplicationRecords.Select(x => x.DeviceId);
            var activateParams = new ActivateParameters { ActivateApplicationRecords = activateApplicationRecords, IsSingleSet = true };

            // This call uses the overload that takes the operation type before the device IDs;
            // both overloads build the same request.
            var scheduleRequest = CreateTaskRequest(taskName, OperationType.HyPasActivate, deviceIds, createdByUserLogin, persistent: true, parameters: JsonHelpers.Serialize(activateParams));

            return await _taskManagerClient.ScheduleTask(scheduleRequest);
        }

        /// <inheritdoc/>
        public async Task<int> CreateDeactivateTaskAsync(string taskName, IEnumerable<string> deviceIds, IEnumerable<DeactivateHypasApplication> deactivateApplications, bool uninstallOption, string createdByUserLogin)
        {
            var deactivateParams = new DeactivateParameters
            {
                DeactivateApplicationRecords = deactivateApplications,
                UninstallOption = uninstallOption,
                IsSingleSet = true
            };

            // The uninstall flag both selects the operation type and is kept in the serialized
            // parameters, so the two always agree.
            var operationType = uninstallOption ? OperationType.HypasDeactivateAndUninstall : OperationType.HyPasDeactivate;

            var scheduleRequest = CreateTaskRequest(taskName, operationType, deviceIds, createdByUserLogin, persistent: true, parameters: JsonHelpers.Serialize(deactivateParams));


            return await _taskManagerClient.ScheduleTask(scheduleRequest);
        }

        /// <inheritdoc/>
        public async Task<int> CreateRefreshTaskAsync(IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            // Joining enumerates deviceIds once for logging, and CreateTaskRequest enumerates it
            // again, so a lazily computed sequence is evaluated twice.
            var ids = string.Join(",", deviceIds);
            _logger.LogDebug($"CreateRefreshTaskAsync({ids}");
            // Refresh tasks carry an empty name, no parameters and are non-persistent, so
            // CreateTaskRequest sets Retries and RetryInterval to 0.
            var scheduleRequest = CreateTaskRequest(string.Empty, OperationType.HyPasRefresh, deviceIds, createdByUserLogin, persistent: false);

            var result = await _taskManagerClient.ScheduleTask(scheduleRequest);
            _logger.LogDebug($"CreateRefreshTaskAsync({ids}) returned \"{result}\"");
            return result;
        }

        /// <inheritdoc/>
        public IEnumerable<HyPASApplication> GetHyPASApplications(IEnumerable<string> deviceIds, bool joinApplications = false)
        {
            // Without joining, the rows come back exactly as the data access returns them,
            // possibly with several entries per application ID across devices.
            var applications = _deviceDataAccess.GetHyPASApplications(deviceIds);

            if (!joinApplications)
            {
                return applications;
            }

            // Keyed by application ID; the first entry seen for an ID is stored, and an entry with
            // an equal version never replaces it.
            var appMap = new Dictionary<string, HyPASApplication>();
            foreach (var application in applications)
            {
                // TryGetValue leaves mappedApplication null on a miss, which is how a first
                // occurrence is detected.
                appMap.TryGetValue(application.Id, out var mappedApplication);
                if (mappedApplication is null)
                {
                    appMap[application.Id] = application;
                }
                else
                {
                    // For duplicate IDs, the entry with the lower Version is kept. Versions are
                    // compared numerically by component when both parse, so with "1.10" and
                    // "1.9", "1.9" is kept. Otherwise ordinal comparison is used.
                    if (CompareVersions(application.Version, mappedApplication.Version) < 0)
                    {
                        appMap[application.Id] = application;
                    }
                }
            }

            return appMap.Values;
        }

        /// <inheritdoc/>
        public IEnumerable<ActivateApplicationInfo> GetHyPASActivationInfo(IEnumerable<string> deviceIds, IEnumerable<string> applicationIds)
        {
            // Both filters pass straight to the activation cache query; no further filtering
            // happens here.
            return _deviceDataAccess.GetHyPASActivationCache(deviceIds, applicationIds);
        }
        
        /// <inheritdoc/>
        public async Task<PackageUploadResult> UploadFileAsync(IFormFile package)
        {
            // Null or empty uploads throw HyPASPackageException before any file work.
            if (package == null || package.Length == 0)
            {
                throw new HyPASPackageException();
            }

            // Path.GetExtension includes the leading dot, matching the constants' form, e.g.
            // "app.fwp" gives ".fwp".
            var extension = Path.GetExtension(package.FileName);
            if (!ZipExtension.Equals(extension) && !FwpExtension.Equals(extension))
            {
                throw new HyPASPackageException();
            }

            var packageUploadResult = new PackageUploadResult();
            var packages = new List<PackageInformation>();

            // Holds the extraction folder for the .fwp path so the finally block can delete it
            // even when processing fails partway.
            DirectoryInfo unziped = null;

            if (ZipExtension.Equals(extension))
            {
                try
                {
                    using (var stream = package.OpenReadStream())
                    using (var binaryReader = new BinaryReader(stream))
                    {
                        // The whole upload is read into a byte array, the form
                        // GetPackageInformationFromZipFile parses.
                        var data = binaryReader.ReadBytes((int)stream.Length);
                        // IsSuccess is set before parsing; if parsing or saving throws, the catch
                        // resets it to false.
                        packageUploadResult.IsSuccess = true;

                        var packageInfo = GetPackageInformationFromZipFile(data);
                        // A package is stored only when both application ID and name parsed
                        // non-empty; otherwise it is skipped without a log entry, and the empty
                        // check at the end then throws.
                        if (packageInfo != null && !string.IsNullOrEmpty(packageInfo.ApplicationId) && !string.IsNullOrEmpty(packageInfo.ApplicationName))
                        {
                            // The original upload is saved, and the returned storage ID becomes
                            // the package ID.
                            packageInfo.PackageId = await FileStorageServiceHelper.SaveAsync(package, FileType.HYPASPackage);
                            packages.Add(packageInfo);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged rather than rethrown; since nothing was added, the
                    // final empty-list check still ends the call with HyPASPackageException.
                    packageUploadResult.IsSuccess = false;
                    _logger.LogError($"UploadFileAsync({package}) has failed. Exception: {e}");
                }
            }

            if (FwpExtension.Equals(extension))
            {
                try
                {
                    using (var uploadFile = package.OpenReadStream())
                    {
                        // Decryption writes a temporary file and extracts into a new folder under
                        // the working directory; a null result means no decrypted stream was
                        // produced and nothing is read.
                        unziped = GetDecryptedDirectory(uploadFile);

                        if (unziped != null)
                        {
                            // GetFiles lists only the folder's top level, so .pkg files in
                            // subfolders of the archive are not picked up.
                            var fileInfos = unziped.GetFiles();
                            foreach (var fileInfo in fileInfos)
                            {
                                // Non-.pkg entries such as the .inf descriptor are skipped; the
                                // comparison is case-sensitive here too.
                                if (!ZipExtension.Equals(fileInfo.Extension))
                                {
                                    continue;
                                }

                                var fileName = fileInfo != null ? Path.GetFullPath(fileInfo.ToString()) : "";
                                if (string.IsNullOrEmpty(fileName))
                                {
                                    continue;
                                }

                                using (var file = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read))
                                using (var binaryReader = new BinaryReader(file))
                                {
                                    // Reading to the end leaves the file position at its length,
                                    // which is why GetFormFile rewinds before copying.
                                    var data = binaryReader.ReadBytes((int)file.Length);
                                    packageUploadResult.IsSuccess = true;

                                    var packageInfo = GetPackageInformationFromZipFile(data);
                                    if (packageInfo != null && !string.IsNullOrEmpty(packageInfo.ApplicationId) && !string.IsNullOrEmpty(packageInfo.ApplicationName))
                                    {
                                        // The extracted file is wrapped as a form file so the same
                                        // storage helper used for direct uploads can save it under
                                        // its own file name.
                                        var formFile = GetFormFile(file, Path.GetFileName(fileName));
                                        packageInfo.PackageId = await FileStorageServiceHelper.SaveAsync(formFile, FileType.HYPASPackage);

                                        packages.Add(packageInfo);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure on a later .pkg keeps the packages already stored: with three
                    // entries where the third fails, two packages are returned with IsSuccess
                    // false.
                    packageUploadResult.IsSuccess = false;
                    _logger.LogError($"UploadFileAsync({package}) has failed. Exception: {e}");
                }
                finally
                {
                    if (unziped != null)
                    {
                        // Recursive delete of the extraction folder; the temporary encrypted copy
                        // was already removed inside GetDecryptedDirectory.
                        DeleteDirectory(unziped);
                    }
                }
            }

            // An upload that yields no usable package is reported as an exception rather than as a
            // result with an empty list.
            if (packages == null || packages.Count() == 0)
            {
                throw new HyPASPackageException();
            }

            packageUploadResult.Packages = packages;

            return packageUploadResult;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<HyPASDeviceModelCapabilities>> GetDeviceModelsCapabilities(IEnumerable<string> deviceIds)
        {
            // Devices are queried one after another, and every requested device gets an entry even
            // when its query fails.
            var capabilitiesList = new List<HyPASDeviceModelCapabilities>();
            foreach (var deviceId in deviceIds)
            {
                var deviceCapabilities = new HyPASDeviceModelCapabilities();
                var adaptorParams = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
                // The controller result is cast to RequestResult; a null or failed result leaves
                // the capability fields as constructed.
                var propertyResult = (RequestResult)DeviceController.GetController(adaptorParams).GetProperty(2104378);
                if (propertyResult?.IsSuccess() == true)
                {
                    if (propertyResult.VectorValue != null && propertyResult.VectorValue.Count > 0)
                    {
                        int count = 0;
                        // Only the first vector element is used; "5" gives HyPASMaximumCount 5 and
                        // IsHyPASSupported true, "0" marks the device unsupported, and a
                        // non-numeric value leaves both unset.
                        if (int.TryParse(propertyResult.VectorValue[0].ToString(), out count))
                        {
                            deviceCapabilities.HyPASMaximumCount = count;
                            deviceCapabilities.IsHyPASSupported = (count > 0);
                        }
                    }
                }
                // Identity fields are filled regardless of the query outcome, so callers can still
                // match entries to devices.
                deviceCapabilities.DeviceId = deviceId;
                deviceCapabilities.ModelName = adaptorParams.GetModelName();
                capabilitiesList.Add(deviceCapabilities);
            }
            return capabilitiesList;
        }

        /// <summary>
        /// Create task request based on parameters provided
        /// </summary>
        /// <param name="taskName">Task name</param>
        /// <param name="deviceIds">Device IDs</param>
        /// <param name="operationType">Operation Type</param>
        /// <param name="createdByUserLogin">Created user login</param>
        /// <param name="persistent">Task is persistent or not</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Schedule task request</returns>
        private static ScheduleTaskRequest CreateTaskRequest(string taskName, OperationType operationType, IEnumerable<string> deviceIds, string createdByUserLogin = null, bool persistent = false, string parameters = null)
        {
            // Forwards to the overload below with the arguments reordered; both produce identical
            // requests.
            return CreateTaskRequest(taskName, deviceIds, operationType, createdByUserLogin, persistent, parameters);
        }

        /// <summary>
        /// Create task request based on parameters provided
        /// </summary>
        /// <param name="taskName">Task name</param>
        /// <param name="deviceIds">Device IDs</param>
        /// <param name="operationType">Operation Type</param>
        /// <param name="createdByUserLogin">Created user login</param>
        /// <param name="persistent">Task is persistent or not</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Schedule task request</returns>
        private static ScheduleTaskRequest CreateTaskRequest(string taskName, IEnumerable<string> deviceIds, OperationType operationType, string createdByUserLogin = null, bool persistent = false, string parameters = null)
        {
            var scheduleRequest = new ScheduleTaskRequest();
            // A null name becomes an empty string, so TaskName is never null.
            scheduleRequest.TaskName = taskName ?? string.Empty;
            scheduleRequest.Schedule = TaskTrigger.Immediatelly;
            //--> Type should be Scheduled as it will retried on failure. Retried tasks should use Scheduled type
            scheduleRequest.TaskType = TaskType.Scheduled;
            scheduleRequest.Persistent = persistent;
            scheduleRequest.CreatedBy = createdByUserLogin;
            // Non-persistent requests have retries disabled; persistent ones keep whatever retry
            // settings ScheduleTaskRequest has by default.
            if (!persistent)
            {
                scheduleRequest.Retries = 0;
                scheduleRequest.RetryInterval = 0;
            }

            // One device target per ID, in input order; an empty sequence gives a request with no
            // targets.
            scheduleRequest.Targets = new List<OperationTarget>();
            foreach (var deviceId in deviceIds)
            {
                scheduleRequest.Targets.Add(new OperationTarget()
                {
                    TargetType = TargetType.Device,
                    Target = deviceId
                });
            }

            // Every request carries exactly one operation; its parameters may be null, as for
            // refresh.
            scheduleRequest.Operations = new List<Operation>() { new Operation()
            {
                Type = operationType,
                Parameters = parameters
            }};

            return scheduleRequest;
        }

        /// <summary>
        /// Gets operation based on parameters object.
        /// </summary>
        /// <param name="upgradeParameters">Upgrade parameters</param>
        public async Task<Operation> GetOperationByUpgradeParameters(UpgradeParameters upgradeParameters)
        {
            // Builds the same operation shape that CreateUpgradeTaskAsync schedules, without
            // creating a task.
            return new Operation
            {
                Type = OperationType.HyPasUpgrade,
                Parameters = JsonHelpers.Serialize(upgradeParameters),
            };
        }

        /// <summary>
        /// Gets operation based on parameters object.
        /// </summary>
        /// <param name="installParameters">Install parameters</param>
        public async Task<Operation> GetOperationByInstallParameters(InstallParameters installParameters)
        {
            // Install counterpart of the method above; nothing is scheduled.
            return new Operation
            {
                Type = OperationType.HyPasInstall,
                Parameters = JsonHelpers.Serialize(installParameters),
            };
        }

        /// <summary>
        /// Returns the extracted folder, or null when the input stream is null or decryption
        /// produces no stream. On any failure the folder and temporary file are removed and the
        /// exception is rethrown to the caller.
        /// </summary>
        private DirectoryInfo GetDecryptedDirectory(Stream file)
        {
            string newFile = null;
            DirectoryInfo newFolder = null;
            if (file == null)
            {
                return null;
            }

            try
            {
                // The current tick count names both the temporary file and the extraction folder,
                // tying the two together.
                string strFName = DateTime.Now.Ticks.ToString();
                newFolder = Directory.CreateDirectory(CreateHypasDirectory(strFName));
                newFile = Path.GetTempPath() + strFName;

                // Rewinds the upload stream so the full content is copied, even if something read
                // it earlier.
                file.Seek(0, SeekOrigin.Begin);
                using (FileStream fs = System.IO.File.Create(newFile))
                {
                    file.CopyTo(fs);
                }

                // The decryptor reads the encrypted copy on disk, not the upload stream itself.
                var encryptedFile = new EncryptedPackageFile(newFile);
                if (encryptedFile != null)
                {
                    var unencrpytedStream = encryptedFile.GetDecryptedPkgZipFile(newFile);
                    if (unencrpytedStream != null)
                    {
                        // Validation runs before extraction, so an archive without an .inf entry
                        // throws InvalidDataException and nothing is extracted.
                        ValidatePackageFile(unencrpytedStream);
                        _zipService.ExtractToFileSystem(unencrpytedStream, newFolder.FullName);
                        return newFolder;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                _logger.LogError("Package files were not saved. " + ex);

                try
                {
                    if (newFolder != null)
                    {
                        // Directory.Delete without the recursive flag succeeds only for an empty
                        // folder; a failure here is logged by the inner catch and the original
                        // exception is still rethrown.
                        Directory.Delete(newFolder.FullName);
                    }
                    if (System.IO.File.Exists(newFile))
                    {
                        System.IO.File.Delete(newFile);
                    }
                }
                catch (Exception err)
                {
                    _logger.LogError("Package files directory wasn`t deleted. " + err);
                }

                throw;
            }
            finally
            {
                // Runs on success and failure alike, so the encrypted temporary copy never
                // outlives this call; the extracted folder is left for the caller to delete.
                if (System.IO.File.Exists(newFile))
                {
                    System.IO.File.Delete(newFile);
                }
            }
        }

        private static int CompareVersions(string left, string right)
        {
            // Parsing both as Version compares them component by component; the right side is
            // parsed only if the left succeeds.
            if (Version.TryParse(left, out var leftVersion) && Version.TryParse(right, out var rightVersion))
            {
                return leftVersion.CompareTo(rightVersion);
            }

            // Fallback when either side is not a valid Version, for example "2" or "1.0-beta":
            // ordinal comparison makes "10" sort before "2", and null sorts before any string.
            return string.CompareOrdinal(left, right);
        }

        /// <summary>
        /// Builds working directory/hypas/name; it only forms the path, and the caller creates the
        /// folder.
        /// </summary>
        private string CreateHypasDirectory(string directoryName)
        {
            if (directoryName == null)
            {
                _logger.LogDebug("Hypas directory was not found");
                return null;
            }

            return Path.Combine(Path.Combine(Directory.GetCurrentDirectory(), "hypas"), directoryName);
        }

        private PackageInformation GetPackageInformationFromZipFile(byte[] file)
        {
            // PackageHelper parses the raw package bytes, and its fields are copied across
            // unchanged; PackageId is left unset for the caller to fill after storage.
            var packageInfoHelper = new PackageHelper(file);
           
            var packageInformation = new PackageInformation()
            {
                ApplicationId = packageInfoHelper.ApplicationID,
                ApplicationName = packageInfoHelper.ApplicationName,
                Version = packageInfoHelper.ApplicationVersion,
                Header1MajorVersion = packageInfoHelper.Header1MajorVersion,
                Header1MinorVersion = packageInfoHelper.Header1MinorVersion,
                Header2MajorVersion = packageInfoHelper.Header2MajorVersion,
                Header2MinorVersion = packageInfoHelper.Header2MinorVersion,
                IsActivationRequired = packageInfoHelper.IsActivationRequired,
                KMC = packageInfoHelper.IsKMC
            };

            return packageInformation;
        }

        private void ValidatePackageFile(Stream ms)
        {
            var zipFileNames = _zipService.GetFileNames(ms);

            // Matches any entry whose file name contains ".inf" as a substring, not only as its
            // extension.
            var infFile = zipFileNames.FirstOrDefault(i => Path.GetFileName(i).Contains(".inf"));

            if (string.IsNullOrWhiteSpace(infFile))
            {
                throw new InvalidDataException("Package file structure is invalid");
            }
        }

        private IFormFile GetFormFile(FileStream fs, string fileName)
        {
            // Rewinds because the caller's BinaryReader has already read the file to the end.
            fs.Position = 0;
            // Copying into memory lets the form file outlive the FileStream that the caller's
            // using block closes; the memory stream is handed to the FormFile and not disposed
            // here.
            var memoryStream = new MemoryStream();
            fs.CopyTo(memoryStream);
            memoryStream.Position = 0;
            // "name" is the form field name; the extracted file's name is passed separately as the
            // form file's FileName.
            return new FormFile(memoryStream, 0, memoryStream.Length, "name", fileName)
            {
                Headers = new HeaderDictionary(),
                ContentType = "application/octet-stream"
            };
        }

        private void DeleteDirectory(DirectoryInfo unziped)
        {
            // Passing true deletes the folder together with all extracted contents.
            unziped.Delete(true);
        }
    }
}
