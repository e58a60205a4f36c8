namespace VELRITIX.Worker.SCEP.Services;

using VELRITIX.Utility.Communication.Clients.Scep;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Worker.Base.Models;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

/// <summary>
/// Interface for SCEP worker service operations.
/// </summary>
public interface ISCEPWorkerService
{
    /// <summary>
    /// Renews expired certificates on a device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="expiredCertificates">Collection of expired certificates.</param>
    /// <returns>Collection of thumbprints of renewed certificates.</returns>
    public Task<IReadOnlyCollection<string>> Renew(string deviceId, IEnumerable<DeviceCertificateDetails> expiredCertificates);

    /// <summary>
    /// Performs certificate rollover on a device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="enrolledCertificates">List of enrolled certificate thumbprints.</param>
    /// <returns>Operation status information.</returns>
    public Task<OperationStatusInfo> Rollover(string deviceId, List<string> enrolledCertificates);

    /// <summary>
    /// Updates a certificate on a device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="parameters">Update certificate request parameters.</param>
    /// <returns>Operation status information.</returns>
    public Task<OperationStatusInfo> UpdateCertificate(string deviceId, UpdateCertificateRequest parameters);

    /// <summary>
    /// Unenrolls all certificates used on a device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="unenrolledSlots">Output collection of unenrolled certificate slots.</param>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo UnenrollCertificatesUsedOnDevice(string deviceId, out IReadOnlyCollection<string> unenrolledSlots);

    /// <summary>
    /// Cleans certificates used on a device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="cleanedCertificates">Output count of cleaned certificates.</param>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo CleanCertificatesUsedOnDevice(string deviceId, out int cleanedCertificates);

    /// <summary>
    /// Cleans expired certificates from the system.
    /// </summary>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo CleanExpiredCertificates();

    /// <summary>
    /// Imports a certificate from a stream.
    /// </summary>
    /// <param name="stream">Certificate stream.</param>
    /// <param name="password">Certificate password (optional).</param>
    /// <param name="thumbprint">Output certificate thumbprint.</param>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo ImportCertificate(Stream stream, string password, out string thumbprint);

    /// <summary>
    /// Imports a certificate package to a device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="package">Certificate package stream.</param>
    /// <param name="encryptedPassword">Encrypted certificate package password.</param>
    /// <param name="installCongifuration">Install configuration.</param>
    /// <param name="reinstallCertThumbprint">Output reinstall certificate thumbprint.</param>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo ImportCertificatePackage(string deviceId, Stream package, string encryptedPassword, InstallSettings installCongifuration, out string reinstallCertThumbprint);

    /// <summary>
    /// Enrolls a certificate for a device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="csrConfiguration">CSR configuration.</param>
    /// <param name="thumbprint">Output certificate thumbprint.</param>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo EnrollCertificate(string deviceId, CsrConfiguration csrConfiguration, out string thumbprint);

    /// <summary>
    /// Checks and enrolls pending SCEP certificates for all devices.
    /// </summary>
    /// <returns>SCEP enrollment counters.</returns>
    public SCEPCheckEnrollCounters CheckAndEnrollAllDevices();

    /// <summary>
    /// Checks and enrolls pending SCEP certificates for managed device.
    /// </summary>
    /// <returns>SCEP enrollment counters.</returns>
    public SCEPCheckEnrollCounters CheckAndEnrollDevice(string deviceId);

    /// <summary>
    /// Unenrolls all certificates with SCEP provider from all devices.
    /// </summary>
    /// <returns>Operation status of unenrolling all certificates from devices.</returns>
    public OperationStatusInfo UnenrollAllCertificates();

    /// <summary>
    /// Creates SCEP client.
    /// </summary>
    /// <returns>Configured SCEP client.</returns>
    public IScepClient GetScepClient();

    /// <summary>
    /// Gets the SCEP CA certificate chain configured for this service.
    /// </summary>
    /// <returns>Configured SCEP CA certificates.</returns>
    public X509Certificate2Collection GetScepCaChain();

    /// <summary>
    /// Creates certificate signing request configuration.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="enrollRequest">Certificate enrollment request.</param>
    /// <param name="challPass">Challenge password.</param>
    /// <returns>CSR configuration.</returns>
    public CsrConfiguration CreateCsrConfig(string deviceId, CertificateEnrollmentRequest enrollRequest, string challPass);

    /// <summary>
    /// Tries to get certificate thumbprint which shall be reinstalled on managed device.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="settings">Install settings.</param>    
    /// <returns>Reinstall enrolled cert thumbprint.</returns>    
    public string TryGetCertForReinstall(string deviceId, InstallSettings settings);

    /// <summary>
    /// Gets SCEP server CA certificate as file.
    /// </summary>
    /// <param name="fileId">Storage file ID.</param>    
    /// <returns>Argument <see cref="FileEntry"/>.</returns>    
    public FileEntry GetStorageFile(string fileId);

    /// <summary>
    /// Filter meta info of worker requests for unsupported protocols.
    /// Auto preconfiguration does not support key storage method PLAIN, nor proof method CSRATTESTATION.
    /// </summary>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="settings">Install configuration.</param>
    public void FilterUnsupportedProtocols(string deviceId, InstallSettings settings);

    /// <summary>
    /// Installs certificate received from SCEP server.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <param name="request">Install settings.</param>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo InstallCertificate(string deviceId, InstallScepCertificateRequest request);

    /// <summary>
    /// Extracts challenge password from worker information.
    /// </summary>
    /// <param name="passInfo">Challenge password worker information.</param>    
    /// <returns>Challenge password.</returns>
    public string GetChallengePassword(ChallengePassWorkerInfo passInfo);

    /// <summary>
    /// Determines whether re-installation of any certificate is required.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>    
    /// <param name="settings">Already loaded install settings from device.</param>    
    /// <returns><c>true</c> when one or more certificate installations are required, <c>false</c> otherwise.</returns>
    public bool IsInstallationRequired(string deviceId, InstallSettings settings);

    /// <summary>
    /// Sends system notification with result information.
    /// </summary>
    /// <param name="operationType">Operation type for notification.</param>
    /// <param name="result">Result message to include in notification.</param>
    public void SendSystemNotification(OperationType operationType, string result);

    /// <summary>
    /// Sends system notification with specified parameters.
    /// </summary>
    /// <param name="type">Notification type.</param>
    /// <param name="title">Notification title.</param>
    /// <param name="msgLabel">Message label.</param>
    /// <param name="result">Optional result value.</param>
    public void SendSystemNotification(NotificationSystemType type, string title, string msgLabel, string result = null);

    /// <summary>
    /// Runs post-install SCEP polling task.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <returns>Operation execution result.</returns>
    public OperationExecutionResult RunScepPollTask(string deviceId);

    /// <summary>
    /// Checks device condition before performing operation.
    /// </summary>
    /// <param name="deviceId">Device identifier.</param>
    /// <returns>Operation status information.</returns>
    public OperationStatusInfo CheckDeviceCondition(string deviceId);
}
