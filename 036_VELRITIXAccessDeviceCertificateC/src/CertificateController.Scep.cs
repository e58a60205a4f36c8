using System;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using DeviceSettingResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.CertificateController
{
    /// <summary>
    /// The SCEP operations of one device certificate area: the SCEP server settings the device keeps
    /// for the area (the scep section of its network settings, certificate_2..certificate_5 for
    /// DEVICE_2..DEVICE_5), and the enrolment, CSR, revocation-check and renewal calls of the
    /// certificate management service. Each call logs in as administrator and out again, as the
    /// other certificate operations do.
    /// </summary>
    public partial class CertificateController
    {
        /// <summary>
        /// Reads the SCEP server settings of one area; null when the device keeps none for it.
        /// </summary>
        public OperationStatusInfo GetScepServerSettings(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea, out SCEP_SERVER_SETTING_ENTRY settings)
        {
            SCEP_SERVER_SETTING_ENTRY found = null;
            var status = RunAsAdministrator("GetScepServerSettings", () =>
            {
                var response = GetScepNetworkSetting();
                if (!IsSuccess(response.result))
                {
                    return OperationStatusInfo.Failure;
                }
                found = GetArea(response.information?.scep, installationArea);
                return OperationStatusInfo.Success;
            });
            settings = found;
            return status;
        }

        /// <summary>
        /// Writes the SCEP server settings of one area; the settings of the other areas are sent
        /// back as the device gave them.
        /// </summary>
        public OperationStatusInfo SetScepServerSettings(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea, SCEP_SERVER_SETTING_ENTRY settings)
        {
            return RunAsAdministrator("SetScepServerSettings", () =>
            {
                var response = GetScepNetworkSetting();
                if (!IsSuccess(response.result))
                {
                    return OperationStatusInfo.Failure;
                }
                var scep = response.information?.scep ?? new SCEP_SETTING_ENTRY();
                if (!SetArea(scep, installationArea, settings))
                {
                    return OperationStatusInfo.NotSupported;
                }
                var setResponse = deviceSettingManagement.set_network_setting(new set_network_settingRequest
                {
                    type = NETWORK_SETTING_ENTRY_TYPE.scep,
                    information = new NETWORK_SETTING_ENTRY { scep = scep }
                });
                Log().LogDebug("SoapCertificateController.SetScepServerSettings(): set_network_settingResponse received: {0}", setResponse.result);
                return IsSuccess(setResponse.result) ? OperationStatusInfo.Success : OperationStatusInfo.Failure;
            });
        }

        /// <summary>
        /// Has the device request a certificate for the area from its SCEP server.
        /// </summary>
        public OperationStatusInfo EnrollCertificate(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea, ENROLL_CERTIFICATE_ENTRY information)
        {
            return RunAsAdministrator("EnrollCertificate", () =>
            {
                var response = _service.enroll_certificate(new enroll_certificateRequest { installation_area = installationArea, information = information });
                Log().LogDebug("SoapCertificateController.EnrollCertificate(): enroll_certificateResponse received: {0}", response.result);
                return ToStatus(response.result);
            });
        }

        /// <summary>
        /// Has the device create a certificate signing request for the area.
        /// </summary>
        public OperationStatusInfo CreateCsr(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea, CREATE_CSR_ENTRY information)
        {
            return RunAsAdministrator("CreateCsr", () =>
            {
                var response = _service.create_csr(new create_csrRequest { installation_area = installationArea, information = information });
                Log().LogDebug("SoapCertificateController.CreateCsr(): create_csrResponse received: {0}", response.result);
                return ToStatus(response.result);
            });
        }

        /// <summary>
        /// Reads the certificate signing request the device keeps for the area.
        /// </summary>
        public OperationStatusInfo ExportCsr(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea, out byte[] csr)
        {
            byte[] data = null;
            var status = RunAsAdministrator("ExportCsr", () =>
            {
                var response = _service.export_csr(new export_csrRequest { installation_area = installationArea });
                Log().LogDebug("SoapCertificateController.ExportCsr(): export_csrResponse received: {0}", response.result);
                data = response.data?.Value;
                return ToStatus(response.result);
            });
            csr = data;
            return status;
        }

        /// <summary>
        /// Has the device check whether the certificate of the area was revoked; the status is
        /// null when the device gives none.
        /// </summary>
        public OperationStatusInfo CheckRevocation(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea, out VALIDATE_STATUS_TYPE? validateStatus)
        {
            VALIDATE_STATUS_TYPE? found = null;
            var status = RunAsAdministrator("CheckRevocation", () =>
            {
                var response = _service.check_revocation(new check_revocationRequest { installation_area = installationArea });
                Log().LogDebug("SoapCertificateController.CheckRevocation(): check_revocationResponse received: {0}", response.result);
                if (response.statusSpecified)
                {
                    found = response.status;
                }
                return ToStatus(response.result);
            });
            validateStatus = found;
            return status;
        }

        /// <summary>
        /// Has the device renew the certificate of the area through its SCEP server.
        /// </summary>
        public OperationStatusInfo RenewCertificate(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            return RunAsAdministrator("RenewCertificate", () =>
            {
                var response = _service.renewal_certificate(new renewal_certificateRequest { installation_area = installationArea });
                Log().LogDebug("SoapCertificateController.RenewCertificate(): renewal_certificateResponse received: {0}", response.result);
                return ToStatus(response.result);
            });
        }

        /// <summary>
        /// Cancels an enrolment of the area the device is still running.
        /// </summary>
        public OperationStatusInfo CancelEnrollment(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            return RunAsAdministrator("CancelEnrollment", () =>
            {
                var response = _service.cancel_enrollment(new cancel_enrollmentRequest { installation_area = installationArea });
                Log().LogDebug("SoapCertificateController.CancelEnrollment(): cancel_enrollmentResponse received: {0}", response.result);
                return ToStatus(response.result);
            });
        }

        /// <summary>
        /// The device setting service takes the user token of the certificate service's login, as
        /// the capability checks do.
        /// </summary>
        private get_network_settingResponse GetScepNetworkSetting()
        {
            deviceSettingManagement.UserToken.token = _service.UserToken.token;
            var response = deviceSettingManagement.get_network_setting(new get_network_settingRequest { type = NETWORK_SETTING_ENTRY_TYPE.scep });
            Log().LogDebug("SoapCertificateController.GetScepNetworkSetting(): get_network_settingResponse received: {0}", response.result);
            return response;
        }

        private static bool IsSuccess(DeviceSettingResultCode result)
        {
            return result == DeviceSettingResultCode.SUCCESS;
        }

        /// <summary>
        /// DEVICE_1 and the other areas have no SCEP section.
        /// </summary>
        private static SCEP_SERVER_SETTING_ENTRY GetArea(SCEP_SETTING_ENTRY scep, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            if (scep == null)
            {
                return null;
            }
            switch (installationArea)
            {
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_2:
                    return scep.certificate_2;
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_3:
                    return scep.certificate_3;
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_4:
                    return scep.certificate_4;
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_5:
                    return scep.certificate_5;
                default:
                    return null;
            }
        }

        private static bool SetArea(SCEP_SETTING_ENTRY scep, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea, SCEP_SERVER_SETTING_ENTRY settings)
        {
            switch (installationArea)
            {
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_2:
                    scep.certificate_2 = settings;
                    return true;
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_3:
                    scep.certificate_3 = settings;
                    return true;
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_4:
                    scep.certificate_4 = settings;
                    return true;
                case DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.DEVICE_5:
                    scep.certificate_5 = settings;
                    return true;
                default:
                    return false;
            }
        }
    }
}
