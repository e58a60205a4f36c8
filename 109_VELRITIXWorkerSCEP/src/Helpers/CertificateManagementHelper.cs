/*
 * Installs a stored SCEP certificate on one device, then refreshes the database's record of that
 * device's certificates. Install runs four steps in a fixed order: clear the slots involved,
 * import the certificate into the target slot, assign it to protocols, and re-read and save the
 * device's certificates. Each step returns an OperationStatusInfo, and the first one that is
 * neither OK nor Success is returned at once and stops the run. A failed delete or import sets off
 * a network restart through the SCEP worker service. Install turns device and database exceptions
 * into statuses.
 */
namespace VELRITIX.Worker.SCEP.Helpers
{
    using OBROVIK.Utility.Common.Security.Abstract;
    using OBROVIK.Utility.Common.Security;
    using VELRITIX.AccessDevice.CertificateController;
    using VELRITIX.AccessDevice.DeviceController;
    using VELRITIX.AccessDevice.RestartDeviceController;
    using VELRITIX.DataAccess.Data.Abstract;
    using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates;
    using VELRITIX.Utility.DomainModel.CertificateManagement;
    using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Device.Certificates;
    using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
    using VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
    using VELRITIX.Utility.DomainModel.SCEPCertificates;
    using VELRITIX.Utility.DomainModel.SCEPCertificates.Converters;
    using VELRITIX.Worker.SCEP.Services;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.Ioc;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;

    public class CertificateManagementHelper
    {
        /// <summary>
        /// Static, so all instances share it; it decrypts the stored certificate password before
        /// import.
        /// </summary>
        protected static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Built in the constructor and used for every device call: delete, import and protocol
        /// assignment.
        /// </summary>
        private ICertificateController ct;
        /// <summary>
        /// Used only by RestartDevice to ask for a network restart.
        /// </summary>
        private SCEPWorkerService cu;

        /// <summary>
        /// Each dependency is resolved from the IoC container on first use of Value, not at
        /// construction.
        /// </summary>
        private readonly Lazy<IDeviceWorkerDataAccess> lazyDeviceAccess = IoC.Instance().GetLazy<IDeviceWorkerDataAccess>();
        private readonly Lazy<IScepDataAccess> lazyScepDataAccess = IoC.Instance().GetLazy<IScepDataAccess>();
        private readonly Lazy<ICertificateDataAccess> lazyCertificateAccess = IoC.Instance().GetLazy<ICertificateDataAccess>();
        private readonly Lazy<IDeviceDataAccess> lazyDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<ILogger<CertificateManagementHelper>> lazyLog = IoC.Instance().GetLazy<ILogger<CertificateManagementHelper>>();

        private readonly string deviceIdentifier;
        private readonly DeviceAdaptorParams adaptorParams;

        private ILogger log => lazyLog.Value;

        public CertificateManagementHelper(string deviceId, DeviceAdaptorParams adaptorParams, SCEPWorkerService service)
        {
            deviceIdentifier = deviceId;
            this.adaptorParams = adaptorParams;
            this.cu = service;

            // Communication settings come from the device id and adaptor params given to the
            // constructor, so every controller call goes to that device.
            var adapter = new CommunicationSettings(deviceIdentifier, adaptorParams);
            ct = new CertificateController(adapter);
        }

