/*
 * Wraps each certificate operation in a cycle of settings check, device login, administrator
 * check, the SOAP call and logout. RunAsAdministrator first checks the communication settings.
 * SelectDeviceController then logs in through CheckLoginDevice, which stores the user token in
 * _userToken and hands it to the auth, setting and device-info services, and RunAsAdministrator
 * gives the same token to the certificate service. The operation lambda calls the certificate
 * service, and its result code goes through ToStatus. The finally block always logs out and clears
 * the token, and every exception is turned into an OperationStatusInfo, so the delete and assign
 * methods return status values and do not throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions;
using CertificateWrapper = VELRITIX.Utility.DomainModel.Device.Certificates.Models.CertificateWrapper;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.CertificateController
{
    /// <summary>
    /// What the three parts of the controller share: the names each part gives the same SOAP
    /// services and settings, the device login they all go through, and the delete and assign
    /// operations of ICertificateController.
    /// </summary>
    public partial class CertificateController
    {
        /// <summary>
        /// Access to a device the controller has logged in to as administrator.
        /// </summary>
        private interface IPrivilegedSecureDeviceControllerAccess
        {
            /// <summary>
            /// The token of the login this access came from; RunAsAdministrator copies it to the
            /// certificate service.
            /// </summary>
            LoginResult AuthorizationResult { get; }
        }

        /// <summary>
        /// The only implementation shown; it keeps the LoginResult it was given and is read-only
        /// after construction.
        /// </summary>
        private sealed class PrivilegedAccess : IPrivilegedSecureDeviceControllerAccess
        {
            public PrivilegedAccess(LoginResult authorizationResult)
            {
                AuthorizationResult = authorizationResult;
            }

            public LoginResult AuthorizationResult { get; }
        }

        /// <summary>The user token of the current device login; null when not logged in.</summary>
        private USERTOKEN_ENTRY _userToken;

        /// <summary>
        /// _service and certManagementService are two names for _soapCertificateService; both are
        /// expression-bodied, so each read goes to the field and the two always agree.
        /// </summary>
        private ICertificateManagementService _service => _soapCertificateService;

        private ICertificateManagementService certManagementService => _soapCertificateService;

        /// <summary>
        /// Like the certificate names above, deviceSettingManagement, deviceInformationManagement
        /// and authenticationAuthorizationService each read their _soap field on every access.
        /// </summary>
        private IDeviceSettingService deviceSettingManagement => _soapUgv33Service;

        private IDeviceInformationService deviceInformationManagement => _soapDeviceInfoService;

        private IAuthenticationAuthorizationService authenticationAuthorizationService => _soapAuthService;

        /// <summary>
        /// Both names read settings on every access, so a null settings shows up through either.
        /// </summary>
        private CommunicationSettings _communicationSettings => settings;

        private CommunicationSettings communicationSettings => settings;

        /// <summary>
        /// Both the settings and their AdaptorParams must be set; RunAsAdministrator checks this
        /// before any login, so a missing setup never reaches the device and returns
        /// ControllerCommunicationSettingNotSetup.
        /// </summary>
        private bool CheckCommunicationSettingsExists()
        {
            return settings != null && settings.AdaptorParams != null;
        }

        /// <summary>
        /// Logs in to the device; on success the user token goes to every SOAP service of the
        /// controller. A refused login gives false.
        /// </summary>
        private bool CheckLoginDevice()
        {
            // A null result, a code other than Success or a missing token all count as refused;
            // the token is stored only when all three checks pass, so on a refusal _userToken
            // keeps whatever it held before.
            var result = loginController.Login(false);
            if (result == null || result.ResultCode != LoginResult.LoginResultCodeType.Success || result.UserToken == null)
            {
                // result may be null here, hence the ?. when logging its code.
                Log().LogWarning("SoapCertificateController.CheckLoginDevice(): login refused: {0}", result?.ResultCode);
                return false;
            }
            _userToken = result.UserToken;
            _soapAuthService.UserToken = _userToken;
            _soapUgv33Service.UserToken = _userToken;
            _soapDeviceInfoService.UserToken = _userToken;
            return true;
        }

        /// <summary>
        /// Returns the stored token as it is, null when no login is current; it does not log in.
        /// </summary>
        private USERTOKEN_ENTRY CreateToken()
        {
            return _userToken;
        }

        /// <summary>
        /// Logs out of the device when logged in; a failing logout is only logged.
        /// </summary>
        private void CloseDeviceConnection()
        {
            // With no stored token there is nothing to log out, so a second call does nothing.
            if (_userToken == null)
            {
                return;
            }
            try
            {
                loginController.Logout(_userToken);
            }
            catch (Exception ex)
            {
                Log().LogWarning("SoapCertificateController.CloseDeviceConnection(): logout failed: {0}", ex.Message);
            }
            finally
            {
                // Cleared in finally so the token is dropped even when Logout throws; the services
                // keep the copy they were given.
                _userToken = null;
            }
        }

        /// <summary>
        /// Logs in as CheckLoginDevice does; a refused login ends the operation with
        /// STATUS_ACCESS_DENIED.
        /// </summary>
        private object SelectDeviceController()
        {
            // The exception carries STATUS_ACCESS_DENIED to RunAsAdministrator's
            // CertificateControllerException handler, which returns it as the result.
            if (!CheckLoginDevice())
            {
                throw new CertificateControllerException(OperationStatusInfo.STATUS_ACCESS_DENIED);
            }
            // A new LoginResult is built from the stored token instead of passing on the one Login
            // returned; the caller casts the returned object back to
            // IPrivilegedSecureDeviceControllerAccess.
            return new PrivilegedAccess(new LoginResult { ResultCode = LoginResult.LoginResultCodeType.Success, UserToken = _userToken });
        }

        private void DestroyCurrentDeviceControllerInstance()
        {
            // RunAsAdministrator calls this in its finally block, so each operation logs in and
            // out exactly once.
            CloseDeviceConnection();
        }

        private bool CheckUg33()
        {
            return IsThinPrintActivated();
        }

        /// <summary>
        /// Certificate import and the model-specific operations need the administrator.
        /// </summary>
        private bool CheckCertificateImportSupported(USERTOKEN_ENTRY token, string basedModelName)
        {
            // The same check as CheckDeviceModelSupported; RunAsAdministrator passes the token it
            // has just set on the certificate service.
            return checkIfUserIsAdminBRAVALIA(token, basedModelName);
        }

        private bool CheckDeviceModelSupported(USERTOKEN_ENTRY token, string basedModelName)
        {
            return checkIfUserIsAdminBRAVALIA(token, basedModelName);
        }

        /// <summary>
        /// Forwards its arguments unchanged to GetExistingDeviceCertificates.
        /// </summary>
        private List<CertificateWrapper> ProcessImportedCertificates(ICertificateManagementService service,
            get_device_certificate_statusResponse statusResponse, bool isEmailCertificate)
        {
            return GetExistingDeviceCertificates(service, statusResponse, isEmailCertificate);
        }

        /// <summary>
        /// Copies from the stream's current position to its end; the input stream is neither
        /// rewound nor disposed, only the MemoryStream is. A null stream throws at CopyTo.
        /// </summary>
        private static byte[] ReadStreamToByteArray(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        private static byte[] GetBytes(Stream stream)
        {
            return ReadStreamToByteArray(stream);
        }

        /// <summary>
        /// Both ENROLL_COMPLETED and ISSUED count as Enrolled; any value not listed becomes Failed.
        /// </summary>
        private static ScepEnrollmentStatusType GetSCEPStatus(SCEP_ENROLLMENT_STATUS_TYPE status)
        {
            switch (status)
            {
                case SCEP_ENROLLMENT_STATUS_TYPE.SCEP_ENROLLMENT_STATUS_NONE:
                    return ScepEnrollmentStatusType.None;
                case SCEP_ENROLLMENT_STATUS_TYPE.SCEP_ENROLLMENT_STATUS_RUNNING:
                    return ScepEnrollmentStatusType.Running;
                case SCEP_ENROLLMENT_STATUS_TYPE.SCEP_ENROLLMENT_STATUS_CANCELING:
                    return ScepEnrollmentStatusType.Cancelling;
                case SCEP_ENROLLMENT_STATUS_TYPE.SCEP_ENROLLMENT_STATUS_ENROLL_COMPLETED:
                case SCEP_ENROLLMENT_STATUS_TYPE.SCEP_ENROLLMENT_STATUS_ISSUED:
                    return ScepEnrollmentStatusType.Enrolled;
                default:
                    return ScepEnrollmentStatusType.Failed;
            }
        }

        /// <summary>
        /// The listing's status of a certificate area: an enabled or installed certificate is
        /// active, a free area has none.
        /// </summary>
        private static CertificateStatusType ToDomain(CERTIFICATE_STATUS_TYPE status)
        {
            // Only three statuses are named; every other value maps to Active. For example, free
            // gives NOT_AVAILABLE, while INACTIVE_CREATED_CSR stays apart from plain Inactive.
            switch (status)
            {
                case CERTIFICATE_STATUS_TYPE.INACTIVE:
                    return CertificateStatusType.Inactive;
                case CERTIFICATE_STATUS_TYPE.INACTIVE_CREATED_CSR:
                    return CertificateStatusType.InactiveCreatedCsr;
                case CERTIFICATE_STATUS_TYPE.free:
                    return CertificateStatusType.NOT_AVAILABLE;
                default:
                    return CertificateStatusType.Active;
            }
        }

        // The device and domain enums keep the same numbers for every area.
        private static DeviceCertificateInstallationAreaType ToDomain(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE area)
        {
            // A plain cast, so a value with no matching name in the domain enum still passes
            // through without error.
            return (DeviceCertificateInstallationAreaType)area;
        }

        private static RootCertificateInstallationAreaType ToDomain(ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE area)
        {
            return (RootCertificateInstallationAreaType)area;
        }

        /// <summary>
        /// Maps the domain area onto the device enum and hands off to the device-enum overload.
        /// </summary>
        public OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, DeviceCertificateInstallationAreaType installationArea)
        {
            // Both enums keep the same numbers for every area.
            return ImportDeviceCertificate(certStream, password, (DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)installationArea);
        }

        public OperationStatusInfo DeleteDeviceCertificate(DeviceCertificateInstallationAreaType installationArea)
        {
            // The same cast as in ImportDeviceCertificate, after which the device-enum overload
            // below does the work.
            return DeleteDeviceCertificate((DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)installationArea);
        }

        /// <summary>
        /// Deletes the CA-issued certificate of one device area.
        /// </summary>
        public OperationStatusInfo DeleteDeviceCertificate(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            // The lambda runs only after the settings check, the login and the administrator check
            // succeed; anything it throws ends in one of RunAsAdministrator's catches.
            return RunAsAdministrator("DeleteDeviceCertificate", () =>
            {
                var response = _service.delete_ca_issued_certificate(new delete_ca_issued_certificateRequest { installation_area = installationArea });
                Log().LogDebug("SoapCertificateController.DeleteDeviceCertificate(): delete_ca_issued_certificateResponse received: {0}", response.result);
                return ToStatus(response.result);
            });
        }

        /// <summary>
        /// Deletes the root certificate of one root area.
        /// </summary>
        public OperationStatusInfo DeleteRootCertificate(ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            return RunAsAdministrator("DeleteRootCertificate", () =>
            {
                var response = _service.delete_root_certificate(new delete_root_certificateRequest { installation_area = installationArea });
                Log().LogDebug("SoapCertificateController.DeleteRootCertificate(): delete_root_certificateResponse received: {0}", response.result);
                return ToStatus(response.result);
            });
        }

        /// <summary>
        /// Assigns each device certificate area the protocols given for it.
        /// </summary>
        public OperationStatusInfo AssignCertificateToProtocols(IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> assignmentProtocols)
        {
            return RunAsAdministrator("AssignCertificateToProtocols", () =>
            {
                // The entries pass through SetNetworkCredential before they are sent, so whatever
                // it does to them happens before the device sees them.
                var entries = GetCertificateAndProtocolCombinationEntries(assignmentProtocols);
                SetNetworkCredential(entries);
                var response = _service.assign_device_certificate_to_protocol(entries);
                Log().LogDebug("SoapCertificateController.AssignCertificateToProtocols(): assign_device_certificate_to_protocolResponse received: {0}", response.result);
                return ToStatus(response.result);
            });
        }

        /// <summary>
        /// Network-credential (IEEE 802.1X) certificates assigned while the device's secure
        /// protocol is off: the assignment still goes to the device, this only logs it.
        /// </summary>
        private void LogNetworkCredentialsWithoutSecureProtocol(CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] entries)
        {
            // Only the number of entries is logged, not which areas or protocols they name.
            Log().LogWarning("SoapCertificateController.SetNetworkCredential(): {0} network credential assignment(s) while the secure protocol is not enabled", entries.Length);
        }

        private static OperationStatusInfo ToStatus(RESULT_CODE_TYPE result)
        {
            // Three result codes count as success; every other code, unknown ones included, gives
            // Failure.
            return result == RESULT_CODE_TYPE.SUCCESS || result == RESULT_CODE_TYPE.OK || result == RESULT_CODE_TYPE.success
                ? OperationStatusInfo.Success
                : OperationStatusInfo.Failure;
        }

        /// <summary>
        /// Logs in, checks the administrator as the imports do, runs the operation and logs out;
        /// failures come back as status values like those of ImportRootCertificate.
        /// </summary>
        private OperationStatusInfo RunAsAdministrator(string name, Func<OperationStatusInfo> operation)
        {
            Log().LogDebug("SoapCertificateController.{0}(): Started", name);
            // Starts at Failure, so a path that sets nothing else still reports failure.
            var operationResult = OperationStatusInfo.Failure;
            try
            {
                if (!CheckCommunicationSettingsExists())
                {
                    // Thrown inside try so the catch below turns it into its status value; the
                    // finally still runs, but with no login made, the logout does nothing.
                    throw new CertificateControllerException(OperationStatusInfo.ControllerCommunicationSettingNotSetup);
                }
                var secureControllerAccess = (IPrivilegedSecureDeviceControllerAccess)SelectDeviceController();
                // CheckLoginDevice sets the token only on the other three services, so the
                // certificate service gets it here before the operation uses it.
                _service.UserToken = secureControllerAccess.AuthorizationResult.UserToken;
                // A failed administrator check ends with ControllerWrongModelObject before the
                // operation lambda runs.
                if (!CheckDeviceModelSupported(_service.UserToken, _communicationSettings.BasedModelName))
                {
                    throw new CertificateControllerException(OperationStatusInfo.ControllerWrongModelObject);
                }
                operationResult = operation();
            }
            catch (ProtocolViolationException e)
            {
                Log().LogError("SoapCertificateController.{0}(): ProtocolViolationException caught: \n{1}", name, e);
                operationResult = OperationStatusInfo.HTTP_InternalError;
            }
            catch (CertificateControllerException e)
            {
                Log().LogError("SoapCertificateController.{0}(): CertificateControllerException caught: \n{1}", name, e);
                operationResult = e.OperationResult;
            }
            catch (DeviceControllerTimeoutException toe)
            {
                Log().LogError(toe, "SoapCertificateController.{0}(): Device controller timeout exception occurred.", name);
                // Unlike the other catches, this one returns at once: the finally still logs out,
                // but the Finished log line is skipped.
                return OperationStatusInfo.RequestTimeout;
            }
            catch (Exception e)
            {
                Log().LogError("SoapCertificateController.{0}(): Exception caught: \n{1}", name, e);
                // Any other exception gives Failure.
                operationResult = OperationStatusInfo.Failure;
            }
            finally
            {
                // Runs on every path, so the device is logged out even after a failure or a
                // timeout.
                DestroyCurrentDeviceControllerInstance();
            }
            Log().LogDebug("SoapCertificateController.{0}(): Finished. Returning = {1}", name, operationResult);
            return operationResult;
        }
    }
}
