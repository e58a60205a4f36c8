/*
 * Manages the certificate lifecycle of devices over SCEP. It imports PFX packages, enrolls and
 * renews through a SCEP server, rolls certificates over to a shadow CA chain, unenrolls and cleans
 * stored certificates, installs certificates on devices, and polls devices to find certificates
 * that are expiring or no longer present. Stored certificate and challenge passwords stay
 * encrypted and are decrypted with the shared encryption instance only right before use. Renewal
 * and rollover share one path: build a SCEP client from the stored settings, fetch the CA chain,
 * renew each certificate from its stored PFX, save the new PFX to file storage, then hand the file
 * id to a root or device certificate updater chosen by slot name. Failures are mostly caught per
 * method or per certificate and turned into OperationStatusInfo values, so one failing certificate
 * does not stop the others.
 */
using VELRITIX.AccessDevice.CertificateController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.DataAccess.Data.Abstract;
using INotificationDataAccess = VELRITIX.DataAccess.Data.Abstract.INotificationDataAccess;
using ISystemConfigurationDataAccess = VELRITIX.DataAccess.Data.Abstract.ISystemConfigurationDataAccess;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates;
using VELRITIX.Utility.Communication.Clients.Scep;
using VELRITIX.Utility.Communication.Clients.Scep.Utils;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions;
using VELRITIX.Utility.DomainModel.Device.Converters;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Converters;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using VELRITIX.Worker.SCEP.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace VELRITIX.Worker.SCEP.Services
{
    /// <summary>
    /// Scep worker service
    /// </summary>
    public class SCEPWorkerService : WorkerServiceExtension, ISCEPWorkerService
    {
        /// <summary>
        /// Shared by every instance. It decrypts stored certificate and challenge passwords only at
        /// the moment they are needed, while the encrypted text is what gets persisted and passed
        /// along in update requests.
        /// </summary>
        private static IEncryption encription = EncryptWithRijndaelAlgorithm.Instance;
        /// <summary>
        /// These string codes are compared with the first element of each subject alternative name
        /// pair in CreateCsrConfig. CN_NONE is never compared; it is only written, as the key of
        /// the single empty pair added when no other name qualifies.
        /// </summary>
        private static string CN_NONE      = "0";
        private static string CN_ALLDNSNAMES = "1";
        private static string CN_ALLIPADDRESS  = "2";
        private static string SAN_IP_ADDRESS  = "3";
        private static string SAN_IP_ADDRESS_v6  = "4";
        private static string SAN_FQDN = "5";
        /// <summary>
        /// Positions inside each subject alternative name pair: the code sits at 0 and the value at
        /// 1, which is why CreateCsrConfig skips pairs shorter than two elements.
        /// </summary>
        private static int SAN_KEY_INDEX = 0;
        private static int SAN_VALUE_INDEX = 1;
        //Services
        private readonly Lazy<IScepDataAccess> _scepDataAccess = IoC.Instance().GetLazy<IScepDataAccess>();
        /// <summary>
        /// Unlike the GetLazy fields, these two wrap an explicit factory lambda, with resolution
        /// still deferred to first use. _CertificateDataAccess is separate from the
        /// constructor-injected _certificateDataAccess: protocol constraints are written through
        /// this one and read through the injected one.
        /// </summary>
        private Lazy<IDeviceWorkerDataAccess> _DeviceWorkerDataAccess = new Lazy<IDeviceWorkerDataAccess>(() => IoC.Instance().Get<IDeviceWorkerDataAccess>());
        private Lazy<ICertificateDataAccess> _CertificateDataAccess = new Lazy<ICertificateDataAccess>(() => IoC.Instance().Get<ICertificateDataAccess>());
        private readonly Lazy<INotificationDataAccess> _notificationDataAccess = IoC.Instance().GetLazy<INotificationDataAccess>();
        private readonly Lazy<ILogger<SCEPWorkerService>> _logger = IoC.Instance().GetLazy<ILogger<SCEPWorkerService>>();
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly Lazy<IZipService> _compressionService = IoC.Instance().GetLazy<IZipService>();
        private readonly Lazy<IDeviceFilterService> _deviceFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();

        /// <summary>
        /// Constructor-injected dependencies used directly, without lazy resolution. SCEP settings
        /// and stored CA chains come from _systemConfigurationDataAccess, and proxy settings come
        /// from _systemDataAccess.
        /// </summary>
        private readonly ISystemConfigurationDataAccess _systemConfigurationDataAccess;
        private readonly ISystemDataAccess _systemDataAccess;
        private readonly ICertificateDataAccess _certificateDataAccess;
        private readonly ITaskManagerClient _taskClient;

        /// <summary>
        /// Exposes the lazily resolved filter service; the device capability checks in the
        /// per-device unenroll and clean methods go through this property.
        /// </summary>
        protected IDeviceFilterService _filterService { get { return _deviceFilterService.Value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="systemConfigurationDataAccess"></param>
        /// <param name="systemDataAccess"></param>
        /// <param name="certificateDataAccess"></param>
        /// <param name="taskClient"></param>
        public SCEPWorkerService(ISystemConfigurationDataAccess systemConfigurationDataAccess, ISystemDataAccess systemDataAccess,
            ICertificateDataAccess certificateDataAccess, ITaskManagerClient taskClient)
        {
            _systemConfigurationDataAccess = systemConfigurationDataAccess;
            _systemDataAccess = systemDataAccess;
            _certificateDataAccess = certificateDataAccess;
            _taskClient = taskClient;
        }
        /// <summary>
        /// Import certificate package
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="package"></param>
        /// <param name="encryptedPassword"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public OperationStatusInfo ImportCertificatePackage(string deviceId, Stream package, string encryptedPassword, InstallSettings settings, out string reinstallCertThumbprint)
        {
            // Assigned first because an out parameter must be set on every return path. It stays
            // null unless an installed certificate with the same thumbprint is found under a
            // different slot or protocol set.
            reinstallCertThumbprint = null;
            _logger.Value.LogDebug($"ImportCertificatePackage(): Device {LogProtector.Hash(deviceId)}. Import certificate package started. Slot: {settings.InstallSlot}. Protocols {String.Join(",", settings.AssignedProtocols)}.");

            // The package is unpacked, and each value of the returned holder is tried as a PFX in
            // turn with the same encrypted password.
            var fileStreamHolder = _compressionService.Value.Extract(package);
            // Read once before the loop, so every imported thumbprint is compared against the same
            // snapshot of the device's installed certificates.
            var installedCertificates = deviceDataAccess.GetDeviceCertificates(deviceId);
            // Set as soon as any entry yields a thumbprint. After the loop it decides between
            // CERTIFICATE_PACKAGE_INVALID and CERTIFICATE_NOT_FOUND.
            bool isSuitableCertFound = false;

            foreach (var stream in fileStreamHolder?.Values)
            {
                try
                {
                    // The returned status is not checked; only a non-null thumbprint counts. A
                    // thumbprint comes back when the PFX opened, was not expired, and
                    // SaveCertificate did not throw, whether that inserted a new row or found it
                    // already stored.
                    ImportCertificate(stream, encryptedPassword, out var thumbprint);

                    if (thumbprint != null)
                    {
                        _logger.Value.LogDebug($"ImportCertificatePackage(): Imported certificate thumbprint - {thumbprint}");
                        isSuitableCertFound = true;

                        // Matched by exact thumbprint string; the first installed certificate with
                        // that thumbprint decides the outcome for the whole package.
                        var sameCert = installedCertificates.FirstOrDefault(i => i.Thumbprint == thumbprint);

                        if (sameCert != null)
                        {
                            _logger.Value.LogDebug($"ImportCertificatePackage(): Same certificate already installed in slot {sameCert.CertificateNumber} and assigned to protocols {string.Join(",", sameCert.AssignedProtocols)}.");
                            // Both conditions must hold. SequenceEqual is order sensitive, so
                            // installed protocols [DSM, ESCL] against requested [ESCL, DSM] do not
                            // match and lead to a reinstall. The slot is compared as text through
                            // InstallSlot.ToString().
                            if (sameCert.AssignedProtocols.SequenceEqual(settings.AssignedProtocols) && sameCert.CertificateNumber == settings.InstallSlot.ToString())
                            {
                                _logger.Value.LogDebug($"ImportCertificatePackage(): Same certificate installed to selected slot and protocols");
                                return OperationStatusInfo.DEV_ALREADY_MANAGED;
                            }

                            _logger.Value.LogDebug($"ImportCertificatePackage(): Same certificate installed but with other settings. Reinstalling");
                            // The caller gets the installed copy's thumbprint together with
                            // UNKNOWN_OPERATION_STATUS, the status other methods here also return
                            // when the work went through. Returning here leaves the remaining
                            // package entries unprocessed.
                            reinstallCertThumbprint = sameCert.Thumbprint;
                            return OperationStatusInfo.UNKNOWN_OPERATION_STATUS;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failing entry is logged and the loop moves on, so one unreadable file does
                    // not abort the rest of the package.
                    _logger.Value.LogError(e, $"ImportCertificatePackage(): Error occured while importing certificate from package. Device - {LogProtector.Hash(deviceId)}");
                }
            }

            // Reached when no entry produced a thumbprint: every entry failed or was expired, or
            // the package held no entries.
            if (!isSuitableCertFound)
            {
                _logger.Value.LogDebug($"ImportCertificatePackage():  Could not load certificate from zip. Device - {LogProtector.Hash(deviceId)}");
                return OperationStatusInfo.CERTIFICATE_PACKAGE_INVALID;
            }

            // Reached when at least one certificate was imported but none of them matched a
            // certificate already installed on the device.
            _logger.Value.LogDebug($"ImportCertificatePackage():  Could not find suitable certificate for enrollment. Device - {LogProtector.Hash(deviceId)}");
            return OperationStatusInfo.CERTIFICATE_NOT_FOUND;
        }

        /// <summary>
        /// Import certificate
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="encryptedPass"></param>
        /// <returns></returns>
        public OperationStatusInfo ImportCertificate(Stream stream, string encryptedPass, out string thumbprint)
        {
            // Stays null on every failure path, including an expired certificate, so callers can
            // treat a non-null value as the success signal.
            thumbprint = null;

            try
            {
                // The X509Certificate2 constructor inside raises CryptographicException when the
                // PFX cannot be opened with the decrypted password. That exception is mapped to
                // INVALID_CERTIFICATE_PASSWORD below.
                SCEPCertificate certificate = GetSCEPCertificateFromPFX(stream, encryptedPass);

                // A null certificate makes the lifted comparison false, so it is not reported as
                // expired here. An expiration earlier than the current UTC time returns before
                // anything is saved.
                if (certificate?.ExpirationDate < DateTime.UtcNow)
                {
                    _logger.Value.LogDebug($"ImportCertificate(): Certificate is expired");
                    return OperationStatusInfo.CERTIFICATE_EXPIRED;
                }

                // Saving comes before the thumbprint is assigned, so if the database insert
                // throws, the out value remains null.
                var result = SaveCertificate(certificate);
                thumbprint = certificate.Thumbprint;
                return result;
            }
            catch (CryptographicException ce)
            {
                // The specific exception types each map to their own status: a crypto failure, a
                // SQL failure from the insert, or a missing file. Any other exception becomes
                // CERTIFICATE_OPERATION_FAILED.
                _logger.Value.LogError(ce, $"ImportCertificate(): Error occured while creating a certificate");
                return OperationStatusInfo.INVALID_CERTIFICATE_PASSWORD;
            }
            catch (SqlException ex)
            {
                _logger.Value.LogError(ex, $"ImportCertificate(): Error occured while creating a certificate");
                return OperationStatusInfo.CERTIFICATE_DB_ERROR;
            }
            catch (FileNotFoundException fnfex)
            {
                _logger.Value.LogError(fnfex, "ImportCertificate(): Certificate file could not be found");
                return OperationStatusInfo.CERTIFICATE_FILE_NOT_FOUND;
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "ImportCertificate(): Error occured during import");
                return OperationStatusInfo.CERTIFICATE_OPERATION_FAILED;
            }
        }
        /// <summary>
        /// Unenroll all certificates used on the device
        /// </summary>
        /// <param name="deviceId">deviceId</param>
        /// <param name="unenrolledSlots">slots of unenrolled certificates</param>
        /// <returns></returns>
        public OperationStatusInfo UnenrollCertificatesUsedOnDevice(string deviceId, out IReadOnlyCollection<string> unenrolledSlots)
        {
            _logger.Value.LogDebug("UnenrollCertificatesUsedOnDevice(): Unenroll certificates used on device " + LogProtector.Hash(deviceId));
            try
            {
                // Initialised first so the out parameter holds an empty list even when the
                // capability check returns early.
                unenrolledSlots = new List<string>();

                // Asks the filter service about this single device. A null collection, or one with
                // no entry, is treated the same as a device that does not support certificates.
                var deviceValidationResult = _filterService.GetDeviceSupportedFunctionality(new[] { deviceId })?.FirstOrDefault();
                if (deviceValidationResult == null || !deviceValidationResult.IsCertificatesSupported)
                {
                    _logger.Value.LogDebug($"UnenrollCertificatesUsedOnDevice(): Device doesn't support certificate management");
                    return OperationStatusInfo.DEVICE_SETTINGS_NOT_SUPPORTED;
                }

                // The data access layer performs the unenrollment and returns the slots it
                // affected; these slots are what the caller receives.
                unenrolledSlots = _scepDataAccess.Value.UnenrollCertificatesUsedOnDevice(deviceId);
                _logger.Value.LogDebug($"UnenrollCertificatesUsedOnDevice(): Certificates successfully unenrolled {unenrolledSlots}");

                // A null result and an empty result are treated alike, as a device with nothing
                // left to unenroll.
                if (unenrolledSlots == null || unenrolledSlots.Count < 1)
                {
                    _logger.Value.LogDebug($"UnenrollCertificatesUsedOnDevice(): Device is already unenrolled");
                    return OperationStatusInfo.DEVICE_ALREADY_UNENROLLED;
                }

                // The result when certificates were actually unenrolled; callers tell it apart
                // from the specific early-exit statuses.
                return OperationStatusInfo.UNKNOWN_OPERATION_STATUS;
            }
            catch (Exception e)
            {
                // Reset to an empty list, because the data access result may already have been
                // assigned before the exception was thrown.
                unenrolledSlots = new List<string>();
                _logger.Value.LogError($"UnenrollCertificatesUsedOnDevice(): Exception occurred during certificates unenrollment: " + e.ToString());
            }
            // Reached only after an exception, because every path inside the try block returns.
            return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
        }

        /// <summary>
        /// Clean all certificates used on the device
        /// </summary>
        /// <param name="deviceId">deviceId</param>
        /// <param name="cleanedCertificates">count of cleaned certificates</param>
        /// <returns></returns>
        public OperationStatusInfo CleanCertificatesUsedOnDevice(string deviceId, out int cleanedCertificates)
        {
            _logger.Value.LogDebug("CleanCertificatesUsedOnDevice(): Clean certificates used on device " + LogProtector.Hash(deviceId));

            // Zero on every early exit and on exception, so the count is only meaningful with
            // UNKNOWN_OPERATION_STATUS.
            cleanedCertificates = 0;
            try
            {
                var deviceValidationResult = _filterService.GetDeviceSupportedFunctionality(new[] { deviceId })?.FirstOrDefault();
                if (deviceValidationResult == null || !deviceValidationResult.IsCertificatesSupported)
                {
                    _logger.Value.LogDebug($"CleanCertificatesUsedOnDevice(): Device doesn't support certificate management");
                    return OperationStatusInfo.DEVICE_SETTINGS_NOT_SUPPORTED;
                }

                // The number of certificates removed for this device, as reported by the data
                // access layer.
                cleanedCertificates = _scepDataAccess.Value.CleanCertificatesUsedOnDevice(deviceId);
                _logger.Value.LogDebug($"CleanCertificatesUsedOnDevice(): Certificates successfully cleaned: {cleanedCertificates}");

                // Both zero and any negative count map to DEVICE_CERTIFICATES_ALREADY_CLEANED.
                if (cleanedCertificates < 1)
                {
                    _logger.Value.LogDebug($"CleanCertificatesUsedOnDevice(): Device doesn't contain expired certificates");
                    return OperationStatusInfo.DEVICE_CERTIFICATES_ALREADY_CLEANED;
                }

                return OperationStatusInfo.UNKNOWN_OPERATION_STATUS;
            }
            catch (Exception e)
            {
                _logger.Value.LogError($"CleanCertificatesUsedOnDevice(): Exception occurred during certificates cleaning: " + e.ToString());
            }
            return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
        }

        /// <summary>
        /// Clean expired certificates from DB
        /// </summary>
        /// <returns></returns>
        public OperationStatusInfo CleanExpiredCertificates()
        {
            _logger.Value.LogDebug("CleanExpiredCertificates(): Clean all expired certificates stored in DB");

            try
            {
                // Removes expired certificates across all devices. The count is only logged, and
                // success is reported even when it is zero.
                var cleanedCertificates = _scepDataAccess.Value.CleanExpiredCertificates();
                _logger.Value.LogDebug("CleanExpiredCertificates(): Expired certificates deleted successfully: {0}", cleanedCertificates);

                return OperationStatusInfo.UNKNOWN_OPERATION_STATUS;
            }
            catch (Exception e)
            {
                _logger.Value.LogError("CleanExpiredCertificates(): Exception occurred during certificates cleaning: " + e.ToString());
            }
            return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
        }

        /// <summary>
        /// Renew
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="expiredCertificates"></param>
        /// <returns></returns>
        public async Task<IReadOnlyCollection<string>> Renew(string deviceId, IEnumerable<DeviceCertificateDetails> expiredCertificates)
        {
            // Throws ArgumentNullException when no SCEP settings are stored. Renew does not catch
            // it, so it reaches the caller before any certificate is touched.
            var scepClient = GetScepClient();

            // The CA chain is fetched once from the SCEP server and reused for every certificate
            // renewed in this call.
            var caChain = await scepClient.GetCaChain();

            if (caChain == null)
                throw new ArgumentNullException(nameof(caChain));

            // One certificate controller for the device, shared by every update in the loop.
            var ias = GetCertificateController(deviceId);

            var certificatesToUpdate = new List<string>();

            foreach (var expiredCert in expiredCertificates)
            {
                _logger.Value.LogDebug($"SCEPWorkerService.Renew(): {expiredCert.Thumbprint} {expiredCert.CertificateNumber}");

                // The stored enrolled copy is looked up by device and thumbprint, because its
                // content and encrypted password are needed to reopen the current key pair for
                // renewal.
                var existingCert = _scepDataAccess.Value.SelectDeviceEnrolledCertificate(deviceId, expiredCert.Thumbprint);

                if (existingCert == null)
                {
                    _logger.Value.LogError($"SCEPWorkerService.Renew(): An expired certificate does not exist {expiredCert.Thumbprint} {expiredCert.CertificateNumber}");
                    continue;
                }

                // Slot, thumbprint and protocols come from the device-reported details, while the
                // PFX content and encrypted password come from the stored copy.
                var cert = new AssignedScepCertificate()
                {
                    Content = existingCert.Content,
                    Password = existingCert.Password,
                    CertificateNumber = expiredCert.CertificateNumber,
                    Thumbprint = expiredCert.Thumbprint,
                    AssignedProtocols = expiredCert.AssignedProtocols
                };

                try
                {
                    // The first overload renews with the SCEP server and stores the new PFX in
                    // file storage; the second pushes it to the device. The order is fixed because
                    // the device update needs the FileId the first call puts in the request.
                    var certificate = await UpdateCertificate(deviceId, scepClient, caChain, cert);

                    await UpdateCertificate(deviceId, ias, certificate);

                    // Only slots whose renewal and device update both finished without an
                    // exception are returned to the caller.
                    certificatesToUpdate.Add(certificate.Slot);
                }
                catch (HttpRequestException hre)
                {
                    _logger.Value.LogError($"SCEPWorkerService.Renew(): {cert.Thumbprint} {cert.CertificateNumber} {hre.Message} {hre.StackTrace}");
                    // HTTP failures also raise a SCEP connection-failure system notification. For
                    // either kind of failure the loop continues with the next certificate.
                    SendSystemNotification(NotificationSystemType.SCEP_CONNECTION_FAIL, "str_lbl_scep-connection", "str_lbl_scep-connection-fail");
                }
                catch (Exception e)
                {
                    _logger.Value.LogError($"SCEPWorkerService.Renew(): {cert.Thumbprint} {cert.CertificateNumber} {e.Message} {e.StackTrace}");
                }
            }

            return certificatesToUpdate;
        }

        /// <summary>
        /// Rollover
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="enrolledCertificates"></param>
        /// <returns></returns>
        public async Task<OperationStatusInfo> Rollover(string deviceId, List<string> enrolledCertificates)
        {
            var scepClient = GetScepClient();

            var caChain = await scepClient.GetCaChain();

            // Both chains are required up front, so a missing chain throws before any device is
            // contacted or any certificate is processed.
            if (caChain == null)
                throw new ArgumentNullException(nameof(caChain));

            // Read from stored system configuration rather than the SCEP server. Its issuer
            // certificate is what gets installed into slots that are not device certificate slots.
            var shadowCaChain = GetScepShadowCaChain();

            if (shadowCaChain == null)
                throw new ArgumentNullException(nameof(shadowCaChain));

            // Candidates are this device's enrolled certificates issued by the current CA chain's
            // issuer, matched by that issuer's thumbprint.
            var certsToUpdate = _scepDataAccess.Value.GetEnrolledCertificates(deviceId, CaCertificateInspector.Inspect(caChain).Issuer.Thumbprint);

            var ias = GetCertificateController(deviceId);

            var operationStatus = OperationStatusInfo.UNKNOWN_OPERATION_STATUS;

            // Walks the thumbprints the caller passed. Any thumbprint not among the
            // issuer-filtered candidates is logged and skipped without affecting the returned
            // status.
            foreach (var thumbprint in enrolledCertificates)
            {
                _logger.Value.LogDebug($"SCEPWorkerService.Rollover(): {thumbprint}");

                var enrolledCertificate = certsToUpdate.FirstOrDefault(_ => _.Thumbprint == thumbprint);

                if (enrolledCertificate == null)
                {
                    _logger.Value.LogError($"SCEPWorkerService.Rollover(): Certificate does not exist {thumbprint}");
                    continue;
                }

                try
                {
                    // Enum.IsDefined with a string checks whether the slot text equals a member
                    // name of DeviceCertificateInstallationAreaType. A matching slot gets a SCEP
                    // renewal of its certificate. Any other slot gets a request that installs the
                    // shadow chain's issuer from file storage, with no previous thumbprint,
                    // protocols or password set.
                    var updateCertRequest = Enum.IsDefined(typeof(DeviceCertificateInstallationAreaType), enrolledCertificate.CertificateNumber) ?
                        await UpdateCertificate(deviceId, scepClient, caChain, enrolledCertificate) :
                        new UpdateCertificateRequest
                        {
                            Slot = enrolledCertificate.CertificateNumber,
                            FileId = SaveCertificateToFileStorage(CaCertificateInspector.Inspect(shadowCaChain).Issuer)
                        };

                    // Uses the same device update path as Renew; the slot name decides which
                    // updater runs.
                    await UpdateCertificate(deviceId, ias, updateCertRequest);
                }
                catch (HttpRequestException hre)
                {
                    _logger.Value.LogError($"SCEPWorkerService.Rollover(): {enrolledCertificate.Thumbprint} {enrolledCertificate.CertificateNumber} {hre.Message} {hre.StackTrace}");
                    SendSystemNotification(NotificationSystemType.SCEP_CONNECTION_FAIL, "str_lbl_scep-connection", "str_lbl_scep-connection-fail");

                    // A failure marks the overall result as a server error, but the loop keeps
                    // processing the remaining thumbprints.
                    operationStatus = OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
                }
                catch (Exception e)
                {
                    _logger.Value.LogError($"SCEPWorkerService.Rollover(): {enrolledCertificate.Thumbprint} {enrolledCertificate.CertificateNumber} {e.Message} {e.StackTrace}");

                    // Any single failure is enough for the whole call to report
                    // UI_ERROR_GENERIC_SERVER_ERROR.
                    operationStatus = OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
                }
            }

            // Still UNKNOWN_OPERATION_STATUS when every thumbprint either succeeded or was skipped
            // as not found.
            return operationStatus;
        }

        /// <summary>
        /// Update certificate
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public async Task<OperationStatusInfo> UpdateCertificate(string deviceId, UpdateCertificateRequest parameters)
        {
            // Builds a fresh certificate controller for the device and hands off to the private
            // device-update overload.
            return await UpdateCertificate(deviceId, GetCertificateController(deviceId), parameters);
        }

        /// <summary>
        /// Update certificate
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="scepClient"></param>
        /// <param name="caChain"></param>
        /// <param name="certificate"></param>
        /// <returns></returns>
        private async Task<UpdateCertificateRequest> UpdateCertificate(
            string deviceId,
            IScepClient scepClient,
            X509Certificate2Collection caChain,
            AssignedScepCertificate certificate)
        {
            // The stored password is encrypted; a null result from Decrypt becomes an empty string
            // before the PFX is opened.
            var password = encription.Decrypt(certificate.Password) ?? string.Empty;

            // Rebuilds the installed certificate, with its private key, from the stored PFX bytes.
            var installedCert = CertificateConvert.PfxToCertificate(certificate.Content, password);

            // The CSR configuration is derived from the installed certificate's public part, so
            // the renewal request repeats the current certificate's settings. The server response
            // is wrapped into a PFX protected with the same password as before.
            var cert = CertificateConvert.ToPfxX509(await scepClient.Renew(caChain, installedCert, CertificateConvert.GetCsrConfiguration(installedCert.Public)), password);

            // Password carries the still-encrypted value, not the decrypted one.
            // PreviousThumbprint links the new certificate to the one it replaces in the slot.
            return new UpdateCertificateRequest
            {
                Slot = certificate.CertificateNumber,
                PreviousThumbprint = certificate.Thumbprint,
                AssignedProtocols = certificate.AssignedProtocols,
                FileId = SaveCertificateToFileStorage(cert),
                Password = certificate.Password
            };
        }

        /// <summary>
        /// Gets the certificate controller.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns></returns>
        private CertificateController GetCertificateController(string deviceId)
        {
            // Adaptor parameters are fetched for every call, so each call creates a new
            // controller.
            var addaptorParams = GetAddaptorsParams(deviceId);
            return new CertificateController(new CommunicationSettings(deviceId, addaptorParams));
        }

        private async Task<OperationStatusInfo> UpdateCertificate(string deviceId, ICertificateController ias, UpdateCertificateRequest updateCertificateRequest)
        {
            // Uses the same name check as Rollover, against RootCertificateInstallationAreaType.
            // Slots named there go to RootCertificateUpdater and every other slot goes to
            // DeviceCertificateUpdater. Both updaters receive this service so they can call back
            // into it.
            var updater = Enum.IsDefined(typeof(RootCertificateInstallationAreaType), updateCertificateRequest.Slot) ?
                (CertificateUpdater) new RootCertificateUpdater(deviceId, updateCertificateRequest, ias, this) :
                new DeviceCertificateUpdater(deviceId, updateCertificateRequest, ias, this);

            _logger.Value.LogDebug($"UpdateCertificate(): Certificate update started {updateCertificateRequest.Slot}, {LogProtector.Hash(deviceId)}");
            return await updater.Update();
        }

        public IScepClient GetScepClient()
        {
            // Typed settings stored under the scepSettings key; no defaults are applied here,
            // unlike RunScepPollTask.
            var scepSettings = _systemConfigurationDataAccess.GetValue<ScepSettings>("scepSettings");

            if (scepSettings == null)
            {
                throw new ArgumentNullException(nameof(scepSettings));
            }

            // Proxy settings are fetched only when the SCEP settings enable a proxy; otherwise the
            // client gets null.
            var proxySettings = scepSettings.UseProxy ? _systemDataAccess.GetProxySettings() : null;

            // Each call builds a new client; nothing is cached between calls.
            return new ScepClient(scepSettings.ServerAddress, scepSettings.ServerType, scepSettings.Timeout, proxySettings);
        }

        public X509Certificate2Collection GetScepCaChain()
        {
            // Converts the chain stored under the scepCaChain configuration key into a certificate
            // collection.
            return CertificateConvert.ToX509Collection(_systemConfigurationDataAccess.GetValue("scepCaChain"));
        }

        public X509Certificate2Collection GetScepShadowCaChain()
        {
            return CertificateConvert.ToX509Collection(_systemConfigurationDataAccess.GetValue("scepShadowCaChain"));
        }

        /// <summary>
        /// Check and enroll all certificates
        /// </summary>
        public SCEPCheckEnrollCounters CheckAndEnrollAllDevices()
        {
            try
            {
                // The whole check-and-enroll run is delegated to the data access layer. On any
                // exception an empty counters object is returned, so callers always get a non-null
                // result.
                return _scepDataAccess.Value.CheckAndEnrollAllDevices();
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "CheckAndEnrollAllCertificates(): Error occured during certificate enrollement");
                return new SCEPCheckEnrollCounters();
            }
        }

        /// <summary>
        /// Check and enroll devices
        /// </summary>
        /// <param name="deviceId"></param>
        public SCEPCheckEnrollCounters CheckAndEnrollDevice(string deviceId)
        {
            try
            {
                // Wraps the single id in an array so the multi-device data access call can be
                // reused.
                return _scepDataAccess.Value.CheckAndEnrollDevices(new[] { deviceId });
            }
            catch (Exception ex)
            {
                _logger.Value.LogError(ex, "CheckAndEnrollDevice(): Error occured during certificate enrollment");
                return new SCEPCheckEnrollCounters();
            }
        }

        /// <summary>
        /// Unenroll all certificates
        /// </summary>
        public OperationStatusInfo UnenrollAllCertificates()
        {
            _logger.Value.LogDebug("UnenrollAllCertificates(): Unenroll all certificates stored in DB");

            try
            {
                // Only DeletedCertificates is read from the result, for logging. This method
                // returns SUCCESS, unlike the per-device unenroll and clean methods, which return
                // UNKNOWN_OPERATION_STATUS.
                var unenrolledCertificates = _scepDataAccess.Value.UnenrollAllCertificates();
                _logger.Value.LogDebug("UnenrollAllCertificates(): Certificates unenrolled successfully: {0}", unenrolledCertificates.DeletedCertificates);

                return OperationStatusInfo.SUCCESS;
            }
            catch (Exception e)
            {
                _logger.Value.LogError("UnenrollAllCertificates(): Exception occurred: " + e.ToString());
            }
            return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
        }
        /// <summary>
        /// Install certificate on device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="request"></param>
        public OperationStatusInfo InstallCertificate(string deviceId, InstallScepCertificateRequest request)
        {
            var addaptorParams = GetAddaptorsParams(deviceId);
            // SNMP retries are set to 2 on freshly fetched parameters, so the change applies only
            // to this install.
            addaptorParams.SnmpRetries = 2;
            return InstallCertificate(deviceId, addaptorParams, request);
        }

        public string TryGetCertForReinstall(string deviceId, InstallSettings settings)
        {
            string thumbprint = null;
            var enrolledCertificates = _scepDataAccess.Value.GetEnrolledCertificates(deviceId);

            // A match needs an enrolled certificate in the requested slot, compared as text, with
            // the same protocols in the same order.
            if (enrolledCertificates.Count()>0 && enrolledCertificates.Any(i => i.CertificateNumber == settings.InstallSlot.ToString() && i.AssignedProtocols.SequenceEqual(settings.AssignedProtocols)))
            {
                // When a match exists, the returned thumbprint belongs to the certificate with the
                // latest ExpirationDate among all the device's enrolled certificates. For example,
                // with certificates expiring in 10 and 300 days, the 300-day one wins. With no
                // match the result is null.
                thumbprint = enrolledCertificates.OrderByDescending(y => y.ExpirationDate).FirstOrDefault()?.Thumbprint;
            }

            return thumbprint;
        }

        /// <summary>
        /// Get challenge password
        /// </summary>
        /// <param name="passInfo"></param>
        /// <returns></returns>
        public string GetChallengePassword(ChallengePassWorkerInfo passInfo)
        {
            string challengePass = null;
            try
            {
                // A universal challenge password takes precedence. Only when it is null is
                // PopEncrChallengePass called with the collection id; with neither value present,
                // challengePass stays null.
                if (passInfo.UnivChallengePass != null)
                {
                    challengePass = passInfo.UnivChallengePass;
                }
                else if (passInfo.ChallengePassCollectionId != null)
                {
                    challengePass = _scepDataAccess.Value.PopEncrChallengePass(passInfo.ChallengePassCollectionId);
                }
            }
            catch (Exception e)
            {
                // A database failure is logged and leaves challengePass null.
                _logger.Value.LogError(e, "GetChallengePassword() fail to get challenge password from DB");
            }
            // Both sources hold encrypted text, so decryption happens once here for whichever
            // value was found, including null when nothing was found.
            return encription.Decrypt(challengePass);
        }

        public OperationStatusInfo CheckDeviceCondition(string deviceId)
        {
            var addorsParams = GetAddaptorsParams(deviceId);
            var deviceController = DeviceController.GetController(addorsParams);

            var isConnected = false;

            // The connection probe runs only when IsSameDevice returns true for these parameters.
            // Otherwise isConnected stays false and the device is handled as not connected.
            if (DeviceIdentifier.IsSameDevice(addorsParams, null))
            {
                isConnected = deviceController.IsDeviceConnected(_logger.Value);
            }

            if (!isConnected)
            {
                _logger.Value.LogWarning($"CheckDeviceCondition() Device is not connected. Device id - {LogProtector.Hash(deviceId)}");
                // A device found unreachable is set back to DISCOVERED status before the failure
                // is returned.
                UpdateDeviceStatus(deviceId, DeviceStatus.DISCOVERED);
                return OperationStatusInfo.CONNECT_DEVICE_FAILED;
            }
            // The filter service is resolved straight from the container here. A non-null
            // validation result carries the status to return; null means the device passed.
            var result = IoC.Instance().Get<IDeviceFilterService>().ValidateDevicesForCertificates(deviceId, SubOperationType.CERTIFICATE_MANAGEMENT);

            if (result != null)
            {
                return result.StatusInfo;
            }
            return OperationStatusInfo.SUCCESS;

        }


        private OperationStatusInfo InstallCertificate(string deviceId, DeviceAdaptorParams adaptorsParams, InstallScepCertificateRequest request)
        {
            // The helper receives this service so it can call back into its methods during the
            // install.
            var helper = new CertificateManagementHelper(deviceId, adaptorsParams, this);
            try
            {
                // Any exception from the helper becomes UI_ERROR_GENERIC_SERVER_ERROR, so it never
                // reaches the caller.
                return helper.Install(request);
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "InstallCertificate(): Could install certificate for device - " + LogProtector.Hash(deviceId));
                return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
            }
        }
        private string SaveCertificateToFileStorage(X509Certificate2 certificate)
        {
            // Exported as PFX without a password argument.
            var bytes = certificate.Export(X509ContentType.Pfx);

            using (Stream stream = new MemoryStream(bytes))
            {
                // The serial number names both the form field and the file; for example, serial
                // 0A1B is stored as 0A1B.pfx.
                var file = new FormFile(stream, 0, bytes.Length, certificate.SerialNumber, $"{certificate.SerialNumber}.pfx");

                // Blocks on the async save with .Result inside the using block, so the stream
                // stays open for the whole save. The returned file id becomes FileId in update
                // requests.
                return FileStorageServiceHelper.SaveAsync(file,FileType.CERTIFICATE).Result;
            }
        }
        /// <summary>
        /// Enroll certificate
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="csrConfiguration"></param>
        public OperationStatusInfo EnrollCertificate(string deviceId, CsrConfiguration csrConfiguration, out string thumbprint)
        {
            thumbprint = null;

            try
            {
                // Throws ArgumentNullException when no SCEP settings are stored; the handler below
                // maps that to INVALID_SCEP_SERVER_CONFIGURATION.
                var scepClient = GetScepClient();
                // A client certificate is generated from the CSR configuration and passed to
                // Enroll together with that configuration.
                var generated = ScepClient.GenerateClientCertificate(csrConfiguration);
                // Enroll is waited on with .Result, so failures inside it arrive wrapped in an
                // AggregateException; the handler below inspects it. The issued certificate
                // becomes a PFX with an empty password.
                var pfxCertificate = CertificateConvert.ToPfxX509(
                    scepClient.Enroll(
                        csrConfiguration,
                        generated).Result, string.Empty);


                // Converted without a password. If the conversion yields no thumbprint, the method
                // returns CERTIFICATE_OPERATION_FAILED before anything is saved.
                var certificate = CertificateConverter.ConvertToScep(pfxCertificate, null);
                thumbprint = certificate?.Thumbprint;

                if(string.IsNullOrEmpty(thumbprint))
                {
                    return OperationStatusInfo.CERTIFICATE_OPERATION_FAILED;
                }

                // The status from SaveCertificate is not used: a certificate that was already
                // stored still ends in UNKNOWN_OPERATION_STATUS, with the thumbprint already set
                // for the caller.
                SaveCertificate(certificate);

                return OperationStatusInfo.UNKNOWN_OPERATION_STATUS;
            }
            catch (CryptographicException ce)
            {
                _logger.Value.LogError(ce, "EnrollCertificate(): Invalid certificate password provided - " + LogProtector.Hash(deviceId));
                return OperationStatusInfo.INVALID_CERTIFICATE_PASSWORD;
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException is HttpRequestException)
                {
                    // An HTTP failure inside the aggregate raises a SCEP connection-failure system
                    // notification before the generic server error is returned.
                    SendSystemNotification(NotificationSystemType.SCEP_CONNECTION_FAIL, "str_lbl_scep-connection", "str_lbl_scep-connection-fail");
                    _logger.Value.LogError(ae, "EnrollCertificate(): Connection error occured while connecting to SCEP server. Device - " + LogProtector.Hash(deviceId));
                    return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
                }

                // The remaining cases are told apart only by text in the aggregate's message,
                // checking BadRequest before ID. A message containing both therefore maps to
                // INVALID_REQUEST_CONFIGURATIONS.
                if (ae.Message.Contains("BadRequest"))
                {
                    _logger.Value.LogError(ae, "EnrollCertificate(): enroll failed with BadRequest - " + LogProtector.Hash(deviceId));
                    return OperationStatusInfo.INVALID_REQUEST_CONFIGURATIONS;
                }

                if (ae.Message.Contains("ID"))
                {
                    _logger.Value.LogError(ae, "EnrollCertificate(): Invalid challenge password provided - " + LogProtector.Hash(deviceId));
                    return OperationStatusInfo.INVALID_CHALLENGE_PASSWORD;
                }

                _logger.Value.LogError(ae, "EnrollCertificate(): Error occured while enrolling certificate for device - " + LogProtector.Hash(deviceId));
                return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
            }
            catch (ArgumentNullException are)
            {
                // ArgumentNullException derives from ArgumentException, so this handler has to
                // come before the ArgumentException one; both give
                // INVALID_SCEP_SERVER_CONFIGURATION.
                _logger.Value.LogError(are, "EnrollCertificate(): Invalid SCEP server configuration - " + LogProtector.Hash(deviceId));
                return OperationStatusInfo.INVALID_SCEP_SERVER_CONFIGURATION;
            }
            catch (ArgumentException ax)
            {
                _logger.Value.LogError(ax, "EnrollCertificate(): Invalid SCEP server configuration - " + LogProtector.Hash(deviceId));
                return OperationStatusInfo.INVALID_SCEP_SERVER_CONFIGURATION;
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "EnrollCertificate(): Error occured while enrolling certificate for device - " + LogProtector.Hash(deviceId));
                return OperationStatusInfo.UI_ERROR_GENERIC_SERVER_ERROR;
            }
        }

        
        /// <summary>
        /// Create CSR configuration for device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="enrollRequest"></param>
        /// <returns></returns>
        public CsrConfiguration CreateCsrConfig(string deviceId, CertificateEnrollmentRequest enrollRequest, string challPass)
        {
            // Starts from the request's own conversion with the challenge password; the code below
            // sets the common name, the subject alternative names and the key length on it.
            var csrConfiguration = enrollRequest.ConvertToCsrConfig(challPass);

            var deviceBaseInfo = _scepDataAccess.Value.GetDeviceCsrInfo(deviceId);
            // Created before the base-info null check and used only for the IPv4 and IPv6 property
            // fallbacks further down.
            var controller = DeviceController.GetController(new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId));

            // Without base info no CSR can be built, so callers receive null instead of a partial
            // configuration.
            if (deviceBaseInfo == null)
            {
                _logger.Value.LogWarning($"CreateCsrConfig(): Could not get base info for device - {LogProtector.Hash(deviceId)}");
                return null;
            }
            // Picks the common name source from the request. NONE and unrecognised types leave
            // CommonName as the conversion produced it.
            switch (enrollRequest.CommonName)
            {
                case CommonNameType.DEVICE_MAC_ADDRESS:
                    csrConfiguration.CommonName = deviceBaseInfo.MacAddress;
                    break;
                case CommonNameType.DEVICE_IP_ADDRESS:
                    csrConfiguration.CommonName = deviceBaseInfo.IpAddress;
                    break;
                case CommonNameType.DEVICE_HOST_NAME:
                    csrConfiguration.CommonName = deviceBaseInfo.HostName;
                    break;
                case CommonNameType.DEVICE_FULLY_QUALIFIED_DOMAIN_NAME:
                    // Prefers the domain name stored in the device's adaptor parameters and falls
                    // back to the host name from base info.
                    var devicedetails = deviceDataAccess.GetExistingDeviceInfo(deviceId);
                    string domainName = "";
                    if (devicedetails.AdaptorParams != null && !string.IsNullOrEmpty(devicedetails.AdaptorParams.DomainName))
                    {
                        domainName = devicedetails.AdaptorParams.DomainName;
                    }
                    else
                    {
                        domainName = deviceBaseInfo.HostName;
                    }
                    csrConfiguration.CommonName = domainName;
                    break;
                case CommonNameType.NONE:
                    break;
                default:
                    _logger.Value.LogWarning($"CreateCsrConfig(): Invalid common name type for device - {LogProtector.Hash(deviceId)}");
                    break;
            }

            // Each entry is a two-element array of code and value, passed on as
            // SubjectAlternativeNames.
            var sanlist = new List<string[]>(); 
            var ipaddressForSAN = string.Empty;
            var ipv6addressForSAN = string.Empty;
            // check IP
            if (IPAddress.TryParse(deviceBaseInfo.IpAddress, out IPAddress ipAddress))
            {
                // The base-info address is parsed once, and its family decides whether it can fill
                // the IPv4 or the IPv6 entry. An address that does not parse leaves both empty, so
                // the controller fallbacks are used.
                switch (ipAddress.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        // IPv4
                        ipaddressForSAN = deviceBaseInfo.IpAddress;
                        break;
                    case AddressFamily.InterNetworkV6:
                        // IPv6
                        ipv6addressForSAN = deviceBaseInfo.IpAddress;
                        break;
                }
            }
            // Entries that are null, shorter than two elements, or carry a code matching none of
            // the known codes are dropped without logging.
            foreach (var item in enrollRequest.SubjectAlternativeNames)
            {
                if (item != null && item.Length >= 2)
                {
                    // For these two codes the request itself supplies the value; a blank value is
                    // logged and the entry dropped.
                    if (item[SAN_KEY_INDEX] == CN_ALLDNSNAMES || item[SAN_KEY_INDEX] == CN_ALLIPADDRESS)
                    {
                        if (!string.IsNullOrEmpty(item[SAN_VALUE_INDEX]))
                        {
                            sanlist.Add(new string[] { item[SAN_KEY_INDEX], item[SAN_VALUE_INDEX] });
                        }
                        else
                        {
                            _logger.Value.LogError($"CreateCsrConfig(): Unable to add {item[SAN_KEY_INDEX]} Subject Alternative Name, value is blank.");
                        }
                    }
                    else if (item[SAN_KEY_INDEX] == SAN_IP_ADDRESS)
                    {
                        if (string.IsNullOrEmpty(ipaddressForSAN))
                        {
                            // try to read from Controller
                            if (controller.GetProperty(10007) is RequestResult prop && !prop.isError() && prop.getValue() != null)
                            {
                                ipaddressForSAN = prop.getValue().ToString();
                            }
                        }
                        if (!string.IsNullOrEmpty(ipaddressForSAN))
                        {
                            sanlist.Add(new string[] { item[SAN_KEY_INDEX], ipaddressForSAN });
                        }
                        else
                        {
                            _logger.Value.LogError($"CreateCsrConfig(): Unable to add {item[SAN_KEY_INDEX]} Subject Alternative Name. Unable to retrieve IPv4 Address for device - {LogProtector.Hash(deviceId)}");
                        }
                    }
                    else if (item[SAN_KEY_INDEX] == SAN_IP_ADDRESS_v6)
                    {
                        // Same fallback for the IPv6 entry, using controller property 10028 and
                        // caching the value in ipv6addressForSAN.
                        if (string.IsNullOrEmpty(ipv6addressForSAN))
                        {
                            if (controller.GetProperty(10028) is RequestResult prop && !prop.isError() && prop.getValue() != null)
                            {
                                ipv6addressForSAN = prop.getValue().ToString();
                            }
                        }
                        if (!string.IsNullOrEmpty(ipv6addressForSAN))
                        {
                            sanlist.Add(new string[] { item[SAN_KEY_INDEX], ipv6addressForSAN });
                        }
                        else
                        {
                            _logger.Value.LogError($"CreateCsrConfig(): Unable to add {item[SAN_KEY_INDEX]} Subject Alternative Name. Unable to retrieve IPv6 Address for device - {LogProtector.Hash(deviceId)}");
                        }
                    }
                    else if (item[SAN_KEY_INDEX] == SAN_FQDN)
                    {
                        // Same domain-name rule as the FQDN common name; device info is read again
                        // for each such entry.
                        var devicedetails = deviceDataAccess.GetExistingDeviceInfo(deviceId);
                        string domainName;
                        if (devicedetails.AdaptorParams != null && !string.IsNullOrEmpty(devicedetails.AdaptorParams.DomainName))
                        {
                            domainName = devicedetails.AdaptorParams.DomainName;
                        }
                        else
                        {
                            domainName = deviceBaseInfo.HostName;
                        }
                        if (!string.IsNullOrEmpty(domainName))
                        {
                            sanlist.Add(new string[] { item[SAN_KEY_INDEX], domainName });
                        }
                        else
                        {
                            _logger.Value.LogError($"CreateCsrConfig(): Unable to add {item[SAN_KEY_INDEX]} Subject Alternative Name. Unable to retrieve FQDN for device");
                        }
                    }
                }
            }

            // An empty list gets one [CN_NONE, ""] pair, so SubjectAlternativeNames always holds
            // at least one entry.
            if (!sanlist.Any())
            {
                sanlist.Add(new string[] { CN_NONE, string.Empty });
            }
            csrConfiguration.SubjectAlternativeNames = sanlist.ToArray();

            // The request's key length enum value is cast to its integer value.
            csrConfiguration.KeyLength = (int)enrollRequest.KeyLength;
            return csrConfiguration;
        }

        private OperationStatusInfo SaveCertificate(SCEPCertificate certificate)
        {
            // InsertCertificate returning false is reported as DEV_ALREADY_MANAGED. True gives
            // UNKNOWN_OPERATION_STATUS, which ImportCertificate passes on to its caller.
            var result = _scepDataAccess.Value.InsertCertificate(certificate)
                ? OperationStatusInfo.UNKNOWN_OPERATION_STATUS
                : OperationStatusInfo.DEV_ALREADY_MANAGED;

            _logger.Value.LogDebug($"SaveCertificate() Certificate with id {certificate.Thumbprint} was saved to db with status {result}");
            return result;
        }

        private SCEPCertificate GetSCEPCertificateFromPFX(Stream stream, string ciphPass)
        {
            var certificate = new SCEPCertificate();

            using (var ms = new MemoryStream())
            {
                // The whole input is copied into memory because the certificate constructor below
                // takes a byte array; the source stream is read to its end.
                stream.CopyTo(ms);

                var pass = encription.Decrypt(ciphPass);
                // Exportable lets the private key be exported again, which renewal needs when it
                // rebuilds a PFX from stored content.
                certificate = CertificateConverter.ConvertToScep(new X509Certificate2(ms.ToArray(), pass, X509KeyStorageFlags.Exportable), pass);
                certificate.Password = ciphPass; //Used to keep the password encrypted in DB
            }

            return certificate;
        }

        /// <summary>
        /// Checks if the device has a certificate installed at the selected slot with the same protocols assigned
        /// </summary>
        /// <param name="deviceId">deviceId</param>
        /// <param name="settings">certificate settings</param>
        /// <returns></returns>
        public bool IsInstallationRequired(string deviceId, InstallSettings settings)
        {
            _logger.Value.LogDebug($"IsInstallationRequired():Device - {LogProtector.Hash(deviceId)}. Settings - {JsonHelpers.Serialize(settings)}");
            // Defaults to true: installation is needed unless an enrolled certificate already
            // occupies the requested slot with the same protocols.
            bool extNeeded = true;
            var enrolledCertificates = _scepDataAccess.Value.GetEnrolledCertificates(deviceId);

            if (enrolledCertificates.Count()>0)
            {
                _logger.Value.LogDebug("IsInstallationRequired(): Device has certificates already enrolled");
                // For example, slot 2 with [DSM, ESCL] is satisfied only by a certificate whose
                // CertificateNumber is "2" and whose protocols are exactly [DSM, ESCL], in that
                // order.
                if (enrolledCertificates.Any(i => i.CertificateNumber == settings.InstallSlot.ToString() && i.AssignedProtocols.SequenceEqual(settings.AssignedProtocols)))
                {
                    _logger.Value.LogDebug("IsInstallationRequired(): Certificate already installed with same settings");
                    extNeeded = false;
                }
            }

            return extNeeded;
        }
        public void SendSystemNotification(OperationType operationType, string result)
        {
            // Maps each certificate operation to its title and message resource keys and sends a
            // SUCCESS notification carrying result. The single-device and all-devices variants of
            // unenroll and clean share one notification. Other operation types send nothing.
            switch (operationType)
            {
                case OperationType.CERTIFICATES_UNENROLL:
                case OperationType.CERTIFICATES_UNENROLL_ALL:
                    SendSystemNotification(NotificationSystemType.SUCCESS, "str_lbl_certificates-unenrollment",
                    "str_lbl_certificates-unenrollment-successfully", result);
                    break;
                case OperationType.CERTIFICATES_CLEAN:
                case OperationType.CERTIFICATES_CLEAN_ALL:
                    SendSystemNotification(NotificationSystemType.SUCCESS, "str_lbl_certificates-cleaning",
                           "str_lbl_certificates-cleaning-successfully", result);
                    break;
                case OperationType.CERTIFICATES_ENROLL:
                    SendSystemNotification(NotificationSystemType.SUCCESS, "str_lbl_certificates-enrollment",
                        "str_lbl_certificates-enrollment-successfully", result);
                    break;
                case OperationType.CERTIFICATES_RENEW:
                    SendSystemNotification(NotificationSystemType.SUCCESS, "str_lbl_certificates-renew",
                        "str_lbl_certificates-renew-successfully", result);
                    break;
                default:
                    _logger.Value.LogDebug("SendScepSystemNotification() unsupported operationType is handled. Return");
                    return;
            }
        }
        /// <summary>
        /// Send system notification
        /// </summary>
        /// <param name="type"></param>
        /// <param name="title"></param>
        /// <param name="msgLabel"></param>
        public void SendSystemNotification(NotificationSystemType type, string title, string msgLabel, string result = null)
        {
            try
            {
                var dataAccess = _notificationDataAccess.Value;

                // The {0} placeholder is filled by the single MessageArg, a resource key, and
                // result follows it. A null result concatenates as empty and leaves "{0} "; result
                // "5" gives "{0} 5".
                var notification = new SystemNotification
                {
                    EventType = type,
                    Importance = NotificationImportance.HIGH,
                    Title = title,
                    Message = "{0} " + result,
                    MessageArgs = new[]
                    {
                        new MessageArg
                        {
                            Value = msgLabel,
                            IsResourceKey = true
                        },
                    }
                };

                // Failures are logged and swallowed, so a notification problem never breaks the
                // operation that raised it.
                dataAccess.AddNotification(notification);
            }
            catch (Exception ex)
            {
                _logger.Value.LogError(ex, "SendSystemNotification() Error occured while saving notification");
            }
        }

        /// <summary>
        /// Get file from File Storage 
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        public FileEntry GetStorageFile(string fileId)
        {
            FileEntry fileEntry = null;
            try
            {
                // Blocks on the async retrieval. Only IOException is caught here, leaving null as
                // the result; any other exception propagates to the caller.
                fileEntry = _fileStorage.Value.RetrieveFile(fileId).Result;
            }
            catch (IOException ex)
            {
                _logger.Value.LogError(ex, "GetStorageFile(): Error while obtaining file from storage");
            }

            return fileEntry;
        }
        /// <summary>
        /// Filter unsupported protocols for device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="settings"></param>
        public void FilterUnsupportedProtocols(string deviceId, InstallSettings settings)
        {
            // Works on a copy of the list, then writes the result back, so the caller's
            // InstallSettings object is changed in place.
            var allowedProtocols = settings.AssignedProtocols.ToList();

            var constraints = _certificateDataAccess.GetProtocolsConstraints(deviceId);

            // Without stored constraints the settings are left untouched and every requested
            // protocol stays.
            if (constraints == null)
            {
                _logger.Value.LogDebug($"FilterUnsupportedProtocols(): No protocol constaints available");
                return;
            }

            if (!constraints.SupportDSM)
            {
                _logger.Value.LogDebug($"FilterUnsupportedProtocols(): DSM is not supported");
                // List.Remove drops only the first occurrence and does nothing when the protocol
                // is absent.
                allowedProtocols.Remove(AssignmentProtocolType.DSM);
            }
            if (!constraints.SupportEscl)
            {
                _logger.Value.LogDebug($"FilterUnsupportedProtocols(): ESCL is not supported");
                allowedProtocols.Remove(AssignmentProtocolType.ESCL);
            }
            if (!constraints.SupportThinprint)
            {
                _logger.Value.LogDebug($"FilterUnsupportedProtocols(): ThinPrint is not supported");
                allowedProtocols.Remove(AssignmentProtocolType.THINPRINT);
            }
            if (!constraints.SupportWifi)
            {
                _logger.Value.LogDebug($"FilterUnsupportedProtocols(): WI_FI is not supported");
                allowedProtocols.Remove(AssignmentProtocolType.WI_FI);
            }

            settings.AssignedProtocols = allowedProtocols;
        }
        /// <summary>
        /// Run certificates Poll task.
        /// </summary>
        public OperationExecutionResult RunScepPollTask(string deviceId)
        {
            var deviceAdaptorParams = GetAddaptorsParams(deviceId);
            // The extractor reads both the certificates and the protocol constraints from the
            // device using these adaptor parameters.
            var certExtractor = new CertificatesExtractor(deviceId, deviceAdaptorParams);
            IEnumerable<DeviceCertificate> deviceCertificates = null;

            try
            {
                // Only CertificateControllerException is caught, and its OperationResult becomes
                // the task error; other exceptions leave this method.
                deviceCertificates = certExtractor.ExtractProperties();
            }
            catch (CertificateControllerException certificateControllerException)
            {
                var message = $"RunScepPollTask(). CertificateControllerException e - {certificateControllerException}";
                _logger.Value.LogError(message);

                return TaskResultHelper.GetErrorResult(SubOperationType.POLL_SCEP, certificateControllerException.OperationResult, message);
            }

            // A null list is treated as a failed read and reported as an unknown error.
            if (deviceCertificates == null)
            {
                var resultMessage = $"RunScepPollTask(). Get certificates from device failed. DeviceId - {deviceId}";
                _logger.Value.LogError(resultMessage);

                return TaskResultHelper.GetUnknownError(SubOperationType.POLL_SCEP, resultMessage);
            }


            // Read before UpdateDeviceCertificates runs, so it reflects the stored state from
            // before this poll and is the side compared against the device for removals.
            var deviceCertificatesFromDb = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceCertificates(deviceId);

            bool updateCertificatesResult = UpdateDeviceCertificates(deviceId, deviceCertificates);
            // Constraints are stored even when the certificate update below has failed.
            UpdateProtocolsConstraints(deviceId, certExtractor.GetConstraints());

            if (!updateCertificatesResult)
            {
                var resultMessage = $"RunScepPollTask(). Save device certificates to Db was failed. DeviceId - {deviceId}";
                _logger.Value.LogError(resultMessage);

                return TaskResultHelper.GetUnknownError(SubOperationType.POLL_SCEP, resultMessage, ignoreRetrySettings: false);
            }

            var propertyChangedInfos = new List<PropertyChangedInfo>();
            // The job result collects property changes: expiring certificates as
            // EXPIRED_CERTIFICATES in NewValue, and stored certificates no longer on the device as
            // DELETED_CERTIFICATES in OldValue.
            PollingJobResult pollingJobResult = PollingJobResult.Create(PollingCategory.SCEP);
            pollingJobResult.JobResult = propertyChangedInfos;

            var deviceCertificatesInfos = DeviceCertificateDetailsConverter.Convert(deviceCertificates);
            // Falls back to default SCEP settings when none are stored, so the renewal period,
            // auto-renew flag and verification level are always available here.
            var scepSettings = IoC.Instance().Get<ISystemConfigurationDataAccess>().GetValue<ScepSettings>("scepSettings") ?? ScepSettings.GetDefaulSettings();
            // Null when the verification level is unrecognised, which the following null check
            // covers.
            IEnumerable<DeviceCertificateDetails> deletedCertificateInfos = GetExpiringCertificates(deviceCertificatesInfos, scepSettings.RenewalPeriod, scepSettings.EnableAutoRenew, scepSettings.CertificateVerificationLevel);
            if (deletedCertificateInfos != null && deletedCertificateInfos.Any())
            {
                var deletedCertsPropChange = new PropertyChangedInfo()
                {
                    Property = TrackedProperty.EXPIRED_CERTIFICATES,
                    OldValue = null,
                    NewValue = JsonConvert.SerializeObject(deletedCertificateInfos),
                    Timestamp = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow)
                };
                propertyChangedInfos.Add(deletedCertsPropChange);
            }

            // Built from the pre-update stored certificates and passed as the second, stored-side
            // argument of the comparison.
            var newCertificateInfos = DeviceCertificateDetailsConverter.Convert(deviceCertificatesFromDb);
            IEnumerable<DeviceCertificateDetails> deletedCertificates = GetDeletedCertificates(deviceCertificatesInfos, newCertificateInfos);
            if (deletedCertificates != null && deletedCertificates.Any())
            {
                var deletedCertsPropChange = new PropertyChangedInfo()
                {
                    Property = TrackedProperty.DELETED_CERTIFICATES,
                    OldValue = JsonConvert.SerializeObject(deletedCertificates),
                    NewValue = null,
                    Timestamp = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow)
                };
                propertyChangedInfos.Add(deletedCertsPropChange);
            }

            // Returns an OK result with the serialized job result even when no changes were found.
            return TaskResultHelper.GetOkResult(SubOperationType.POLL_SCEP, pollingJobResult.AsJson());
        }

        /// <summary>
        /// Get deleted certificates
        /// </summary>
        /// <param name="deviceCertificates"></param>
        /// <param name="deviceCertificatesFromDb"></param>
        /// <returns></returns>
        private IEnumerable<DeviceCertificateDetails> GetDeletedCertificates(IEnumerable<DeviceCertificateDetails> deviceCertificates, IEnumerable<DeviceCertificateDetails> deviceCertificatesFromDb)
        {
            List<DeviceCertificateDetails> deletedCertificates = new List<DeviceCertificateDetails>();

            // A null stored list yields an empty result, so the method never returns null.
            if (deviceCertificatesFromDb != null)
            {
                foreach (var dbCert in deviceCertificatesFromDb)
                {
                    bool isPresent = false;
                    foreach (var scepCert in deviceCertificates)
                    {
                        // Matching is by slot number only, using an ordinal comparison; a
                        // different certificate in the same slot still counts as present. Example:
                        // stored slots "1" and "2" with the device reporting "1" returns only the
                        // stored "2".
                        if (String.CompareOrdinal(scepCert.CertificateNumber, dbCert.CertificateNumber) == 0)
                        {
                            isPresent = true;
                            break;
                        }
                    }

                    if (!isPresent)
                    {
                        deletedCertificates.Add(dbCert);
                    }
                }
            }

            _logger.Value.LogDebug("GetDeletedCertificates() returned " + JsonConvert.SerializeObject(deletedCertificates));
            return deletedCertificates;
        }

        /// <summary>
        /// Get expiring certificates
        /// </summary>
        /// <param name="certificates"></param>
        /// <param name="EnableAutoRenew"></param>
        /// <param name="certificateVerificationLevel"></param>
        /// <returns></returns>
        private IEnumerable<DeviceCertificateDetails> GetExpiringCertificates(IEnumerable<DeviceCertificateDetails> certificates, int renewPeriod, bool EnableAutoRenew, CertificateVerificationLevel certificateVerificationLevel)
        {
            _logger.Value.LogDebug($"GetExpiringCertificates(): isEnabledAutoRenew = {EnableAutoRenew}, " +
                $"certificateVerificationLevel = {certificateVerificationLevel}, renewalPeriodDays = {renewPeriod}, time UTC = {DateTime.UtcNow:HH:mm:ss}, " +
                $"certificates: {JsonConvert.SerializeObject(certificates)}");

            IEnumerable<DeviceCertificateDetails> returnCerts = null;

            // Null input or an unrecognised level returns null rather than an empty list.
            if (certificates != null)
            {
                switch (certificateVerificationLevel)
                {
                    case CertificateVerificationLevel.DEVICE_CERT_ONLY:
                        returnCerts = GetExpiringDevCertificates(certificates, renewPeriod, EnableAutoRenew);
                        break;

                    case CertificateVerificationLevel.ALL_CERTS:
                        returnCerts = GetExpiringAllCertificates(certificates, renewPeriod, EnableAutoRenew);
                        break;

                    default:
                        _logger.Value.LogError($"GetExpiringCertificates(). Invalid certificate verification level = \"{certificateVerificationLevel}\"");
                        break;
                }
            }

            _logger.Value.LogDebug("GetExpiringCertificates() returned " + JsonConvert.SerializeObject(returnCerts));
            return returnCerts;
        }

        /// <summary>
        /// Get expired device certificates
        /// </summary>
        /// <param name="certificates"></param>
        /// <param name="renewPeriod"></param>
        /// <param name="EnableAutoRenew"></param>
        /// <returns></returns>
        private IEnumerable<DeviceCertificateDetails> GetExpiringDevCertificates(IEnumerable<DeviceCertificateDetails> certificates, int renewPeriod, bool EnableAutoRenew)
        {
            IList<DeviceCertificateDetails> returnCerts = new List<DeviceCertificateDetails>();
            foreach (var cert in certificates)
            {
                // Slots that are not device certificate slots are skipped entirely at this
                // verification level.
                if (!DeviceCertificateDetailsConverter.IsDeviceCertificate(cert.CertificateNumber))
                {
                    continue;
                }

                // Qualifies when auto-renew is on and the expiration minus renewPeriod days is
                // already past. Example: expiring in 20 days with renewPeriod 30 gives 20 - 30 =
                // -10, earlier than now, so it is included; expiring in 40 days is not. No
                // expiration never qualifies, and ExpirationType is set on the passed-in object.
                if (cert.Expiration != null && EnableAutoRenew && cert.Expiration.Value.AddDays(-renewPeriod) < DateTime.UtcNow)
                {
                    cert.ExpirationType = CertificateExpirationType.WILL_EXPIRE;
                    returnCerts.Add(cert);
                }
            }
            return returnCerts;
        }

        /// <summary>
        /// Get any expiring certificates
        /// </summary>
        /// <param name="certificates"></param>
        /// <param name="renewPeriod"></param>
        /// <param name="EnableAutoRenew"></param>
        /// <returns></returns>
        private IEnumerable<DeviceCertificateDetails> GetExpiringAllCertificates(IEnumerable<DeviceCertificateDetails> certificates, int renewPeriod, bool EnableAutoRenew)
        {
            IList<DeviceCertificateDetails> returnCerts = new List<DeviceCertificateDetails>();

            // One validator instance is reused for every certificate in the list.
            var trustValidator = new ChainTrustValidator();

            foreach (var cert in certificates)
            {
                // Same expiry rule as GetExpiringDevCertificates, but applied to every slot, root
                // slots included.
                bool isCertExpiringSoon =
                    cert.Expiration != null &&
                    EnableAutoRenew &&
                    cert.Expiration.Value.AddDays(-renewPeriod) < DateTime.UtcNow;

                // Validate runs for each certificate, expiring or not, before the expiry decision.
                trustValidator.Validate(cert.Certificate);

                if (isCertExpiringSoon)
                {
                    // Root slots are tagged ROOT and every other slot WILL_EXPIRE, so callers can
                    // tell the two apart.
                    if (DeviceCertificateDetailsConverter.IsRootCertificate(cert.CertificateNumber))
                    {
                        cert.ExpirationType = CertificateExpirationType.ROOT;
                    }
                    else
                    {
                        cert.ExpirationType = CertificateExpirationType.WILL_EXPIRE;
                    }

                    returnCerts.Add(cert);
                }
            }
            return returnCerts;
        }

        /// <summary>
        /// Update device certificates
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="certificates"></param>
        /// <returns></returns>
        public bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates)
        {
            // Delegates to the worker data access. RunScepPollTask checks the returned boolean to
            // decide whether to report a save failure.
            return _DeviceWorkerDataAccess.Value.UpdateDeviceCertificates(deviceId, certificates);
        }

        /// <summary>
        /// Update protocols constraints
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="constraints"></param>
        /// <returns></returns>
        public void UpdateProtocolsConstraints(string deviceId, AvailableProtocolsConstraints constraints)
        {
            // Written through the lazily resolved certificate data access, while
            // FilterUnsupportedProtocols reads constraints through the injected instance.
            _CertificateDataAccess.Value.InsertOrUpdateProtocolConstraints(deviceId, constraints);
        }

    }
}
