/*
 * Imports certificates onto an access device through a SOAP certificate-management service and
 * turns each outcome into an OperationStatusInfo. Three operations are provided: a CA-issued
 * device certificate sent with its password, a root certificate into an area the caller names, and
 * a root certificate into the first area the device reports as free. Each one runs the same
 * sequence: check that communication settings exist, select a device controller, copy its user
 * token into _service, make the SOAP calls, and map the result code to a status. Exceptions are
 * caught and turned into statuses. A finally block calls DestroyCurrentDeviceControllerInstance,
 * so every call must select a controller again.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Runtime.CompilerServices;

using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Common.Security;

using VELRITIX.Utility.Domain.Core;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions;

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;


namespace VELRITIX.AccessDevice.CertificateController;

public partial class CertificateController : ICertificateController
{
    #region ICertificateController implementation

    /// <summary>
    /// Picks the installation area on the device, reports it through installationArea, and returns
    /// Success or a certificate-specific status taken from the device's result code.
    /// </summary>
    public OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, out DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
    {
        // An out parameter must be assigned on every path, including the early timeout return. Any
        // failure before the area is chosen therefore leaves the caller seeing TLS.
        installationArea = DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.TLS;
        Logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Started");

        // log only control signs
        Logger.LogInformation("SoapCertificateController.ImportDeviceCertificate(): password = {1}", LogProtector.Protect(password));

        //assigning default value that means general exception
        var operationResult = OperationStatusInfo.Failure;
        // Every failure inside this block ends up in one of the catches below, so the method
        // returns a status instead of throwing to the caller.
        try
        {
            // Without communication settings there is nothing to connect to. The thrown status is
            // handed back by the CertificateControllerException catch, and the finally block still
            // runs.
            if (!CheckCommunicationSettingsExists())
            {
                throw new CertificateControllerException(OperationStatusInfo.ControllerCommunicationSettingNotSetup);
            }

            // If the selected controller does not implement
            // IPrivilegedSecureDeviceControllerAccess, the cast throws InvalidCastException, and
            // the final catch maps it to Failure.
            var secureControllerAccess = (IPrivilegedSecureDeviceControllerAccess)SelectDeviceController();

            // The token must be on _service before any SOAP call below, including the model check,
            // so this assignment has to come first.
            _service.UserToken = secureControllerAccess.AuthorizationResult.UserToken;

            Logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): CheckLoginDevice completed");

            // This inner block only logs and rethrows with throw;, which keeps the stack trace.
            // The outer catches still decide the returned status, so one error is logged twice.
            try
            {
                //checking is service device model supported
                if (CheckDeviceModelSupported(_service.UserToken, _communicationSettings.BasedModelName))
                {
                    // Stays TLS when no area reports an installed certificate.
                    DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE proposal_area = DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.TLS;

                    var statusResponse = _service.get_device_certificate_status(new get_device_certificate_statusRequest());
                    if (statusResponse.result == RESULT_CODE_TYPE.success)
                    {
                        var information = statusResponse.information;
                        // The device must list a TLS area at all, or the function is reported as
                        // unsupported. If information is null, Any throws ArgumentNullException,
                        // which the final catch maps to Failure.
                        if (!information.Any(item => item.installation_area == DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.TLS))
                        {
                            throw new CertificateControllerException(OperationStatusInfo.ControllerFunctionNotSupported);
                        }

                        // Takes the first entry whose status is installed. For example, with a
                        // free TLS entry followed by an installed entry for another area, the
                        // certificate goes to that other area.
                        foreach (var device_certifate in information)
                        {
                            if (device_certifate.status == CERTIFICATE_STATUS_TYPE.installed)
                            {
                                proposal_area = device_certifate.installation_area;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A failed status query aborts the import before any certificate data is
                        // read from the stream.
                        throw new CertificateControllerException(OperationStatusInfo.Failure);
                    }

                    Logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): " +
                                              "prepare import_ca_issued_certificateRequest");
                    var command = new import_ca_issued_certificateRequest();
                    command.installation_area = proposal_area;
                    // The out value changes only here, so from this point it matches the area the
                    // import request names.
                    installationArea = proposal_area;

                    command.data  = new BINARY_DATA_TYPE();
                    // The certificate bytes and the password go to the device unaltered; any
                    // format or password check happens on the device side.
                    var certBytes = GetBytes(certStream);
                    command.data.Value = certBytes;
                    command.password   = password;

                    Logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): " +
                                              "Sending import_ca_issued_certificateRequest");
                    var commandResponse = _service.import_ca_issued_certificate(command);
                    Logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): " +
                                        "import_ca_issued_certificateResponse received: {0}", commandResponse.result);
                    // These are independent ifs; at most one can match a single result code. Any
                    // code not listed leaves the default Failure. For example,
                    // container_is_not_empty becomes CertificateController_ContainerIsNotEmpty.
                    if (commandResponse.result == RESULT_CODE_TYPE.success)
                        operationResult = OperationStatusInfo.Success;
                    if (commandResponse.result == RESULT_CODE_TYPE.invalid_format)
                        operationResult = OperationStatusInfo.CertificateController_InvalidFormat;
                    if (commandResponse.result == RESULT_CODE_TYPE.container_is_not_empty)
                        operationResult = OperationStatusInfo.CertificateController_ContainerIsNotEmpty;
                    if (commandResponse.result == RESULT_CODE_TYPE.password_do_not_match)
                        operationResult = OperationStatusInfo.CertificateController_PasswordDoNotMatch;
                    if (commandResponse.result == RESULT_CODE_TYPE.not_allow_registration)
                        operationResult = OperationStatusInfo.CertificateController_NotAllowRegistration;
                }
                else
                {
                    // Unsupported models never reach the status query or the import.
                    throw new CertificateControllerException(OperationStatusInfo.ControllerWrongModelObject);
                }
            }
            catch (Exception e)
            {
                Logger.LogError("SoapCertificateController.ImportDeviceCertificate(): Exception (1) caught:", e);
                // Rethrowing lets the outer catches choose the status.
                throw;
            }

        }
        catch (ProtocolViolationException e)
        {
            Logger.LogError("SoapCertificateController.ImportDeviceCertificate(): ProtocolViolationException caught: \n{0}", e);
            // A protocol violation from the HTTP layer is reported as HTTP_InternalError instead
            // of the generic Failure.
            operationResult = OperationStatusInfo.HTTP_InternalError;
        }
        catch (CertificateControllerException e)
        {
            Logger.LogError("SoapCertificateController.ImportDeviceCertificate(): CertificateControllerException caught: \n{0}", e);
            // Returns the status chosen where the exception was thrown, such as
            // ControllerFunctionNotSupported or ControllerWrongModelObject.
            operationResult = e.OperationResult;
        }
        catch (DeviceControllerTimeoutException toe)
        {
            // Device did not response to the request
            Logger.LogError(toe, "DeleteDeviceCertificate(): Device controller timeout exception occurred.");
            // Returns at once, so the closing debug log is skipped, but the finally block still
            // destroys the controller instance.
            return OperationStatusInfo.RequestTimeout;
        }
        catch (Exception e)
        {
            Logger.LogError("SoapCertificateController.ImportDeviceCertificate(): Exception caught: \n{0}", e);
            // Covers everything not matched above, such as InvalidCastException or a null
            // reference.
            operationResult = OperationStatusInfo.Failure;
        }
        finally
        {
            // Runs on every exit from the try, including the timeout return, so each call ends
            // with no cached controller instance.
            DestroyCurrentDeviceControllerInstance();
        }
        Logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Finished. Returning = {0}", operationResult);
        return operationResult;
    }


    /// <summary>
    /// The caller chooses the area. No status query is made, no TLS area is required, and no
    /// password is sent.
    /// </summary>
    public OperationStatusInfo ImportRootCertificate(Stream certStream,
        ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
    {
        Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Started");

        // log only control signs
        Logger.LogInformation("SoapCertificateController.ImportRootCertificate(): filePath = {0}", "filePath");

        //assigning default value that means general exception
        var operationResult = OperationStatusInfo.Failure;
        try
        {
            if (!CheckCommunicationSettingsExists())
            {
                throw new CertificateControllerException(OperationStatusInfo.ControllerCommunicationSettingNotSetup);
            }

            var secureControllerAccess = (IPrivilegedSecureDeviceControllerAccess)SelectDeviceController();

            _service.UserToken = secureControllerAccess.AuthorizationResult.UserToken;

            Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): CheckLoginDevice completed");

            try
            {
                //checking is service device model supported
                if (CheckDeviceModelSupported(_service.UserToken, _communicationSettings.BasedModelName))
                {
                    Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): " +
                                    "prepare import_ca_issued_certificateRequest");
                    // The request type is import_root_certificateRequest; only the area and the
                    // certificate bytes are filled in.
                    var request = new import_root_certificateRequest();
                    request.installation_area = installationArea;
                    request.data = new BINARY_DATA_TYPE();
                    var certBytes = GetBytes(certStream);
                    request.data.Value = certBytes;
                    Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Sending " +
                                    "import_root_certificateRequest");
                    // The device decides whether the given area accepts the certificate; its
                    // answer arrives only as the result code.
                    var importRootCertificateResponse = _service.import_root_certificate(request);
                    Logger.LogInformation("SoapCertificateController.ImportRootCertificate(): " +
                                          "import_root_certificateResponse received: {0}",
                        importRootCertificateResponse.result);
                    // Only three result codes are mapped for root imports. Others, such as
                    // container_is_not_empty, stay Failure.
                    if (importRootCertificateResponse.result == RESULT_CODE_TYPE.success)
                        operationResult = OperationStatusInfo.Success;
                    if (importRootCertificateResponse.result == RESULT_CODE_TYPE.invalid_format)
                        operationResult = OperationStatusInfo.CertificateController_InvalidFormat;
                    if (importRootCertificateResponse.result == RESULT_CODE_TYPE.not_allow_registration)
                        operationResult = OperationStatusInfo.CertificateController_NotAllowRegistration;

                }
                else
                {
                    // As in the device import, an unsupported model skips the SOAP import and
                    // reports ControllerWrongModelObject.
                    throw new CertificateControllerException(OperationStatusInfo.ControllerWrongModelObject);
                }
            }
            catch (Exception e)
            {
                Logger.LogError("SoapCertificateController.ImportRootCertificate(): Exception (1) caught: {0}", e);
                // Rethrown unchanged, so the outer catches below map it to a status.
                throw;
            }
        }
        catch (ProtocolViolationException e)
        {
            Logger.LogError("SoapCertificateController.ImportRootCertificate(): ProtocolViolationException caught: {0}",
                e);
            operationResult = OperationStatusInfo.HTTP_InternalError;
        }
        catch (CertificateControllerException e)
        {
            Logger.LogError("SoapCertificateController.ImportRootCertificate(): CertificateControllerException caught: {0}", e);
            operationResult = e.OperationResult;
        }
        catch (DeviceControllerTimeoutException toe)
        {
            // Device did not response to the request
            Logger.LogError(toe, "DeleteDeviceCertificate(): Device controller timeout exception occurred.");
            // Returns immediately, skipping the closing log, while the finally block still runs.
            return OperationStatusInfo.RequestTimeout;
        }
        catch (Exception e)
        {
            Logger.LogError("SoapCertificateController.ImportRootCertificate(): Exception (2) caught: {0}", e);
            operationResult = OperationStatusInfo.Failure;
        }
        finally
        {
            // Releases the controller selected above on every exit path.
            DestroyCurrentDeviceControllerInstance();
        }
        Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Finished. Returning = {0}", operationResult);
        return operationResult;
    }

    /// <summary>
    /// Импорт корневого сертификата.
    /// Выбор раздела осуществте на устройстве на основе свободного (неимеюшего сертификата) раздела.
    /// </summary>
    /// <param name="certStream">поток с данными сертификата</param>
    public OperationStatusInfo ImportRootCertificate(Stream certStream)
    {
        // Unlike the overload above, this one does not call CheckDeviceModelSupported and has no
        // inner rethrowing try. The area comes from the device's own root-certificate status list.
        Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Started");

        //assigning default value that means general exception
        var operationResult = OperationStatusInfo.Failure;
        try
        {
            if (!CheckCommunicationSettingsExists())
            {
                throw new CertificateControllerException(OperationStatusInfo.ControllerCommunicationSettingNotSetup);
            }

            var secureControllerAccess = (IPrivilegedSecureDeviceControllerAccess)SelectDeviceController();

            _service.UserToken = secureControllerAccess.AuthorizationResult.UserToken;

            // The token set just above authorizes this status query, which lists the root areas
            // and their states.
            var statusResponse = _service.get_root_certificate_status(new get_root_certificate_statusRequest());
            if (statusResponse.result == RESULT_CODE_TYPE.success)
            {
                var information = statusResponse.information;
                // Requires the device to report a TLS root area, or returns
                // ControllerFunctionNotSupported.
                if (!information.Any(item => item.installation_area == ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE.TLS))
                {
                    throw new CertificateControllerException(OperationStatusInfo.ControllerFunctionNotSupported);
                }

                // Uses the first entry whose status is free. If no entry is free, the loop ends
                // without sending anything and the method returns Failure. For example, with a TLS
                // area already holding a certificate and a second area free, the certificate goes
                // to the second area.
                foreach (var device_certifate in information)
                {
                    if (device_certifate.status == CERTIFICATE_STATUS_TYPE.free)
                    {
                        var request = new import_root_certificateRequest();
                        request.installation_area = device_certifate.installation_area;
                        request.data = new BINARY_DATA_TYPE();
                        // The stream is read only once, because the loop breaks right after the
                        // import.
                        var certBytes = GetBytes(certStream);
                        request.data.Value = certBytes;

                        Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Sending " +
                                        "import_root_certificateRequest");
                        var importRootCertificateResponse = _service.import_root_certificate(request);
                        Logger.LogInformation("SoapCertificateController.ImportRootCertificate(): " +
                                              "import_root_certificateResponse received: {0}",
                            importRootCertificateResponse.result);
                        // Maps the same three result codes as the overload above; any other code
                        // keeps Failure.
                        if (importRootCertificateResponse.result == RESULT_CODE_TYPE.success)
                            operationResult = OperationStatusInfo.Success;
                        if (importRootCertificateResponse.result == RESULT_CODE_TYPE.invalid_format)
                            operationResult = OperationStatusInfo.CertificateController_InvalidFormat;
                        if (importRootCertificateResponse.result == RESULT_CODE_TYPE.not_allow_registration)
                            operationResult = OperationStatusInfo.CertificateController_NotAllowRegistration;

                        // Only one import is attempted, even if several areas are free.
                        break;
                    }
                }
            }
            else
            {
                // A failed status query is reported as Failure through the
                // CertificateControllerException catch.
                throw new CertificateControllerException(OperationStatusInfo.Failure);
            }
            
        }
        catch (ProtocolViolationException e)
        {
            Logger.LogError("SoapCertificateController.ImportRootCertificate(): ProtocolViolationException caught: \n{0}", e);
            operationResult = OperationStatusInfo.HTTP_InternalError;
        }
        catch (CertificateControllerException e)
        {
            Logger.LogError("SoapCertificateController.ImportRootCertificate(): CertificateControllerException caught: \n{0}", e);
            operationResult = e.OperationResult;
        }
        catch (DeviceControllerTimeoutException toe)
        {
            // Device did not response to the request
            Logger.LogError(toe, "DeleteDeviceCertificate(): Device controller timeout exception occurred.");
            // Returns RequestTimeout directly, while the finally block still destroys the
            // controller.
            return OperationStatusInfo.RequestTimeout;
        }
        catch (Exception e)
        {
            Logger.LogError("SoapCertificateController.ImportRootCertificate(): Exception caught: \n{0}", e);
            operationResult = OperationStatusInfo.Failure;
        }
        finally
        {
            // Always runs after the try, matching the other two imports, so each call starts fresh
            // with SelectDeviceController.
            DestroyCurrentDeviceControllerInstance();
        }
        Logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Finished. Returning = {0}", operationResult);
        // Success only if a free area was found and the device answered success.
        return operationResult;
    }

    #endregion
}