        public OperationStatusInfo Install(InstallScepCertificateRequest request)
        {
            var installSettings = request.Settings;
            var thumbprint = request.Thumbprint;

            // These checks sit before the try, so their exceptions reach the caller instead of
            // being turned into a status below.
            if (installSettings == null)
            {
                throw new ArgumentNullException("Certificate install settings can not be null");
            }
            if (thumbprint == null)
            {
                throw new ArgumentNullException("Certificate thumbprint can not be null");
            }
            try
            {
                var certificate = lazyScepDataAccess.Value.SelectCertificate(thumbprint);

                var checkExitTableCondition = CheckExitingAndTableCondition(certificate, installSettings);
                if (FalseStatus(checkExitTableCondition))
                {
                    return checkExitTableCondition;
                }

                var deleteCertificateFromDevice = DeleteCertificateFromDevice(certificate, installSettings);
                if (FalseStatus(deleteCertificateFromDevice))
                {
                    return deleteCertificateFromDevice;
                }

                var assignCertificate = AssignCertificateToProtocol(installSettings);
                if (FalseStatus(assignCertificate))
                {
                    return assignCertificate;
                }

                var updateDatabase = UpdateDatabase();
                if (FalseStatus(updateDatabase))
                {
                    return updateDatabase;
                }
            }
            catch (CertificateControllerException ex)
            {
                // Device communication failures carry their own status, which is returned
                // unchanged.
                log.LogError(ex, $"Install(): Exception occurred during communication with device. Status - {ex.OperationResult}. DeviceId - {LogProtector.Hash(deviceIdentifier)}");
                return ex.OperationResult;
            }
            catch (SqlException ex)
            {
                log.LogError(ex, "Install(): Unknown exception occurred during certificate installation. DeviceId - " + LogProtector.Hash(deviceIdentifier));
                // Any SQL failure, whichever step raised it, is reported as an unsuccessful send
                // to the device.
                return OperationStatusInfo.SentCertificateToDeviceUnsuccessfuly;
            }
            catch (DeviceControllerTimeoutException exDeviceControllerTimeout)
            {
                // This handler comes before the general device controller handler, so a timeout is
                // matched here first and reported as Timeout.
                log.LogError(exDeviceControllerTimeout, "Install(): Device controller timeout exception occurred during installing certificates to device. DeviceId - " + LogProtector.Hash(deviceIdentifier));
                return OperationStatusInfo.Timeout;
            }
            catch (DeviceControllerException exDeviceController)
            {
                log.LogError(exDeviceController, "Install(): Device controller exception occurred during installing certificates to device. DeviceId - " + LogProtector.Hash(deviceIdentifier));
                // The status depends on where the failure came from. A restart method on the stack
                // gives DeviceRestartFail, an UNEXPECTED_RESPONSE message gives
                // DeviceNotSupportThisOption, and anything else gives Unknown.
                if (exDeviceController.StackTrace.Contains(".RestartNetwork()") || exDeviceController.StackTrace.Contains(".RestartDevice()"))
                {
                    return OperationStatusInfo.DeviceRestartFail;
                }
                else if (exDeviceController.Message.Contains("UNEXPECTED_RESPONSE"))
                {
                    return OperationStatusInfo.DeviceNotSupportThisOption;
                }
                return OperationStatusInfo.Unknown;
            }
            catch (Exception ex)
            {
                log.LogError(ex, "Install(): Unknown exception occurred during saving installed certificates to database. DeviceId - " + LogProtector.Hash(deviceIdentifier));
                return OperationStatusInfo.Unknown;
            }
            // The worker controller takes SUCCESS for an installed certificate.
            return OperationStatusInfo.SUCCESS;
        }

        /// <summary>
        /// Frees room for the certificate in two checks against one list read from the data store.
        /// The slot already holding this thumbprint is deleted first, then the target slot if it
        /// holds any thumbprint. For example, thumbprint T in slot A with target B occupied deletes
        /// A, then B. The list is not read again between the checks, so if T already sits in the
        /// target slot, that slot is deleted twice.
        /// </summary>
        private OperationStatusInfo CheckExitingAndTableCondition(SCEPCertificate certificate, InstallSettings installSettings)
        {
            var deviceCertificates = lazyDataAccess.Value.GetDeviceCertificates(deviceIdentifier);

            // Enum.TryParse returns false for a null or unparseable CertificateNumber, so no
            // delete happens when the thumbprint is not on the device.
            if (Enum.TryParse(deviceCertificates?.FirstOrDefault(a => a.Thumbprint == certificate.Thumbprint)?.CertificateNumber, out DeviceCertificateInstallationAreaType position))
            {
                var resultDelete = DeleteCertificate(position);
                if (FalseStatus(resultDelete))
                {
                    return resultDelete;
                }
            }

            var certificateSlot = installSettings.InstallSlot;

            // The stored CertificateNumber is compared with the enum's name as produced by
            // ToString.
            if (deviceCertificates.FirstOrDefault(c => c.CertificateNumber == certificateSlot.ToString())?.Thumbprint != null)
            {
                var resultDelete = DeleteCertificate(certificateSlot);
                if (FalseStatus(resultDelete))
                {
                    return resultDelete;
                }
            }

            return OperationStatusInfo.OK;
        }

        /// <summary>
        /// A failed delete triggers a network restart, and the delete result is still returned.
        /// </summary>
        private OperationStatusInfo DeleteCertificate(DeviceCertificateInstallationAreaType certificateSlot)
        {
            var deleteResult = ct.DeleteDeviceCertificate(certificateSlot);
            if (deleteResult == OperationStatusInfo.SupportdedFunctionality) // Absence of certificate is fine
            {
                deleteResult = OperationStatusInfo.OK;
            }

            // Any status other than OK or Success sets off a restart. Its result is dropped, and
            // an exception from it goes up to Install.
            if (FalseStatus(deleteResult))
            {
                RestartDevice();
            }

            return deleteResult;
        }

