using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.CertificateManagement.Services.Abstract;

/// <summary>
/// Contract for certificate-management workers. Concrete implementations drive
/// certificate installation, assignment, SCEP configuration, revocation checks
/// and renewal flows against device adaptors.
/// </summary>
public interface ICertificateWorkerService : IWorkerServiceExtension
{
    /// <summary>
    /// Installs one or more certificates on the target device.
    /// </summary>
    /// <param name="deviceId">The identifier of the device.</param>
    /// <param name="adaptorParams">Adaptor connection parameters.</param>
    /// <param name="parameters">The installation parameters.</param>
    /// <returns>The operation execution result.</returns>
    Task<OperationExecutionResult> InstallCertificates(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        ImportCertificateWorkerParams parameters);

    /// <summary>
    /// Deletes the certificates specified by the provided request.
    /// </summary>
    /// <param name="deviceId">The identifier of the device.</param>
    /// <param name="adaptorParams">Adaptor connection parameters.</param>
    /// <param name="parameters">The delete request parameters.</param>
    /// <returns>The operation execution result.</returns>
    Task<OperationExecutionResult> DeleteCertificates(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        DeleteCertificateWorkerParams parameters);

    /// <summary>
    /// Assigns or unassigns protocol-level certificates.
    /// </summary>
    /// <param name="deviceId">The identifier of the device.</param>
    /// <param name="adaptorParams">Adaptor connection parameters.</param>
    /// <param name="assignParams">The assignment parameters.</param>
    /// <returns>The operation execution result.</returns>
    Task<OperationExecutionResult> AssignCertificates(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        AssignProtocolsWorkerParams assignParams);

    /// <summary>
    /// Adds SCEP settings to the target device.
    /// </summary>
    Task<OperationExecutionResult> AddScepSettings(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        AddScepSettingsWorkerParams addScepSettingsParams, bool isMultiSet, InstallSettings installSettings);

    /// <summary>
    /// Edits SCEP settings on the target device.
    /// </summary>
    Task<OperationExecutionResult> EditScepSettings(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        EditScepSettingsWorkerParams editScepSettingsParams);

    /// <summary>
    /// Clears SCEP settings on the target device.
    /// </summary>
    Task<OperationExecutionResult> ClearScepSettings(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        ClearScepSettingsWorkerParams clearScepSettingsParams);

    /// <summary>
    /// Gets SCEP settings from the target device.
    /// </summary>
    Task<OperationExecutionResult> GetScepSettings(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        GetScepSettingsWorkerParams getScepSettingsParams);

    /// <summary>
    /// Checks the revocation status for installed certificates.
    /// </summary>
    Task<OperationExecutionResult> CheckRevocationStatus(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        CheckRevocationStatusWorkerParams checkRevocationStatusWorkerParams);

    /// <summary>
    /// Renews the SCEP certificate installed on the given device.
    /// </summary>
    Task<OperationExecutionResult> RenewDeviceScepCertificate(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        RenewDeviceScepCertificateWorkerParams renewDeviceScepCertificateParams);

    /// <summary>
    /// Returns the CSR content for the requested certificate(s).
    /// </summary>
    Task<OperationExecutionResult> ViewCsrCertificate(
        string deviceId,
        DeviceAdaptorParams adaptorParams,
        ViewCsrContentWorkerParams viewCsrContentParams);

    /// <summary>
    /// Restarts the target device.
    /// </summary>
    bool Restart(
        string deviceId,
        DeviceAdaptorParams adaptorParams);
}
