/*
 * Runs one firmware upgrade for one device inside a worker and turns the outcome into a report for
 * each component. UpgradeFirmware marks the device in progress and finds the device service
 * through the registry. It reads the device's current firmware and checks the package against it,
 * with IsValidElatec for card-reader packages and IsValidForFirmware for all others. When
 * InsertPackageId succeeds for a package id, the call extracts the package, starts an HTTP or TFTP
 * file server through GetServerAgentInfo and stores that server info under the id; otherwise it
 * polls for the stored info. The shared upgrade service then upgrades the device, GetResults and
 * PatchUpgradeStatus build and escalate the sub-results, and GetOperationResult maps them to JSON
 * sub-operations through GetSubOpType.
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
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;

namespace VELRITIX.Worker.FirmwareUpgrade.Services
{
    /// <summary>
    /// Apart from the injected registry client, dependencies are resolved lazily from the IoC
    /// container, so none is created until a member first reads it.
    /// </summary>
    public class FwUpgradeService : WorkerServiceExtension, IFwUpgradeService
    {
        /// <summary>
        /// Holds the bookkeeping for each package: registering the package id, the extraction flag,
        /// and the stored server-agent info that the polling branch of UpgradeFirmware reads.
        /// </summary>
        private readonly Lazy<IFirmwareUpgradeDataAccess> _fDataAccess =
            IoC.Instance().GetLazy<IFirmwareUpgradeDataAccess>();

        /// <summary>
        /// Used to set the device status, to read the device's firmware list for previous versions,
        /// and to read stored card-reader revisions.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess =
            IoC.Instance().GetLazy<IDeviceDataAccess>();

        /// <summary>
        /// Source of the uploaded package, fetched by package id and handed to the extractor as a
        /// stream.
        /// </summary>
        private readonly Lazy<IFileStorage> _fileStorage =
            IoC.Instance().GetLazy<IFileStorage>();

        /// <summary>
        /// Unpacks the retrieved package into a local directory; the extractor method depends on
        /// the category and the file extension.
        /// </summary>
        private readonly Lazy<ILocalFirmwareExtractor> _localFirmwareExtractor =
            IoC.Instance().GetLazy<ILocalFirmwareExtractor>();

        /// <summary>
        /// Injected through the constructor; only GetServiceUrl uses it, to find the device service
        /// endpoint.
        /// </summary>
        private readonly IRegistryClient _registryClient;
        /// <summary>
        /// Created once per instance and shared by every call on this object, together with its
        /// progress event.
        /// </summary>
        private readonly IFirmwareUpgradeService _firmwareUpgradeService;

        /// <summary>
        /// Pause before each poll for stored server info; with 100 attempts the wait tops out at
        /// 100 × 3000 ms = 300 seconds.
        /// </summary>
        private static readonly int SERVER_SLEEPTIME_MS = 3000;
        private static readonly int SERVER_RETRY_ATTEMPTS = 100;

        private IFirmwareUpgradeDataAccess FirmwareUpgradeDataAccess
        {
            get
            {
                return _fDataAccess.Value;
            }
        }

        /// <summary>
        /// Reads the lazily resolved logger declared below; all field initializers run before the
        /// constructor, so their declaration order doesn't matter.
        /// </summary>
        protected ILogger<FwUpgradeService> log
        {
            get
            {
                return _logger.Value;
            }
        }

        private IFileStorage FileStorage
        {
            get
            {
                return _fileStorage.Value;
            }
        }

        private ILocalFirmwareExtractor LocalFirmwareExtractor
        {
            get
            {
                return _localFirmwareExtractor.Value;
            }
        }

        private readonly Lazy<ILogger<FwUpgradeService>> _logger = IoC.Instance().GetLazy<ILogger<FwUpgradeService>>();

        /// <summary>
        /// Only the registry client comes from the caller; the upgrade service is built directly
        /// here, not resolved from the container.
        /// </summary>
        public FwUpgradeService(IRegistryClient registryClient)
        {
            _registryClient = registryClient;
            _firmwareUpgradeService = new FirmwareUpgradeService();
        }

        /// <summary>
        /// Returns a result model, not an exception, for invalid data, a missing device, a slow
        /// server start and caught upgrade failures. Progress percentages for this device reach
        /// updateOperationProgress through the upgrade service's progress event.
        /// </summary>
        public async Task<FirmwareUpgradeResultModel> UpgradeFirmware(string deviceId, FirmwareUpgradeInfo firmwareUpgradeInfo,
            Action<int> updateOperationProgress)
        {
            // The device is marked InProgress before any check, and this method doesn't set
            // another status on any path.
            _deviceDataAccess.Value.UpdateDeviceStatus(deviceId, DeviceStatus.InProgress);
            // The blocking .Result and the steps up to the try block are unguarded: a missing
            // device service (InvalidOperationException from GetServiceUrl, wrapped in an
            // AggregateException) or a failed lookup escapes to the caller instead of becoming a
            // result model.
            var firmwareApi = GetServiceUrl(ServiceName.DeviceService).Result;
            var devicePropertiesRoute = DeviceRoutes.DeviceRouteHelper(firmwareApi, "devices/properties");
            // GetDeviceFirmware always returns a new object, so only IsValid can reject it here;
            // that early return uses the request's own category and version.
            var deviceFirmware = GetDeviceFirmware(firmwareUpgradeInfo);
            if (deviceFirmware == null || !deviceFirmware.IsValid)
            {
                log.LogError($"UpgradeFirmware deviceId=<{LogProtector.Hash(deviceId)}>, device firmware is null");
                return new FirmwareUpgradeResultModel(OperationStatusInfo.InvalidFirmwareData, firmwareUpgradeInfo.Category, firmwareUpgradeInfo.Version);
            }
            // Reads the device's current firmware data from the device service's properties route;
            // one id is passed, so only the first entry is used.
            var firmwareModels = _firmwareUpgradeService.GetDevicesFirmwareInfo
                (new[] { deviceId }, devicePropertiesRoute).Result;
            var firmwareModel = firmwareModels.FirstOrDefault();
            if (firmwareModel == null)
            {
                log.LogError($"UpgradeFirmware deviceId=<{LogProtector.Hash(deviceId)}>, device FirmwareUpgradeModel is null");
                return new FirmwareUpgradeResultModel(OperationStatusInfo.DeviceNotFound, deviceFirmware.Category, deviceFirmware.Version);
            }

            OperationStatusInfo deviceFirmwareValidation;

            // An exact, case-sensitive match on the whole category string selects the card-reader
            // check; the same test below selects the card-reader extractor.
            if (deviceFirmware.Category.Equals("Card reader"))
            {
                // IsValidElatec doesn't read its forceUpgrade argument; IsValidForFirmware uses it
                // to let an equal or higher device version through.
                deviceFirmwareValidation = IsValidElatec(firmwareModel, deviceFirmware, firmwareUpgradeInfo.UpgradeConflictedDevices);
            }
            else
            {
                deviceFirmwareValidation = IsValidForFirmware(firmwareModel, deviceFirmware, firmwareUpgradeInfo.UpgradeConflictedDevices);
            }

            // Any validation status other than NoError ends the call before the package is
            // touched.
            if (deviceFirmwareValidation != OperationStatusInfo.NoError)
            {
                return new FirmwareUpgradeResultModel(deviceFirmwareValidation, deviceFirmware.Category, deviceFirmware.Version);
            }

            // The service instance is shared by every call on this object, so the handler forwards
            // only events whose ID matches this device; each call adds one more handler.
            _firmwareUpgradeService.OnUpgradeProgress += (_, args) =>
            {
                if (args.ID == deviceId)
                {
                    updateOperationProgress(args.Percentage);
                }
            };
            // Default outcome for the catch path: if something throws before UpgradeDevice
            // returns, the report carries GeneralFailure.
            var upgradeResult = new UpgradeResult(OperationStatusInfo.GeneralFailure, "Unknown Error");
            List<SubOperationResult> results = null;
            // ServerAgentInfo stays null until the extraction branch or the polling branch fills
            // it.
            var serverAgentResult = new StartServerAgentInfo();
            try
            {
                // A true result from InsertPackageId sends this call down the branch that extracts
                // the package and starts the server; otherwise the call polls for the server info
                // stored under the package id.
                if (_fDataAccess.Value.InsertPackageId(firmwareUpgradeInfo.PackageId))
                {
                    // The row keeps whether the extraction started, which the waiting calls read.
                    _fDataAccess.Value.InsertOrUpdateExtractFirmwarePackageFlag(firmwareUpgradeInfo.PackageId, true);
                    var firmwareFile = await FileStorage.RetrieveFile(firmwareUpgradeInfo.PackageId);

                    DirectoryInfo extractLocation;
                    // Card-reader packages go through ExtractBix with the firmware file name; all
                    // others are split by file extension.
                    if (deviceFirmware.Category.Equals("Card reader"))
                    {
                        extractLocation = LocalFirmwareExtractor.ExtractBix(firmwareFile.FileStream, firmwareUpgradeInfo.FirmwareFileInfoName);
                    }
                    else
                    {
                        var localExtractor = LocalFirmwareExtractor;
                        // The extension test goes through ToLower, so "PKG.FWP" and "pkg.fwp" both
                        // use the encrypted extractor, and any other extension is extracted as a
                        // plain package.
                        if (Path.GetExtension(firmwareUpgradeInfo.FirmwareUploadedFilename).ToLower().Equals(".fwp"))
                        {
                            extractLocation = localExtractor.ExtractEncryptedPackage(firmwareFile.FileStream);
                        }
                        else
                        {
                            extractLocation = localExtractor.ExtractPackage(firmwareFile.FileStream);
                        }
                    }
                    // Only the file-name part of FirmwareFileInfoFullName is kept and joined to
                    // the extraction directory; for example, a full name dir/sub/fw.bin with
                    // extraction directory X gives X/fw.bin.
                    var PkgFilePath = Path.Combine(extractLocation.FullName, Path.GetFileName(firmwareUpgradeInfo.FirmwareFileInfoFullName));
                    // Storing the started server's info under the package id is what lets the
                    // polling branch reuse this server for the same package.
                    serverAgentResult.ServerAgentInfo = GetServerAgentInfo(firmwareUpgradeInfo.Type, PkgFilePath, firmwareModel);
                    _fDataAccess.Value.UpdateServerAgentInfo(firmwareUpgradeInfo.PackageId, serverAgentResult.ServerAgentInfo);
                }
                else
                {
                    // i is declared outside the loop, so after the loop i equal to
                    // SERVER_RETRY_ATTEMPTS means no poll found server info; a break leaves i
                    // below that value.
                    int i = 0;
                    for (; i < SERVER_RETRY_ATTEMPTS; i++)
                    {
                        // The sleep comes before each read and blocks the thread, so even a record
                        // that is already stored costs at least one 3000 ms pause.
                        Thread.Sleep(SERVER_SLEEPTIME_MS);
                        serverAgentResult = _fDataAccess.Value.GetStartServerAgentInfo(firmwareUpgradeInfo.PackageId);
                        if (serverAgentResult.ServerAgentInfo != null)
                        {
                            break;
                        }
                    }
                    if (i == SERVER_RETRY_ATTEMPTS)
                    {
                        // This return sits inside the try, so it skips the catch and the fallback
                        // report built after it.
                        log.LogError("UpgradeFirmware(). Extract firmware package and start file server took too long time. DeviceId - {0}", LogProtector.Hash(deviceId));
                        return new FirmwareUpgradeResultModel(OperationStatusInfo.FileServerGeneralError, deviceFirmware.Category, deviceFirmware.Version);
                    }
                }
                // UpgradeDevice gets whatever server info was found, including info with
                // ServerType None when no server was started for the firmware type.
                upgradeResult = _firmwareUpgradeService.UpgradeDevice(firmwareModel, deviceFirmware, serverAgentResult.ServerAgentInfo);
                // On success, the sub-results come from the firmware's per-index results, and more
                // than one real failure then escalates the overall status.
                results = GetResults(deviceFirmware);
                PatchUpgradeStatus(upgradeResult, results);
                return new FirmwareUpgradeResultModel(upgradeResult.Result, results, serverAgentResult.ServerAgentInfo);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and execution goes on to build a report
                // from upgradeResult; that is still GeneralFailure unless UpgradeDevice had
                // already returned.
                log.LogError($"UpgradeFirmware deviceId=<{LogProtector.Hash(deviceId)}>, exception=<{ex}>");
            }

            // Same report building as the success path, run after a caught exception, so the
            // caller still gets whatever sub-results the firmware recorded.
            results = GetResults(deviceFirmware);
            PatchUpgradeStatus(upgradeResult, results);
            return new FirmwareUpgradeResultModel(upgradeResult.Result, results, serverAgentResult.ServerAgentInfo);
        }

        /// <summary>
        /// Turns each sub-result into a JSON sub-operation; a null resultModel yields a new result
        /// object without SubOperation assigned.
        /// </summary>
        public OperationDetailedJSONResult GetOperationResult(string deviceId, FirmwareUpgradeResultModel resultModel,
            OperationExecutionStatus status, FirmwareUpgradeInfo firmware, string result = null)
        {
            var operationResult = new OperationDetailedJSONResult();
            if (resultModel != null)
            {
                var subOperations = new List<SubOperationDetailedJSONResult>();
                // Read once before the loop and passed to GetPreviousVersion for every sub-result
                // to fill the Name field.
                var firmwares = _deviceDataAccess.Value.GetDeviceFirmwares(deviceId);
                foreach (var operationResultDetail in resultModel.Results)
                {
                    // The type comes only from the category's first part, so every sub-result
                    // whose category starts the same way gets the same type.
                    var subOpType = GetSubOpType(operationResultDetail.Category);
                    // NoError maps to Succeeded and DeviceFirmwareIsNotCompatible maps to Failed;
                    // any other status takes the caller's execution status, cast numerically to
                    // OperationStatus.
                    subOperations.Add(new SubOperationDetailedJSONResult
                    {
                        Type = subOpType,
                        Name = _firmwareUpgradeService.GetPreviousVersion(operationResultDetail.Category, operationResultDetail.Version,
                            firmware.Type, firmware.Optional, firmwares),
                        Value = operationResultDetail.Version,
                        Reason = operationResultDetail.Status,
                        Result = operationResultDetail.Status == OperationStatusInfo.NoError
                            ? OperationStatus.Succeeded
                            : (operationResultDetail.Status == OperationStatusInfo.DeviceFirmwareIsNotCompatible)
                                ? OperationStatus.Failed
                                : (OperationStatus)status
                    });
                    // AdditionalParams is replaced on each pass, not added to, so with several
                    // sub-results only the last one's type key holds the result string.
                    if (!string.IsNullOrEmpty(result))
                    {
                        operationResult.AdditionalParams = new Dictionary<string, string>
                        {
                            { subOpType.ToString(), result }
                        };
                    }
                }
                operationResult.SubOperation = subOperations;
            }
            return operationResult;
        }

        /// <summary>
        /// Escalates to CrucialFailure when more than one sub-result failed for a reason other than
        /// incompatibility; for example, NoError, GeneralFailure, GeneralFailure counts 2 and
        /// escalates, while one failure leaves the result as it is. The model is changed in place.
        /// </summary>
        private void PatchUpgradeStatus(UpgradeResult upgradeResult, List<SubOperationResult> results)
        {
            var failedCount = results.Count(x => x.Status != OperationStatusInfo.NoError &&
                                                x.Status != OperationStatusInfo.DeviceFirmwareIsNotCompatible);
            if (failedCount > 1)
            {
                upgradeResult.Result = OperationStatusInfo.CrucialFailure;
            }
        }

        /// <summary>
        /// Awaits the registry lookup and returns the endpoint as a string; a null service
        /// definition throws InvalidOperationException naming the service.
        /// </summary>
        private async Task<string> GetServiceUrl(ServiceName serviceName)
        {
            var servicedef = await _registryClient.GetService(serviceName);
            return servicedef !=null ? servicedef.ServiceEndpoint.ToString() : throw new InvalidOperationException($"{serviceName} wasn't found");
        }

        /// <summary>
        /// Copies the request fields into a Firmware model and casts Status to FirmwareStatus by
        /// numeric value; it never returns null.
        /// </summary>
        private Firmware GetDeviceFirmware(FirmwareUpgradeInfo firmwareUpgradeInfo)
        {
            return new Firmware
            {
                Model = firmwareUpgradeInfo.Model,
                Version = firmwareUpgradeInfo.Version,
                Type = firmwareUpgradeInfo.Type,
                KeyWords = firmwareUpgradeInfo.KeyWords,
                Category = firmwareUpgradeInfo.Category,
                CompLogic = firmwareUpgradeInfo.CompLogic,
                Status = (FirmwareStatus)firmwareUpgradeInfo.Status,
                RawData = firmwareUpgradeInfo.RawData,
                FirmwareFileInfoName = firmwareUpgradeInfo.FirmwareFileInfoName,
                FirmwareFileInfoFullName = firmwareUpgradeInfo.FirmwareFileInfoFullName,
                FirmwareBinaryFileInfoName = firmwareUpgradeInfo.FirmwareBinaryFileInfoName,
                ResetVersion = firmwareUpgradeInfo.ResetVersion,
                Optional = firmwareUpgradeInfo.Optional,
            };
        }

        /// <summary>
        /// Returns NoError only when the package should be installed over the device's current
        /// version. status starts as Unknown and stays there when the brand or the model check
        /// fails, and Unknown ends as InvalidDeviceData.
        /// </summary>
        private OperationStatusInfo IsValidForFirmware(FirmwareUpgradeModel firmwareUpgradeModel, Firmware firmware, bool forceUpgrade)
        {
            var status = FirmwareComparisonStatus.Unknown;
            try
            {
                // The brand is upper-cased before comparing, so any casing matches; a null
                // BrandName throws, and the catch records it as Error.
                if (firmwareUpgradeModel.BrandName.ToUpper() == "JALROVIK")
                {
                    string deviceVersion;
                    // The match check fills deviceVersion, which may be null; that is why it is
                    // replaced by an empty string before the comparison.
                    var isCompared = _firmwareUpgradeService.IsDeviceMatchesWithFirmware(firmwareUpgradeModel, firmware, out deviceVersion);

                    // Models that ModelHandler lists as skipping the model check count as matching
                    // even when the firmware doesn't match them.
                    if (!isCompared && ModelHandler.Instance.IsDeviceSkipModelCheck(firmwareUpgradeModel.ModelName))
                    {
                        isCompared = true; // skip model check
                    }

                    if (isCompared)
                    {
                        var firmwareVersion = firmware.Version;
                        // Only a category of exactly "Fax:Fax" gets its versions adjusted before
                        // the comparison.
                        if (firmware.Category.Equals("Fax:Fax"))
                        {
                            ModifyVersionForFax(ref deviceVersion, ref firmwareVersion);
                        }
                        // check is performed for legacy gpic machine for which firmware upgrade is downgrade
                        if (string.IsNullOrEmpty(firmware.ResetVersion) || !firmware.Version.EndsWith(firmware.ResetVersion))
                        {
                            // A positive result is recorded as Greater, zero as Equal and a
                            // negative one as Lower; only Lower passes when forceUpgrade is false.
                            var compareRes = _firmwareUpgradeService.CompareFirmwareVersion(firmware.CompLogic, deviceVersion ?? string.Empty, firmwareVersion);
                            if (compareRes == 0)
                            {
                                status = FirmwareComparisonStatus.Equal;
                            }
                            else if (compareRes > 0)
                            {
                                status = FirmwareComparisonStatus.Greater;
                            }
                            else
                            {
                                status = FirmwareComparisonStatus.Lower;
                            }
                        }
                        else
                        {
                            // A non-empty ResetVersion at the end of the package version skips the
                            // comparison and allows the upgrade; for example, version "1.2.R" with
                            // ResetVersion "R".
                            return OperationStatusInfo.NoError;
                        }
                    }
                }
            }
            catch (ConnectException ce)
            {
                // ConnectException is kept apart from other errors only for the logged status;
                // both end as InvalidDeviceData below.
                status = FirmwareComparisonStatus.Exception;
                log.LogError(ce, $"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed. Status: {status}");
            }
            catch (Exception exc)
            {
                status = FirmwareComparisonStatus.Error;
                log.LogError(exc, $"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed. Status: {status}");
            }

            // With forceUpgrade false, an equal or higher device version is reported as already up
            // to date; with it true, both fall through to NoError.
            if (!forceUpgrade && (status == FirmwareComparisonStatus.Greater || status == FirmwareComparisonStatus.Equal))
            {
                log.LogDebug($"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed. Status: {status}");
                return OperationStatusInfo.DeviceFirmwareIsUpToDate;
            }

            // Any status that isn't a comparison result, namely Unknown, Exception or Error, is
            // reported as invalid device data.
            if (status != FirmwareComparisonStatus.Lower && status != FirmwareComparisonStatus.Greater && status != FirmwareComparisonStatus.Equal)
            {
                log.LogDebug($"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed. Status: {status}");
                return OperationStatusInfo.InvalidDeviceData;
            }

            return OperationStatusInfo.NoError;
        }

        /// <summary>
        /// Checks a card-reader package by logging in to the device over SOAP, asking whether the
        /// card reader is installed, and requiring stored firmware and app revisions. No version
        /// comparison takes place.
        /// </summary>
        private OperationStatusInfo IsValidElatec(FirmwareUpgradeModel firmwareUpgradeModel, Firmware firmware, bool forceUpgrade)
        {
            FirmwareComparisonStatus status = FirmwareComparisonStatus.Unknown;
            try
            {
                if (firmwareUpgradeModel.BrandName.ToUpper() == "JALROVIK")
                {
                    // Models not listed as supporting the card reader skip the check and reach the
                    // InvalidDeviceData return at the end.
                    var isElatecCompatible = ModelHandler.Instance.IsDeviceSupportsElatec(firmwareUpgradeModel.ModelName);

                    // The target carries all of the device's adaptor parameters, but only
                    // SoapParams is used below.
                    var upgradeTarget = new UpgradeTarget(firmwareUpgradeModel.IpAddress, firmwareUpgradeModel.DeviceId)
                    {
                        SnmpParams = firmwareUpgradeModel.AdaptorParams.AdaptorSnmpParams,
                        TcpParams = firmwareUpgradeModel.AdaptorParams.AdaptorTcpParams,
                        FtpParams = firmwareUpgradeModel.AdaptorParams.AdaptorFtpParams,
                        SoapParams = firmwareUpgradeModel.AdaptorParams.AdaptorSoapParams,
                        ModelName = firmwareUpgradeModel.ModelName
                    };

                    SoapAuthenticationAuthorizationCommunicator ssAuthAuthCommunicator = null;
                    try
                    {
                        // A failed login only records Exception as the status; execution goes on
                        // to the compatibility check.
                        ssAuthAuthCommunicator = new SoapAuthenticationAuthorizationCommunicator(upgradeTarget.SoapParams);
                        ssAuthAuthCommunicator.LoginSystem();
                    }
                    catch (Exception)
                    {
                        status = FirmwareComparisonStatus.Exception;
                    }

                    if (isElatecCompatible)
                    {
                        IElatecFirmwareController cardStatus = new ElatecFirmwareController(upgradeTarget.SoapParams, ssAuthAuthCommunicator.UserToken);
                        // The installed state is compared as the string "INSTALLED" after
                        // ToString.
                        var installStatus = cardStatus.GetICcardStatus().ToString();
                        // Both revisions come from stored device properties rather than from the
                        // device, and each is read with its own call.
                        var cardFwRevision = _deviceDataAccess.Value.GetDeviceProperties(firmwareUpgradeModel.DeviceId).Firmware.CardReaderFirmware;
                        var cardAppRevision = _deviceDataAccess.Value.GetDeviceProperties(firmwareUpgradeModel.DeviceId).Firmware.CardReaderApp;
                        // The logout comes before the result is chosen, so the session closes on
                        // both returns below; an exception thrown earlier skips it.
                        ssAuthAuthCommunicator.LogoutSystem(ssAuthAuthCommunicator.UserToken);
                        if (!installStatus.Equals("INSTALLED") || String.IsNullOrEmpty(cardFwRevision) || String.IsNullOrEmpty(cardAppRevision))
                        {
                            return OperationStatusInfo.CardReaderNotInstalled;
                        }
                        else
                        {
                            return OperationStatusInfo.NoError;
                        }
                    }
                }
            }
            catch (ConnectException ce)
            {
                status = FirmwareComparisonStatus.Exception;
                log.LogError(ce, $"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed. Status: {status}");
            }
            catch (Exception exc)
            {
                status = FirmwareComparisonStatus.Error;
                log.LogError(exc, $"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed. Status: {status}");
            }
            // Every path that doesn't return inside the try ends here as InvalidDeviceData. That
            // includes an unsupported model, a brand that doesn't match, and a caught exception.
            log.LogDebug($"Device {LogProtector.Hash(firmwareUpgradeModel.DeviceId)} firmware validation failed. Status: {status}");
            return OperationStatusInfo.InvalidDeviceData;

        }

        /// <summary>
        /// Adjusts firmwareVersion only for versions with exactly two ':'-separated parts on both
        /// sides. When the first five characters of a part match, firmwareVersion becomes that
        /// package part doubled; for example, device "AB123x:CD999" and package "AB123y:EF000" give
        /// "AB123y:AB123y". If both parts match, the second assignment wins. deviceVersion is never
        /// changed, and a part shorter than five characters makes Substring throw.
        /// </summary>
        private static void ModifyVersionForFax(ref string deviceVersion, ref string firmwareVersion)
        {
            var deviceTokens = deviceVersion.Split(':');
            var firmwareTokens = firmwareVersion.Split(':');
            if (deviceTokens.Length != 2 || firmwareTokens.Length != 2)
            {
                return;
            }
            if (deviceTokens[0].Substring(0, 5).Equals(firmwareTokens[0].Substring(0, 5)))
            {
                firmwareVersion = firmwareTokens[0] + ":" + firmwareTokens[0];
            }
            if (deviceTokens[1].Substring(0, 5).Equals(firmwareTokens[1].Substring(0, 5)))
            {
                firmwareVersion = firmwareTokens[1] + ":" + firmwareTokens[1];
            }
        }

        /// <summary>
        /// Starts the file server the device downloads from and describes it. The listed HTTP
        /// firmware types, and any type that Firmware.IsUnknownType accepts, get an HTTP server
        /// with a file path. FIRMWARE_TYPE_AQUARIUS gets a TFTP server with a subnet but no file
        /// path, and any other type starts nothing.
        /// </summary>
        private ServerAgentInfo GetServerAgentInfo(string firmwareType, string firmwarePath, FirmwareUpgradeModel firmwareUpgradeModel)
        {
            var isHttpType = firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE_PRN) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE_FAX) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE2) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE3) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_KIZUNA) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE4) ||
                           firmwareType.Equals(Firmware.FIRMWARE_TYPE_ELATEC) ||
                           Firmware.IsUnknownType(firmwareType);

            var serverAgentInfo = new ServerAgentInfo();
            if (isHttpType)
            {
                // The HTTP agent is chosen by model name and bound to the host address facing the
                // device; IPAddress.Parse throws on a device address it can't parse.
                var serverAgent = HttpServerAgentFactory.GetServerAgent(firmwareUpgradeModel.ModelName);
                var bindingParams = new HttpServerBindingParams
                {
                    Address = GetHostAddress(firmwareUpgradeModel.IpAddress)
                };
                serverAgent.StartServer(bindingParams, IPAddress.Parse(firmwareUpgradeModel.IpAddress));
                // FilePath maps the extracted package path to the server's own path; the TFTP
                // branch doesn't use firmwarePath.
                serverAgentInfo.FilePath = serverAgent.GetServerFilePath(firmwarePath);
                serverAgentInfo.ServerUrl = serverAgent.GetServerUrl();
                serverAgentInfo.ServerType = ServerType.Http;
            }
            else if (firmwareType.Equals(Firmware.FIRMWARE_TYPE_AQUARIUS))
            {
                // The TFTP agent doesn't depend on the model; it is also bound to the host address
                // facing the device.
                var serverAgent = TftpServerAgentFactory.GetTftpServerAgent();
                var tftpBindingParams = new TftpServerBindingParams
                {
                    Address = GetHostAddress(firmwareUpgradeModel.IpAddress)
                };
                serverAgent.StartServer(tftpBindingParams, IPAddress.Parse(firmwareUpgradeModel.IpAddress));
                serverAgentInfo.ServerUrl = serverAgent.GetServerUrl();
                // ServerSubnet is set only for TFTP, just as FilePath is set only for HTTP.
                serverAgentInfo.ServerSubnet = serverAgent.GetServerSubnet();
                serverAgentInfo.ServerType = ServerType.Tftp;
            }
            else
            {
                log.LogDebug("Unknown server type for firmware type = " + firmwareType);
                // No server is started, yet UpgradeDevice still receives this info, with
                // ServerType None.
                serverAgentInfo.ServerType = ServerType.None;
            }
            return serverAgentInfo;
        }

        /// <summary>
        /// Picks the local address to bind the server to: first an IPv4 address in the device's
        /// subnet, then any DNS-eligible IPv4 address, and finally the literal "localhost".
        /// </summary>
        private string GetHostAddress(string ipAddress)
        {
            var adapters = NetworkInterface.GetAllNetworkInterfaces();

            string hostAddress;
            if (TryGetMatchingSubnetHostAddress(adapters, ipAddress, out hostAddress))
            {
                return hostAddress;
            }
            if (TryGetInterconnectHostAddress(adapters, out hostAddress))
            {
                return hostAddress;
            }
            return "localhost";
        }

        /// <summary>
        /// Runs only when the device address parses as IPv4. The first non-ignored IPv4 adapter
        /// address for which IpHelper.IsInSameSubnet accepts the device under that adapter's mask
        /// wins, in adapter enumeration order.
        /// </summary>
        private bool TryGetMatchingSubnetHostAddress(NetworkInterface[] adapters, string ipAddress, out string hostAddress)
        {
            IPAddress deviceAddress;
            if (IPAddress.TryParse(ipAddress, out deviceAddress) && deviceAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                foreach (NetworkInterface adapter in adapters)
                {
                    if (!IgnoreNetworkInterface(adapter))
                    {
                        foreach (UnicastIPAddressInformation addressInfo in adapter.GetIPProperties().UnicastAddresses)
                        {
                            if (addressInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                if (IpHelper.IsInSameSubnet(deviceAddress, addressInfo.Address, addressInfo.IPv4Mask))
                                {
                                    hostAddress = addressInfo.Address.ToString();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            hostAddress = null;
            return false;
        }

        /// <summary>
        /// Fallback with no subnet test: returns the first DNS-eligible IPv4 unicast address on a
        /// non-ignored adapter.
        /// </summary>
        private bool TryGetInterconnectHostAddress(IEnumerable<NetworkInterface> adapters, out string hostAddress)
        {
            foreach (var adapter in adapters)
            {
                if (!IgnoreNetworkInterface(adapter))
                {
                    foreach (var addressInfo in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (addressInfo.Address.AddressFamily == AddressFamily.InterNetwork && addressInfo.IsDnsEligible)
                        {
                            hostAddress = addressInfo.Address.ToString();
                            return true;
                        }
                    }
                }
            }

            hostAddress = null;
            return false;
        }

        /// <summary>
        /// Loopback and tunnel adapters, and any adapter without IPv4 support, are never used as
        /// binding candidates.
        /// </summary>
        private bool IgnoreNetworkInterface(NetworkInterface adapter)
        {
            return adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback ||
                   adapter.NetworkInterfaceType == NetworkInterfaceType.Tunnel ||
                   !adapter.Supports(NetworkInterfaceComponent.IPv4);
        }

        /// <summary>
        /// Maps a category to a sub-operation type by its first ':'-separated part, using exact,
        /// case-sensitive matches; null or empty input and any name not listed give System.
        /// </summary>
        private SubOperationType GetSubOpType(string subCategory)
        {
            if (String.IsNullOrEmpty(subCategory))
            {
                return SubOperationType.System;
            }

            // Only the first part counts, so "Fax:Fax" maps by "Fax".
            string[] subCategoryArr = subCategory.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var name = subCategoryArr[0];

            if (name.Equals("OCR"))
            {
                return SubOperationType.RemoteOcr;
            }
            if (name.Equals("ECM"))
            {
                return SubOperationType.ECM;
            }
            if (name.Equals("Inner Finisher 300"))
            {
                return SubOperationType.MD_OP_IN_FINISHER300;
            }
            if (name.Equals("Fax"))
            {
                return SubOperationType.Fax;
            }
            if (name.Equals("Engine"))
            {
                return SubOperationType.Engine;
            }
            if (name.Equals("Scanner"))
            {
                return SubOperationType.Scanner;
            }
            if (name.Equals("Optional Cassette 2"))
            {
                return SubOperationType.OptionalCassette2;
            }
            if (name.Equals("Optional Cassette 3"))
            {
                return SubOperationType.OptionalCassette3;
            }
            if (name.Equals("Optional Cassette 4"))
            {
                return SubOperationType.OptionalCassette4;
            }
            if (name.Equals("HighVolt"))
            {
                return SubOperationType.HighVolt;
            }
            if (name.Equals("Mailbox"))
            {
                return SubOperationType.Mailbox;
            }
            if (name.Equals("Finisher 1000"))
            {
                return SubOperationType.Finisher1000;
            }
            if (name.Equals("Finisher 3000 Main"))
            {
                return SubOperationType.Finisher3000Main;
            }
            if (name.Equals("Sleep CPU"))
            {
                return SubOperationType.SleepCpu;
            }
            // The name "System" maps to MainSystem, not to the System value used for empty or
            // unknown names.
            if (name.Equals("System"))
            {
                return SubOperationType.MainSystem;
            }
            if (name.Equals("Browser"))
            {
                return SubOperationType.Browser;
            }
            if (name.Equals("Dictionary"))
            {
                return SubOperationType.Dictionary;
            }
            if (name.Equals("Motor"))
            {
                return SubOperationType.Motor;
            }
            if (name.Equals("Optional Language"))
            {
                return SubOperationType.OptionalLanguage;
            }
            if (name.Equals("Panel"))
            {
                return SubOperationType.Panel;
            }
            if (name.Equals("Sub Panel"))
            {
                return SubOperationType.SubPanel;
            }
            // Any name starting with "Color Table" other than exactly "Color Table 2" maps to
            // ColorTable1, for example "Color Table" and "Color Table 1"; the "Printer" names
            // below don't start with that prefix, so they need their own checks.
            if (name.StartsWith("Color Table"))
            {
                if (!name.Equals("Color Table 2"))
                {
                    return SubOperationType.ColorTable1;
                }
                return SubOperationType.ColorTable2;
            }
            if (name.Equals("Printer Color Table"))
            {
                return SubOperationType.ColorTable1;
            }
            if (name.Equals("Printer Color Table 1"))
            {
                return SubOperationType.ColorTable1;
            }
            if (name.Equals("Copy Color Table 2"))
            {
                return SubOperationType.CopyColorTable2;
            }
            if (name.Equals("Copy Color Table 1"))
            {
                return SubOperationType.CopyColorTable1;
            }
            if (name.Equals("Engine IO"))
            {
                return SubOperationType.EngineIo;
            }
            if (name.Equals("Engine LSU"))
            {
                return SubOperationType.EngineLsu;
            }
            if (name.Equals("Engine fuser"))
            {
                return SubOperationType.EngineFuser;
            }
            if (name.Equals("Bridge Unit"))
            {
                return SubOperationType.BridgeUnit;
            }
            if (name.Equals("Finisher 4000 Booklet"))
            {
                return SubOperationType.Finisher4000Booklet;
            }
            if (name.Equals("Finisher 4000 Punch Unit"))
            {
                return SubOperationType.Finisher4000PunchUnit;
            }
            if (name.Equals("PDF resource"))
            {
                return SubOperationType.PdfResource;
            }
            if (name.Equals("Video CPU"))
            {
                return SubOperationType.VideoCpu;
            }
            if (name.Equals("Product Line Platform"))
            {
                return SubOperationType.ProductLinePlatform;
            }
            if (name.Equals("Extension Service Platform"))
            {
                return SubOperationType.ExtensionServicePlatform;
            }
            if (name.Equals("Web Page App"))
            {
                return SubOperationType.WebPageApp;
            }
            if (name.Equals("Service Cooperation App"))
            {
                return SubOperationType.ServiceCooperationApp;
            }
            if (name.Equals("Auth App"))
            {
                return SubOperationType.AuthApp;
            }
            if (name.Equals("Fax App"))
            {
                return SubOperationType.FaxApp;
            }
            if (name.Equals("Box App"))
            {
                return SubOperationType.BoxApp;
            }
            if (name.Equals("Print App"))
            {
                return SubOperationType.PrintApp;
            }
            if (name.Equals("Copy App"))
            {
                return SubOperationType.CopyApp;
            }
            if (name.Equals("Maintenance App"))
            {
                return SubOperationType.MaintenanceApp;
            }
            if (name.Equals("Common Basic App"))
            {
                return SubOperationType.CommonBasicApp;
            }
            if (name.Equals("A4 side Paper Feeder"))
            {
                return SubOperationType.A4SidePaperFeeder;
            }
            if (name.Equals("Feeder 3000"))
            {
                return SubOperationType.Feeder3000;
            }
            if (name.Equals("Optional Cassette"))
            {
                return SubOperationType.OptionalCassette;
            }
            if (name.Equals("Feeder 500"))
            {
                return SubOperationType.Feeder500;
            }
            if (name.Equals("Feeder 500 ex"))
            {
                return SubOperationType.Feeder500Ex;
            }
            if (name.Equals("1500x2-sheet feeder"))
            {
                return SubOperationType.SheetFeeder1500x2;
            }
            if (name.Equals("Multiside tray"))
            {
                return SubOperationType.MultisideTray;
            }
            if (name.Equals("Finisher 3000/4000 Main"))
            {
                return SubOperationType.Finisher3000And4000Main;
            }
            if (name.Equals("DF Mailbox"))
            {
                return SubOperationType.DfMailbox;
            }
            if (name.Equals("Document Processor"))
            {
                return SubOperationType.DocumentProcessor;
            }
            if (name.Equals("Finisher 300 Inner"))
            {
                return SubOperationType.Finisher300Inner;
            }
            if (name.Equals("Paper Feeder Common"))
            {
                return SubOperationType.PaperFeederCommon;
            }
            if (name.Equals("Document Finisher"))
            {
                return SubOperationType.DocumentFinisher;
            }
            if (name.Equals("Common Paper Feeder"))
            {
                return SubOperationType.CommonPaperFeeder;
            }
            if (name.Equals("Finisher Sub"))
            {
                return SubOperationType.FinisherSub;
            }
            // This is the same literal the upgrade path uses to choose the card-reader check and
            // extractor.
            if (name.Equals("Card reader"))
            {
                return SubOperationType.CardReader;
            }
            if (name.Equals("Handwriting Enhancement"))
            {
                return SubOperationType.HandwritingEnhancement;
            }
            if (name.Equals("Super-Resolution Imaging"))
            {
                return SubOperationType.SuperResolutionImaging;
            }
            if (name.Equals("Inserter"))
            {
                return SubOperationType.Inserter;
            }
            if (name.Equals("Finisher 4000 Staple 100"))
            {
                return SubOperationType.Finisher4000Staple100;
            }
            if (name.Equals("Z Fold Unit"))
            {
                return SubOperationType.ZFoldUnit;
            }
            if (name.Equals("Shift Registry"))
            {
                return SubOperationType.ShiftRegistry;
            }
            if (name.Equals("Image Defect Detection"))
            {
                return SubOperationType.ImageDefectDetection;
            }
            if (name.Equals("Confidential Document Detection"))
            {
                return SubOperationType.ConfidentialDocumentDetection;
            }
            return SubOperationType.System;
        }

        /// <summary>
        /// Builds one sub-result for each ':'-separated category and version, pairing them by
        /// position; for example, "Engine:Panel" with "1.0:2.0" pairs Engine with 1.0 and Panel
        /// with 2.0. A blank category or version, or part counts that differ, give an empty list.
        /// </summary>
        private List<SubOperationResult> GetResults(Firmware firmware)
        {
            var results = new List<SubOperationResult>();
            if (string.IsNullOrWhiteSpace(firmware.Category) || string.IsNullOrWhiteSpace(firmware.Version))
            {
                return results;
            }
            var categories = firmware.Category.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var versions = firmware.Version.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (categories.Length != versions.Length)
            {
                return results;
            }
            for (int i = 0; i < versions.Length; i++)
            {
                // Looks up the firmware's recorded result for this index. An index whose lookup
                // yields a null Key is left out of the list, and a recorded entry with a null
                // value counts as GeneralFailure.
                var foundResult = firmware.Results.FirstOrDefault(kvp => kvp.Key.Index == i);
                if (foundResult.Key != null)
                {
                    results.Add(new SubOperationResult(categories[i], versions[i], foundResult.Value?.Result
                                                                                  ?? OperationStatusInfo.GeneralFailure));
                }
            }
            return results;
        }
    }
}
