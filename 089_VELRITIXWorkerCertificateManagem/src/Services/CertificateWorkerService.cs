/*
 * Carries out certificate and SCEP jobs on one device. Each public method builds a
 * CertificateController through CreateController and runs its controller calls in order, stopping
 * at the first status that IsSuccess rejects. The last status, plus a value for SCEP reads, is
 * packed by CreateResult into an OperationExecutionResult with a single sub-operation. Certificate
 * files are fetched from the file storage by id, and their passwords arrive encrypted and are
 * decrypted with the shared Rijndael instance just before use. Install, delete and assign first
 * query the device's imported certificates to find a free slot or to match by thumbprint or
 * subject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.CertificateController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Worker.CertificateManagement.Services.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.CertificateManagement.Services
{
    /// <summary>
    /// The device side of certificate management: each operation reaches the device through the
    /// certificate controller (036) of the target and reports one sub-operation result. The SCEP
    /// results that the service reads back (settings, revocation status, CSR) go in the
    /// sub-operation's Value.
    /// </summary>
    public class CertificateWorkerService : WorkerServiceExtension, ICertificateWorkerService, IWorkerServiceExtension
    {
        /// <summary>
        /// The service encrypts certificate passwords with this before it schedules the task.
        /// </summary>
        private static readonly IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// The logger and the file storage are resolved from the container on first use.
        /// </summary>
        private readonly Lazy<ILogger<CertificateWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<CertificateWorkerService>>();
        private readonly Lazy<IFileStorage> lazyFileStorage = IoC.Instance().GetLazy<IFileStorage>();

        private ILogger<CertificateWorkerService> Logger => lazyLogger.Value;

        private IFileStorage FileStorage => lazyFileStorage.Value;

        /// <summary>
        /// Creates the controller for one device; virtual so that a test can hand in its own.
        /// </summary>
        protected virtual CertificateController CreateController(string deviceId, DeviceAdaptorParams adaptorParams)
        {
            // Every operation builds its own controller, so no controller state is carried between
            // calls.
            return new CertificateController(new CommunicationSettings(deviceId, adaptorParams));
        }

        #region Certificates

        public async Task<OperationExecutionResult> InstallCertificates(string deviceId, DeviceAdaptorParams adaptorParams, ImportCertificateWorkerParams parameters)
        {
            var controller = CreateController(deviceId, adaptorParams);
            // The status stays Success when there is nothing to import and no targets, so an empty
            // request reports success.
            var status = OperationStatusInfo.Success;

            // The single ImportInformation file is imported first, into its own CertificateNumber.
            // If that fails, the target list is skipped.
            if (parameters.ImportInformation != null)
            {
                var import = parameters.ImportInformation;
                status = await ImportCertificate(controller, import.CertificateId, import.Certificate.CertificateType,
                    import.Password, import.Certificate.CertificateNumber).ConfigureAwait(false);
            }

            if (IsSuccess(status) && parameters.CertificatesInformation?.CertificateElements != null)
            {
                var configuration = parameters.CertificatesInformation;
                // Only elements with no device id, or with this device's id, apply; their targets
                // are flattened in order.
                var targets = configuration.CertificateElements
                    .Where(e => e.DeviceId == null || e.DeviceId == deviceId)
                    .SelectMany(e => e.CertificateTargets ?? Enumerable.Empty<CertificateTargetElement>());

                foreach (var target in targets)
                {
                    string area = null;
                    // Root certificates get no area (null), so they are imported without an area
                    // number and skip protocol assignment.
                    if (target.CertificateType != CertificateType.Root)
                    {
                        // Under AutomaticSlotSelection the free slot is looked up again for each
                        // target. Otherwise the InstallSlot value is cast to the device's area
                        // enum. When no slot is free, the loop stops with Failure.
                        area = configuration.InstallSlot == SelectedCertificateSlot.AutomaticSlotSelection
                            ? FindFreeDeviceArea(controller)?.ToString()
                            : ((DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)(int)configuration.InstallSlot).ToString();
                        if (area == null)
                        {
                            status = OperationStatusInfo.Failure;
                            break;
                        }
                    }

                    status = await ImportCertificate(controller, target.CertificateId, target.CertificateType, target.Password, area).ConfigureAwait(false);
                    if (!IsSuccess(status))
                    {
                        break;
                    }

                    if (area != null && configuration.AssignedProtocols != null && configuration.AssignedProtocols.Any())
                    {
                        // Protocols are assigned to the area just filled, with the area name
                        // parsed back into the enum.
                        status = controller.AssignCertificateToProtocols(new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>
                        {
                            { (DeviceCertificateInstallationAreaType)Enum.Parse<DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE>(area), configuration.AssignedProtocols }
                        });
                        if (!IsSuccess(status))
                        {
                            break;
                        }
                    }
                }
            }

            // Only the last status reaches the report; earlier successful steps are not listed
            // separately.
            return CreateResult(SubOperationType.CERTIFICATE_MANAGEMENT, status);
        }

        public async Task<OperationExecutionResult> DeleteCertificates(string deviceId, DeviceAdaptorParams adaptorParams, DeleteCertificateWorkerParams parameters)
        {
            var controller = CreateController(deviceId, adaptorParams);
            var status = OperationStatusInfo.Success;

            // Explicit identifiers come first, and matches found on the device are appended after
            // them.
            var certificates = new List<CertificateIdentifier>();
            if (parameters.Certificates != null)
            {
                certificates.AddRange(parameters.Certificates);
            }

            if (parameters.File != null || parameters.CertificateSubject != null)
            {
                X509Certificate2 fileCertificate = null;
                if (parameters.File != null)
                {
                    // The file is loaded as PKCS#12 so that its thumbprint can be compared. A
                    // missing file leaves fileCertificate null, and then only the subject can
                    // match.
                    fileCertificate = await LoadCertificate(parameters.File.CertificateId, parameters.File.Password).ConfigureAwait(false);
                }

                foreach (var imported in controller.GetImportedCertificates() ?? new List<VELRITIX.Utility.DomainModel.Device.Certificates.Models.CertificateWrapper>())
                {
                    // A certificate matches by its type plus the uploaded file's thumbprint, or by
                    // its type plus an exactly equal subject string.
                    var matches = imported.Certificate != null &&
                        ((fileCertificate != null && imported.Type == parameters.File.Type && imported.Certificate.Thumbprint == fileCertificate.Thumbprint) ||
                         (parameters.CertificateSubject != null && imported.Type == parameters.CertificateSubject.Type && imported.Certificate.Subject == parameters.CertificateSubject.Subject));
                    if (matches)
                    {
                        // The slot is recorded as its root or device area name, which the delete
                        // loop parses back into the area enum.
                        certificates.Add(new CertificateIdentifier
                        {
                            CertificateType = imported.Type,
                            CertificateNumber = imported.Type == CertificateType.Root
                                ? imported.RootInstallationArea.ToString()
                                : imported.DeviceInstallationArea.ToString()
                        });
                    }
                }
            }

            foreach (var certificate in certificates)
            {
                // Deletes run in list order and stop at the first failure; an empty list reports
                // Success.
                status = certificate.CertificateType == CertificateType.Root
                    ? controller.DeleteRootCertificate(certificate.GetCertificateNumber<ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE>())
                    : controller.DeleteDeviceCertificate(certificate.GetCertificateNumber<DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE>());
                if (!IsSuccess(status))
                {
                    break;
                }
            }

            return CreateResult(SubOperationType.CERTIFICATE_MANAGEMENT, status);
        }

        public async Task<OperationExecutionResult> AssignCertificates(string deviceId, DeviceAdaptorParams adaptorParams, AssignProtocolsWorkerParams assignParams)
        {
            var controller = CreateController(deviceId, adaptorParams);
            // Explicit area-to-protocol pairs go in first, and a later match for the same area
            // overwrites them.
            var assignments = new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>();
            if (assignParams.AssignProtocols != null)
            {
                foreach (var pair in assignParams.AssignProtocols)
                {
                    assignments[pair.Key] = pair.Value;
                }
            }

            if (assignParams.AssignProtocolsForFile != null || assignParams.AssignProtocolsForSubject != null)
            {
                X509Certificate2 fileCertificate = null;
                if (assignParams.AssignProtocolsForFile != null)
                {
                    fileCertificate = await LoadCertificate(assignParams.AssignProtocolsForFile.CertificateId, assignParams.AssignProtocolsForFile.Password).ConfigureAwait(false);
                }

                foreach (var imported in (controller.GetImportedCertificates() ?? new List<VELRITIX.Utility.DomainModel.Device.Certificates.Models.CertificateWrapper>())
                    .Where(c => c.Type != CertificateType.Root && c.Certificate != null))
                {
                    // The file match is tested before the subject match, so a certificate matching
                    // both gets the file's protocols.
                    if (fileCertificate != null && imported.Certificate.Thumbprint == fileCertificate.Thumbprint)
                    {
                        assignments[imported.DeviceInstallationArea] = assignParams.AssignProtocolsForFile.Protocols;
                    }
                    else if (assignParams.AssignProtocolsForSubject != null && imported.Certificate.Subject == assignParams.AssignProtocolsForSubject.Subject)
                    {
                        assignments[imported.DeviceInstallationArea] = assignParams.AssignProtocolsForSubject.Protocols;
                    }
                }
            }

            // When there is nothing to assign, the device is not called and the result is Failure.
            var status = assignments.Count == 0
                ? OperationStatusInfo.Failure
                : controller.AssignCertificateToProtocols(assignments);

            return CreateResult(SubOperationType.CERTIFICATE_MANAGEMENT, status);
        }

        #endregion

        #region SCEP

        public Task<OperationExecutionResult> AddScepSettings(string deviceId, DeviceAdaptorParams adaptorParams, AddScepSettingsWorkerParams addScepSettingsParams, bool isMultiSet, InstallSettings installSettings)
        {
            // The worker controller passes its CSR-only flag as isMultiSet: then the device only
            // creates a CSR, which is returned, and its SCEP settings stay as they are.
            var isOnlyCsrRequest = isMultiSet;
            // The CSR-only flag also chooses the sub-operation type shown in the report.
            var subOperation = isOnlyCsrRequest ? SubOperationType.CsrContent_Operation : SubOperationType.AddScepSettings;

            // An area that cannot be resolved ends the call at once, before any controller is
            // created.
            if (!TryGetArea(addScepSettingsParams.InstallationArea, installSettings, out var area))
            {
                return Task.FromResult(CreateInvalidParamsResult(subOperation));
            }

            var controller = CreateController(deviceId, adaptorParams);

            if (isOnlyCsrRequest)
            {
                // The CSR is exported only after it has been created. Its bytes are read as ASCII
                // text into the result's Value.
                var csrStatus = controller.CreateCsr(area, ToCsrEntry(addScepSettingsParams.CsrSettings));
                string csr = null;
                if (IsSuccess(csrStatus))
                {
                    csrStatus = controller.ExportCsr(area, out var csrData);
                    csr = csrData == null ? null : Encoding.ASCII.GetString(csrData);
                }
                return Task.FromResult(CreateResult(subOperation, csrStatus, csr));
            }

            // Server settings are written first, then a certificate is enrolled if CsrSettings is
            // given, then protocols are assigned if any are set. Each step runs only when the
            // previous one succeeded.
            var status = controller.SetScepServerSettings(area, ToEntry(addScepSettingsParams.ScepServerSettings));
            if (IsSuccess(status) && addScepSettingsParams.CsrSettings != null)
            {
                status = controller.EnrollCertificate(area, ToEnrollEntry(addScepSettingsParams.CsrSettings));
            }

            if (IsSuccess(status) && installSettings?.AssignedProtocols != null && installSettings.AssignedProtocols.Any())
            {
                // The resolved area value is cast directly to the installation area type that the
                // assignment call takes.
                status = controller.AssignCertificateToProtocols(new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>
                {
                    { (DeviceCertificateInstallationAreaType)area, installSettings.AssignedProtocols }
                });
            }

            return Task.FromResult(CreateResult(subOperation, status));
        }

        public Task<OperationExecutionResult> EditScepSettings(string deviceId, DeviceAdaptorParams adaptorParams, EditScepSettingsWorkerParams editScepSettingsParams)
        {
            // Without install settings, only a valid area name resolves; a missing or unknown name
            // gives the invalid-parameters result.
            if (!TryGetArea(editScepSettingsParams.InstallationArea, null, out var area))
            {
                return Task.FromResult(CreateInvalidParamsResult(SubOperationType.EditScepSettings));
            }

            var status = CreateController(deviceId, adaptorParams).SetScepServerSettings(area, ToEntry(editScepSettingsParams.ScepServerSettings));
            return Task.FromResult(CreateResult(SubOperationType.EditScepSettings, status));
        }

        public Task<OperationExecutionResult> ClearScepSettings(string deviceId, DeviceAdaptorParams adaptorParams, ClearScepSettingsWorkerParams clearScepSettingsParams)
        {
            if (!TryGetArea(clearScepSettingsParams.InstallationArea, null, out var area))
            {
                return Task.FromResult(CreateInvalidParamsResult(SubOperationType.CERTIFICATE_MANAGEMENT));
            }

            // An enrolment still running for the area would use the settings being cleared; the
            // device may answer that none runs, so its answer does not stop the clearing.
            var controller = CreateController(deviceId, adaptorParams);
            controller.CancelEnrollment(area);
            // Clearing writes an empty server address and password; no other field is marked
            // Specified.
            var status = controller.SetScepServerSettings(area, new SCEP_SERVER_SETTING_ENTRY { server_address = string.Empty, password = string.Empty });
            return Task.FromResult(CreateResult(SubOperationType.CERTIFICATE_MANAGEMENT, status));
        }

        public Task<OperationExecutionResult> GetScepSettings(string deviceId, DeviceAdaptorParams adaptorParams, GetScepSettingsWorkerParams getScepSettingsParams)
        {
            if (!TryGetArea(getScepSettingsParams.InstallationArea, null, out var area))
            {
                return Task.FromResult(CreateInvalidParamsResult(SubOperationType.CertificateManagement_GetScepSettings));
            }

            var status = CreateController(deviceId, adaptorParams).GetScepServerSettings(area, out var entry);
            // The device's entry is converted to ScepServerSettings and serialized as JSON into
            // Value; on failure Value is null.
            var value = IsSuccess(status) && entry != null ? JsonConvert.SerializeObject(ToSettings(entry)) : null;
            return Task.FromResult(CreateResult(SubOperationType.CertificateManagement_GetScepSettings, status, value));
        }

        public Task<OperationExecutionResult> CheckRevocationStatus(string deviceId, DeviceAdaptorParams adaptorParams, CheckRevocationStatusWorkerParams checkRevocationStatusWorkerParams)
        {
            if (!TryGetArea(checkRevocationStatusWorkerParams.InstallationArea, null, out var area))
            {
                return Task.FromResult(CreateInvalidParamsResult(SubOperationType.CsrContent_Operation));
            }

            var status = CreateController(deviceId, adaptorParams).CheckRevocation(area, out var validateStatus);
            // The revocation state goes into Value as its ToString text, or null when the device
            // returns none.
            return Task.FromResult(CreateResult(SubOperationType.CsrContent_Operation, status, validateStatus?.ToString()));
        }

        public Task<OperationExecutionResult> RenewDeviceScepCertificate(string deviceId, DeviceAdaptorParams adaptorParams, RenewDeviceScepCertificateWorkerParams renewDeviceScepCertificateParams)
        {
            if (!TryGetArea(renewDeviceScepCertificateParams.InstallationArea, null, out var area))
            {
                return Task.FromResult(CreateInvalidParamsResult(SubOperationType.RenewDeviceScepCertificate));
            }

            var status = CreateController(deviceId, adaptorParams).RenewCertificate(area);
            return Task.FromResult(CreateResult(SubOperationType.RenewDeviceScepCertificate, status));
        }

        public Task<OperationExecutionResult> ViewCsrCertificate(string deviceId, DeviceAdaptorParams adaptorParams, ViewCsrContentWorkerParams viewCsrContentParams)
        {
            if (!TryGetArea(viewCsrContentParams.InstallationArea, null, out var area))
            {
                return Task.FromResult(CreateInvalidParamsResult(SubOperationType.CsrContent_Operation));
            }

            var status = CreateController(deviceId, adaptorParams).ExportCsr(area, out var csrData);
            // Decodes the CSR as ASCII, the same way as the CSR-only path of AddScepSettings.
            var csr = IsSuccess(status) && csrData != null ? Encoding.ASCII.GetString(csrData) : null;
            return Task.FromResult(CreateResult(SubOperationType.CsrContent_Operation, status, csr));
        }

        #endregion

        public bool Restart(string deviceId, DeviceAdaptorParams adaptorParams)
        {
            // The device id is not used; the restart is driven by the adaptor parameters with the
            // DEVICE restart mode.
            return RestartDevice(adaptorParams, DeviceSettingsRestartMode.DEVICE);
        }

        #region Helpers

        /// <summary>
        /// Success, or STATUS_OPERATION_OK, which 036's controller answers for its import calls.
        /// </summary>
        private static bool IsSuccess(OperationStatusInfo status)
        {
            // Every other value, OK included, is treated as failure here.
            return status == OperationStatusInfo.Success || status == OperationStatusInfo.STATUS_OPERATION_OK;
        }

        /// <summary>
        /// The area is named as the device names it (DEVICE_2 ...); without one the install
        /// settings' slot is taken.
        /// </summary>
        private static bool TryGetArea(string installationArea, InstallSettings installSettings, out DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE area)
        {
            // Parsing ignores case and rejects numbers outside the enum, so "device_2" resolves
            // but "99" does not. When install settings are given, a name that fails to resolve
            // does not fail the call.
            if (!string.IsNullOrEmpty(installationArea) && Enum.TryParse(installationArea, true, out area) && Enum.IsDefined(typeof(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE), area))
            {
                return true;
            }
            if (installSettings != null)
            {
                // The slot's numeric value is taken as the area as it stands.
                area = (DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)installSettings.InstallSlot;
                return true;
            }
            area = default;
            return false;
        }

        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE? FindFreeDeviceArea(CertificateController controller)
        {
            // A slot counts as used when it holds a non-root certificate. Areas are tried from
            // DEVICE_1 to DEVICE_5, so the lowest free one is returned. Example: with DEVICE_1 and
            // DEVICE_3 used, the result is DEVICE_2.
            var used = (controller.GetImportedCertificates() ?? new List<VELRITIX.Utility.DomainModel.Device.Certificates.Models.CertificateWrapper>())
                .Where(c => c.Type != CertificateType.Root && c.Certificate != null)
                .Select(c => (DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)c.DeviceInstallationArea)
                .ToList();
            foreach (var area in new[] { DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_1, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_2,
                         DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_3, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_4, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_5 })
            {
                if (!used.Contains(area))
                {
                    return area;
                }
            }
            return null;
        }

        /// <summary>
        /// Imports an uploaded certificate file into the area named by its number (DEVICE_n or
        /// ROOT_n).
        /// </summary>
        private async Task<OperationStatusInfo> ImportCertificate(CertificateController controller, string certificateId, CertificateType type, string encryptedPassword, string certificateNumber)
        {
            // A missing file returns Failure before the controller is used.
            var file = await FileStorage.RetrieveFile(certificateId).ConfigureAwait(false);
            if (file?.FileStream == null)
            {
                Logger.LogWarning("ImportCertificate(): certificate file {0} not found", certificateId);
                return OperationStatusInfo.Failure;
            }

            // The stream is disposed when the import call returns.
            using (var stream = file.FileStream)
            {
                var identifier = new CertificateIdentifier { CertificateType = type, CertificateNumber = certificateNumber };
                if (type == CertificateType.Root)
                {
                    // Root certificates take no password. Without a number, the overload that
                    // takes no area is called.
                    return string.IsNullOrEmpty(certificateNumber)
                        ? controller.ImportRootCertificate(stream)
                        : controller.ImportRootCertificate(stream, identifier.GetCertificateNumber<ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE>());
                }

                // A null encrypted password, or a null result from decryption, becomes an empty
                // string.
                var password = encryptedPassword == null ? string.Empty : encryption.Decrypt(encryptedPassword) ?? string.Empty;
                return controller.ImportDeviceCertificate(stream, password, identifier.GetCertificateNumber<DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE>());
            }
        }

        private async Task<X509Certificate2> LoadCertificate(string certificateId, string encryptedPassword)
        {
            var file = await FileStorage.RetrieveFile(certificateId).ConfigureAwait(false);
            if (file?.FileStream == null)
            {
                return null;
            }

            using (var stream = file.FileStream)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                var password = encryptedPassword == null ? null : encryption.Decrypt(encryptedPassword);
                // The whole file is copied into memory because LoadPkcs12 takes a byte array; a
                // null password is passed through as null.
                return X509CertificateLoader.LoadPkcs12(memory.ToArray(), password);
            }
        }

        private static OperationExecutionResult CreateResult(SubOperationType subOperation, OperationStatusInfo status, string value = null)
        {
            // On success the reported reason is always OK, whether the controller answered Success
            // or STATUS_OPERATION_OK. On failure, the controller's status is passed through as the
            // reason.
            var succeeded = IsSuccess(status);
            return new OperationExecutionResult
            {
                Status = succeeded ? OperationExecutionStatus.Success : OperationExecutionStatus.Failed,
                StatusInfo = succeeded ? OperationStatusInfo.OK : status,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            Type = subOperation,
                            Value = value,
                            Result = succeeded ? OperationStatus.Success : OperationStatus.Failed,
                            Reason = succeeded ? OperationStatusInfo.OK : status
                        }
                    }
                }
            };
        }

        private static OperationExecutionResult CreateInvalidParamsResult(SubOperationType subOperation)
        {
            var result = CreateResult(subOperation, OperationStatusInfo.Common_InvalidOperationInputParams);
            // The invalid-input result is marked to ignore retry settings.
            result.IgnoreRetrySettings = true;
            return result;
        }

        private static SCEP_SERVER_SETTING_ENTRY ToEntry(ScepServerSettings settings)
        {
            // Every on/off and numeric field is marked Specified, so all of them are sent even
            // when false or zero.
            var entry = new SCEP_SERVER_SETTING_ENTRY
            {
                server_address = settings.CaServerURL,
                password = settings.CaChallengePassword,
                server_certificate_verification = settings.CaServerCertVerification ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF,
                server_certificate_verificationSpecified = true,
                device_certificate_verification = settings.IssuedDeviceCertVerification ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF,
                device_certificate_verificationSpecified = true,
                timeout = settings.Timeout,
                timeoutSpecified = true,
                auto_renewal_mode = settings.AutoRenewal ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF,
                auto_renewal_modeSpecified = true,
                auto_renewal_period = settings.RenewalPeriod,
                auto_renewal_periodSpecified = true,
                revocation_check_period = settings.CheckInterval,
                revocation_check_periodSpecified = true
            };

            // Both are named as the device names them; a name the device type does not know is
            // not sent.
            if (Enum.TryParse(settings.CertificateAutoVerification, out DEVICE_CERTIFICATION_TYPE level) && Enum.IsDefined(typeof(DEVICE_CERTIFICATION_TYPE), level))
            {
                entry.certificate_verification_level = level;
                entry.certificate_verification_levelSpecified = true;
            }
            if (Enum.TryParse(settings.RevocationCheckType, out SCEP_REVOCATION_CHECK_TYPE revocation) && Enum.IsDefined(typeof(SCEP_REVOCATION_CHECK_TYPE), revocation))
            {
                entry.revocation_check_mode = revocation;
                entry.revocation_check_modeSpecified = true;
            }
            return entry;
        }

        /// <summary>
        /// An on/off field reads as true only when it is marked Specified and set to ON. Enum names
        /// become null when not specified.
        /// </summary>
        private static ScepServerSettings ToSettings(SCEP_SERVER_SETTING_ENTRY entry)
        {
            return new ScepServerSettings
            {
                CaServerURL = entry.server_address,
                CaChallengePassword = entry.password,
                CaServerCertVerification = entry.server_certificate_verificationSpecified && entry.server_certificate_verification == ON_OFF_TYPE.ON,
                IssuedDeviceCertVerification = entry.device_certificate_verificationSpecified && entry.device_certificate_verification == ON_OFF_TYPE.ON,
                Timeout = entry.timeout,
                AutoRenewal = entry.auto_renewal_modeSpecified && entry.auto_renewal_mode == ON_OFF_TYPE.ON,
                RenewalPeriod = entry.auto_renewal_period,
                CertificateAutoVerification = entry.certificate_verification_levelSpecified ? entry.certificate_verification_level.ToString() : null,
                RevocationCheckType = entry.revocation_check_modeSpecified ? entry.revocation_check_mode.ToString() : null,
                CheckInterval = entry.revocation_check_period
            };
        }

        /// <summary>
        /// Only 1024 and 4096 map to their own lengths; any other value, 0 included, becomes 2048.
        /// </summary>
        private static CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE ToKeyLength(int keyLength)
        {
            switch (keyLength)
            {
                case 1024:
                    return CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE.KEY_LENGTH_1024;
                case 4096:
                    return CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE.KEY_LENGTH_4096;
                default:
                    return CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE.KEY_LENGTH_2048;
            }
        }

        private static CREATE_CSR_ENTRY ToCsrEntry(CsrSettings settings)
        {
            // Null settings give an entry with all name fields null and a 2048 key length.
            return new CREATE_CSR_ENTRY
            {
                country_code = settings?.CountryCode,
                state_province = settings?.StateProvince,
                locality_name = settings?.LocalityName,
                organization_name = settings?.OrganizationName,
                organization_unit_name = settings?.OrganizationUnitName,
                common_name = settings?.CommonName,
                email_address = settings?.EmailAddress,
                key_length = ToKeyLength(settings?.KeyLength ?? 0)
            };
        }

        /// <summary>
        /// Unlike ToCsrEntry, this reads settings directly, so settings must not be null;
        /// AddScepSettings calls it only when CsrSettings is set.
        /// </summary>
        private static ENROLL_CERTIFICATE_ENTRY ToEnrollEntry(CsrSettings settings)
        {
            // There are up to five SAN slots and empty ones are skipped. When no SAN is left, null
            // is sent instead of an empty array.
            var sans = new List<SANS_ENTRY>();
            var names = settings.SubjectAlternativeNames;
            if (names != null)
            {
                AddSan(sans, names.San1Type, names.San1Value);
                AddSan(sans, names.San2Type, names.San2Value);
                AddSan(sans, names.San3Type, names.San3Value);
                AddSan(sans, names.San4Type, names.San4Value);
                AddSan(sans, names.San5Type, names.San5Value);
            }

            return new ENROLL_CERTIFICATE_ENTRY
            {
                country_code = settings.CountryCode,
                state_province = settings.StateProvince,
                locality_name = settings.LocalityName,
                organization_name = settings.OrganizationName,
                organization_unit_name = settings.OrganizationUnitName,
                common_name = settings.CommonName,
                email_address = settings.EmailAddress,
                key_length = ToKeyLength(settings.KeyLength),
                sans = sans.Count == 0 ? null : sans.ToArray()
            };
        }

        private static void AddSan(List<SANS_ENTRY> sans, string type, string value)
        {
            // A SAN is dropped when its value is empty, when its type name does not parse (case
            // ignored), or when the type is NONE.
            if (string.IsNullOrEmpty(value) || !Enum.TryParse(type, true, out SANS_TYPE sanType) || sanType == SANS_TYPE.NONE)
            {
                return;
            }
            sans.Add(new SANS_ENTRY { type = sanType, typeSpecified = true, value = value });
        }

        #endregion
    }
}