        /// <summary>
        /// Decrypts the stored password (null becomes empty), decodes the Base64 content into an
        /// in-memory stream and imports it into the target slot. Invalid Base64 throws here and
        /// ends in Install's general handler as Unknown.
        /// </summary>
        private OperationStatusInfo DeleteCertificateFromDevice(SCEPCertificate certificate, InstallSettings installSettings)
        {
            OperationStatusInfo result;
            var password = encryptor.Decrypt(certificate.Password) ?? string.Empty;
            Stream stream = new MemoryStream(Convert.FromBase64String(certificate.Content));

            var certificateSlot = installSettings.InstallSlot;
            result = ct.ImportDeviceCertificate(stream, password, certificateSlot);


            if (FalseStatus(result))
            {
                // As with delete, a failed import triggers a network restart, and the import
                // result is still returned. A done import comes back as STATUS_OPERATION_OK: it is
                // followed by the restart as well and reported as the restart's result.
                var restartResult = RestartDevice();
                return result == OperationStatusInfo.STATUS_OPERATION_OK ? restartResult : result;
            }

            return result;
        }

        /// <summary>
        /// Builds a one-entry map from the target slot to its protocols and returns the
        /// controller's status unchanged.
        /// </summary>
        private OperationStatusInfo AssignCertificateToProtocol(InstallSettings installSettings)
        {
            var certificatesToAssign = new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>()
            {
                { installSettings.InstallSlot, installSettings.AssignedProtocols }
            };

            return ct.AssignCertificateToProtocols(certificatesToAssign);
        }

        /// <summary>
        /// Reads every certificate back from the device, not just the new one, and replaces the
        /// device's stored list with it.
        /// </summary>
        private OperationStatusInfo UpdateDatabase()
        {
            var certExtractor = new CertificatesExtractor(deviceIdentifier, adaptorParams);
            var certificates = certExtractor.ExtractProperties(null);

            if (certificates == null)
            {
                log.LogDebug("UpdateDatabase() Get certificates from device failed. DeviceId - " + LogProtector.Hash(deviceIdentifier));
                return OperationStatusInfo.Unknown;
            }

            var certificatesUpdated = lazyDeviceAccess.Value.UpdateDeviceCertificates(deviceIdentifier, certificates);
            // Protocol constraints are written before the save result is checked, so they are
            // stored even when saving the certificates fails.
            lazyCertificateAccess.Value.InsertOrUpdateProtocolConstraints(deviceIdentifier, certExtractor.GetConstraints());
            if (!certificatesUpdated)
            {
                log.LogDebug("UpdateDatabase() Save device certificates to Db was failed. DeviceId - " + LogProtector.Hash(deviceIdentifier));
                return OperationStatusInfo.Unknown;
            }
            return OperationStatusInfo.OK;
        }

        /// <summary>
        /// Takes the UTC time before asking for a network restart. When the restart call returns
        /// true, CheckRestartResult is given that time to judge whether the restart worked, and
        /// only a true answer gives OK. When the restart call returns false, the check is skipped
        /// and OK is returned.
        /// </summary>
        private OperationStatusInfo RestartDevice()
        {
            try
            {
                var timeBeforeReset = DateTime.UtcNow;
                var result = cu.RestartDevice(adaptorParams, DeviceSettingsRestartMode.Network);
                var restartResult = result ? RestartDeviceController.CheckRestartResult(timeBeforeReset, adaptorParams, deviceIdentifier) : true;
                return restartResult
                    ? OperationStatusInfo.OK
                    : OperationStatusInfo.NetworkRestartFail; // restart failed
            }
            catch
            {
                // Logs the failure and rethrows it with its stack trace kept, so Install's
                // handlers can inspect the trace and map the exception to a status.
                log.LogError($"Restart() Device network restart failed after {adaptorParams.SnmpRetries} retries. DeviceId - {LogProtector.Hash(deviceIdentifier)}");
                throw;
            }
        }

        private bool FalseStatus(OperationStatusInfo statusInfo)
        {
            return !TrueStatus(statusInfo);
        }

        /// <summary>
        /// Only OK and Success count as success. SUCCESS and STATUS_OPERATION_OK are different
        /// members and count as failure, which is why a finished import with STATUS_OPERATION_OK
        /// still leads to a restart.
        /// </summary>
        private bool TrueStatus(OperationStatusInfo statusInfo)
        {
            // The steps here report OK; the device certificate controller reports a done step as
            // Success.
            return statusInfo == OperationStatusInfo.OK || statusInfo == OperationStatusInfo.Success;
        }
    }
}
