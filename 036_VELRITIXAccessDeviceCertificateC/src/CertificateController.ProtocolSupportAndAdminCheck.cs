/*
 * Works out what a device supports and what a user may do before certificate work. Some checks
 * read numbered device properties through a device controller built from the communication
 * settings. Others send SOAP queries after copying the user token from certManagementService onto
 * the service being called. The probe methods store their answers in flag fields, which
 * GetExistingDeviceCertificates later reads to strip unsupported assignment protocols from each
 * active certificate, so those probes have to run first. The rest converts protocol lists between
 * SOAP ordinals and domain bit flags, checks for administrator rights, and reads certificate files
 * from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc.Dependency;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Kmdl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Wsdl.Soap.DeviceSettingManagement;
using VELRITIX.AccessDevice.DeviceController.API.Http.Model.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.API.Http.Model.DeviceSettingManagement.DeviceSettings;
using KmUtilityDomainMapping = VELRITIX.Utility.DomainModel.Device.Certificates;
using KmUtilityDomainEnumMapping = VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using KmUtilityDomainCertificateEnumMapping = VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using ObrovikUtilityDomainMapping = OBROVIK.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Exceptions;
using VELRITIX.AccessDevice.DeviceController.Core.Manager;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Console.CertificateManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.CertificateManagement;
using VELRITIX.AccessDevice.DeviceController.API.Http.Model.DeviceInformationManagement.DeviceInformation;

namespace VELRITIX.AccessDevice.CertificateController
{
    public partial class CertificateController : ICertificateController
    {
        #region ICommand Members

        /// <summary>
        /// Returns true only when two device properties both read ON, and the second is read only
        /// after the first does. The test is case-insensitive because of ToUpper, so "on" also
        /// counts. A controller error of "sslError" gives false. A "Connection error" or an
        /// "UNEXPECTED_RESPONSE" message becomes a ProtocolViolationException. An authentication
        /// failure becomes a CertificateControllerException with UNAUTHORIZED_ERROR. Any other
        /// exception is rethrown unchanged.
        /// </summary>
        private bool IsSecuredProtocolEnabled()
        {
            bool isSecureProtocolEnabled;
            try
            {
                // A new controller is fetched for the configured model and adaptor parameters on
                // each call. Nothing is cached between checks.
                var kmDeviceController = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(communicationSettings.BasedModelName, communicationSettings.AdaptorParams);
                // An error result makes the check false without reading its value, because of the
                // short-circuit on isError.
                RequestResult result = (RequestResult)kmDeviceController.GetProperty(10200);
                isSecureProtocolEnabled = !result.isError() && result.getValue().ToString().ToUpper().Equals("ON");
                logger.LogInformation("SoapCertificateController.IsSecuredProtocolEnabled(): Is SSL enabled {0}", isSecureProtocolEnabled);
                // The second property only narrows the answer. If the first property is not ON,
                // the method returns false without a second device read.
                if (isSecureProtocolEnabled)
                {
                    result = (RequestResult)kmDeviceController.GetProperty(10234);
                    isSecureProtocolEnabled = !result.isError() && result.getValue().ToString().ToUpper().Equals("ON");
                    logger.LogInformation("SoapCertificateController.IsSecuredProtocolEnabled(): Is enhanced WSD over SSL enabled {0}", isSecureProtocolEnabled);

                }
            }
            catch (DeviceControllerAuthenticationException e)
            {
                logger.LogError( "SoapCertificateController.IsSecuredProtocolEnabled(): AuthenticationError. Exception caught: \n{0}", e);
                throw new CertificateControllerException(OperationStatusInfo.UNAUTHORIZED_ERROR);

            }
            catch (DeviceControllerException e)
            {
                logger.LogError( "SoapCertificateController.IsSecuredProtocolEnabled(): DeviceControllerException. Exception caught: \n{0}", e);
                // The exact message text selects the outcome, so a change in the controller's
                // wording would move these cases into the plain rethrow.
                if (e.Message == "sslError")
                {
                    return false;
                }
                if (e.Message == "Connection error")
                {
                    throw new ProtocolViolationException();
                }
                throw;
            }
            catch (Exception e)
            {
                // This catch also turns a generic exception whose message is "UNEXPECTED_RESPONSE"
                // into a ProtocolViolationException, so callers see the same exception type as for
                // a lost connection.
                if ((e is DeviceControllerException && e.Message == "Connection error") || e.Message == "UNEXPECTED_RESPONSE")
                {
                    throw new ProtocolViolationException();
                }
                throw;
            }
            return isSecureProtocolEnabled;
        }

        /// <summary>
        /// The probe treats a successful read of the WSD_RESOLVE_HOSTNAME_BY_DNS network setting as
        /// activation. Any result code other than SUCCESS gives false. Nothing is caught here, so
        /// SOAP exceptions reach the caller.
        /// </summary>
        private bool IsThinPrintActivated()
        {
            logger.LogDebug( "SoapCertificateController.IsThinPrintActivated(): Started. Check if UG-33 is activated");
            get_network_settingRequest request = new get_network_settingRequest { type = NETWORK_SETTING_ENTRY_TYPE.WSD_RESOLVE_HOSTNAME_BY_DNS };
            // Use authenticationsession from other service and asign to current service by cloning an object value as like the class is different heace we cant asign
            deviceSettingManagement.UserToken.token = certManagementService.UserToken.token;
            // Only the result code is checked. The returned setting data is ignored.
            bool retval = deviceSettingManagement.get_network_setting(request).result == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.SUCCESS;
            logger.LogDebug( "SoapCertificateController.IsThinPrintActivated(): Finished. Is UG-33 activated: {0}", retval);
            return retval;
        }

        /// <summary>
        /// Sets EsclOverSslSupported rather than returning it. The flag is true only when the
        /// ESCL_OVER_SSL_SETTING query succeeds and the response carries a non-null escl section.
        /// Any exception, including one from a null information object, sets the flag to false.
        /// </summary>
        private void isESCLSupported()
        {
            try
            {
                logger.LogDebug( "SoapCertificateController.isESCLSupported() started. Check if device supports ESCL");
                get_network_settingRequest requestin = new get_network_settingRequest { type = NETWORK_SETTING_ENTRY_TYPE.ESCL_OVER_SSL_SETTING };
                // Use authenticationsession from other service and asign to current service by cloning an object value as like the class is different heace we cant asign
                deviceSettingManagement.UserToken.token = certManagementService.UserToken.token;
                get_network_settingResponse response = deviceSettingManagement.get_network_setting(requestin);
                EsclOverSslSupported = response.result == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.SUCCESS && response.information.escl != null;

                logger.LogDebug( "SoapCertificateController.isDevicePrinter() finished. Is ESCL supported:", EsclOverSslSupported);
            }
            catch (Exception e)
            {
                logger.LogError( "SoapCertificateController.GetImportedCertificates(): Cannot check ESCL_OVER_SSL capability. Exception caught: \n{0}", e);
                EsclOverSslSupported = false;
            }
        }
        /// <summary>
        /// Sets WifiSupported from the device identification information. It is true only when the
        /// call succeeds and the whole chain down to wireless_lan_information is present. A null
        /// link anywhere in that chain throws inside the try and sets the flag to false.
        /// </summary>
        private void isWifiSupported()
        {
            logger.LogDebug( "SoapCertificateController.isWifiSupported(): Started. Check if WiFi is supported");            
            get_device_identification_informationRequest requestin = new get_device_identification_informationRequest();
            
            // Unlike the other probes, this line assigns the whole UserToken rather than only its
            // token field. It also sits outside the try, so a failure here propagates instead of
            // clearing WifiSupported.
            deviceInformationManagement.UserToken = certManagementService.UserToken;
            try
            {
                var response = deviceInformationManagement.get_device_identification_information(requestin);
                WifiSupported = response.result == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.
                    RESULT_CODE_TYPE.SUCCESS && response.information.unique_information.network_setting_information.wireless_lan_information != null;

               

            }
            catch (Exception e)
            {
                logger.LogError( "SoapCertificateController.isWifiSuported(): Exception when checking response.information.unique_information.network_setting_information.wireless_lan_information \n{0}", e);
                WifiSupported = false;
            }
            logger.LogDebug( "SoapCertificateController.isWifiSupported(): Finished. Is WiFi Supported: {0}", WifiSupported);
        }

        /// <summary>
        /// Returns true when the device property's string value exists and is anything other than
        /// "NotSupported". It also stores the answer in SyslogSupported. If an exception is thrown,
        /// SyslogSupported keeps whatever value it held before, while the method itself returns
        /// false.
        /// </summary>
        private bool IsProtocolSupportSyslog()
        {
            bool retval = false;
            try {

                var kmDeviceController = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(communicationSettings.BasedModelName, communicationSettings.AdaptorParams);
                RequestResult rr = (RequestResult)kmDeviceController.GetProperty(1108794);

                // A null result, an error result or a null string all leave retval false. For
                // example, a StringValue of "NotSupported" gives false, and any other text, such
                // as "Supported", gives true.
                if (rr != null && !rr.isError())
                {
                    if ((rr.StringValue)  != null && !(rr.StringValue.Equals("NotSupported")))
                    {
                        retval = true;
                    }
                }
                SyslogSupported = retval;

            }
            catch (Exception e) {
                logger.LogError( "SoapCertificateController.GetImportedCertificates(): Cannot check KMWS_SYSLOG_SETTING_ATTRIB. Exception caught:", e);
            }
            return retval;
        }

        /// <summary>
        /// Follows the same pattern as IsProtocolSupportSyslog with a different property number,
        /// and stores the answer in SMimeSupported. On an exception the field is left unchanged and
        /// the method returns false.
        /// </summary>
        private bool IsProtocolSupportSMime()
        {
            bool retval = false;
            try
            {

                var kmDeviceController = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(communicationSettings.BasedModelName, communicationSettings.AdaptorParams);
                RequestResult rr = (RequestResult)kmDeviceController.GetProperty(60268);

                if (rr != null && !rr.isError())
                {
                    if ((rr.StringValue) != null && !(rr.StringValue.Equals("NotSupported")))
                    {
                        retval = true;
                    }
                }
                SMimeSupported = retval;
                
            }
            catch (Exception e)
            {
                logger.LogError( "SoapCertificateController.GetImportedCertificates(): Cannot check KMWS_S_MIME. Exception caught:", e);
            }
            return retval;
        }


        /// <summary>
        /// Gets the existing device certificates.
        /// </summary>
        /// <param name="certificationManagementService">The certification management service.</param>
        /// <param name="statusResponse">The status response.</param>
        /// <returns></returns>
        private List<KmUtilityDomainMapping.Models.CertificateWrapper> GetExistingDeviceCertificates(ICertificateManagementService certificationManagementService,
            get_device_certificate_statusResponse statusResponse, bool isEmailCertificate = false)
        {
            // Builds one CertificateWrapper for each status entry. Non-active entries are skipped
            // only when isEmailCertificate is true. statusResponse.information is iterated
            // directly, so callers must pass a response whose information array is non-null.
            logger.LogDebug( "SoapCertificateController.GetExistingDeviceCertificates(): Started");
            logger.LogInformation( "SoapCertificateController.GetExistingDeviceCertificates(): sertStatus.result = RESULT_CODE_TYPE.SUCCESS");
            DEVICE_CERTIFICATE_STATUS_ENTRY[] deviceCertificateStatusEntries = statusResponse.information;
            List<KmUtilityDomainMapping.Models.CertificateWrapper> existingCertificates = new List<KmUtilityDomainMapping.Models.CertificateWrapper>();
            foreach (DEVICE_CERTIFICATE_STATUS_ENTRY deviceCertificateStatusEntry in deviceCertificateStatusEntries)
            {
                // Active entries fetch their certificate bytes from the device. Inactive ones are
                // reported without contacting the device again.
                if (deviceCertificateStatusEntry.status == CERTIFICATE_STATUS_TYPE.ACTIVE)
                {
                    logger.LogInformation( "SoapCertificateController.GetExistingDeviceCertificates(): entry.status = CERTIFICATE_STATUS_TYPE.ACTIVE");
                    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.RESULT_CODE_TYPE rslt;
                    byte[] certificateData = null;
                    // A device-issued certificate, with its category flagged as specified, is
                    // exported through export_self_certificate. Every other active entry,
                    // including one with no category, is read through
                    // get_ca_issued_certificate_view_data. Both calls are keyed by the entry's
                    // installation area.
                    if ((deviceCertificateStatusEntry.categorySpecified == true) && (deviceCertificateStatusEntry.category == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.DEVICE_CERTIFICATE_CATEGORY_TYPE.DEVICE_ISSUED))
                    {
                        logger.LogInformation( "SoapCertificateController.GetExistingDeviceCertificates(): entry.category = DEVICE_CERTIFICATE_CATEGORY_TYPE.DEVICE_ISSUED");
                        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.export_self_certificateRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.export_self_certificateRequest();
                        request.installation_area = deviceCertificateStatusEntry.installation_area;
                        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.export_self_certificateResponse certificateDataRequestResult = certManagementService.export_self_certificate(request);

                        rslt = certificateDataRequestResult.result;
                        if (rslt == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.RESULT_CODE_TYPE.SUCCESS)
                        {
                            certificateData = certificateDataRequestResult.data.Value;
                        }
                    }
                    else
                    {
                        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.get_ca_issued_certificate_view_dataRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.get_ca_issued_certificate_view_dataRequest();
                        request.installation_area = deviceCertificateStatusEntry.installation_area;
                        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.get_ca_issued_certificate_view_dataResponse certificateDataRequestResult = certManagementService.get_ca_issued_certificate_view_data(request);

                        rslt = certificateDataRequestResult.result;
                        if (rslt == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.RESULT_CODE_TYPE.SUCCESS)
                        {
                            certificateData = certificateDataRequestResult.data.Value;
                        }
                    }
                    // rslt holds whichever call ran. A non-success result does not throw; the
                    // entry is reported as INACTIVE in the else branch below.
                    if (rslt == VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.RESULT_CODE_TYPE.SUCCESS)
                    {
                        logger.LogInformation( "SoapCertificateController.GetExistingDeviceCertificates(): certificateDataRequestResult.result = RESULT_CODE_TYPE.SUCCESS");
                        KmUtilityDomainMapping.Models.CertificateWrapper certificateWrapper = new KmUtilityDomainMapping.Models.CertificateWrapper(KmUtilityDomainCertificateEnumMapping.CertificateType.Device, ToDomain(deviceCertificateStatusEntry.status), ToDomain(deviceCertificateStatusEntry.installation_area));
                        // The helper parses the raw bytes once. The certificate, its encoded text
                        // and its expiry, converted to UTC from NotAfter, all come from that
                        // parse.
                        KmUtilityDomainMapping.Models.CertificateHelper helper = new KmUtilityDomainMapping.Models.CertificateHelper(certificateData);
                        certificateWrapper.Certificate = helper.GetX509Certificate();
                        certificateWrapper.Content = helper.X64EncodedString;
                        certificateWrapper.Expiration = certificateWrapper.Certificate.NotAfter.ToUniversalTime();
                        certificateWrapper.ScepStatus = GetSCEPStatus(deviceCertificateStatusEntry.scep_enrollment_status);
                        if (deviceCertificateStatusEntry.assignment_protocol != null)
                        {
                            logger.LogInformation( "SoapCertificateController.GetExistingDeviceCertificates(): entry.assignment_protocol != null");
                            // The protocol array is copied into a list so entries can be removed
                            // without touching the SOAP response. Each Remove drops only the first
                            // matching value and does nothing if the value is absent.
                            List<ASSIGNMENT_PROTOCOL_TYPE> assignedProtocols = deviceCertificateStatusEntry.assignment_protocol.ToList();
                            // These flags are read, not computed here. isESCLSupported and
                            // isWifiSupported set two of them, and the others must also hold their
                            // values before this method runs.
                            if (!EsclOverSslSupported)
                            {
                                assignedProtocols.Remove(ASSIGNMENT_PROTOCOL_TYPE.ESCL_OVER_SSL);
                            }

                            if (!IsUG_33_Activated)
                            {
                                assignedProtocols.Remove(ASSIGNMENT_PROTOCOL_TYPE.THIN_PRINT);
                            }
                            if (!WifiSupported)
                            {
                                assignedProtocols.Remove(ASSIGNMENT_PROTOCOL_TYPE.WIFI);
                            }
                            if (!DSMScanSupported)
                            {
                                assignedProtocols.Remove(ASSIGNMENT_PROTOCOL_TYPE.DSM_SCAN);
                            }

                            // If assignment_protocol is null, AssignedProtocols is never set and
                            // keeps whatever value the constructor gave it.
                            certificateWrapper.AssignedProtocols = GetAssignmentProtocolTypes(assignedProtocols);
                        }
                        existingCertificates.Add(certificateWrapper);
                    }
                    else
                    {
                        // A failed fetch still yields an entry for the installation area, marked
                        // INACTIVE, with no certificate data, expiry or SCEP status.
                        KmUtilityDomainMapping.Models.CertificateWrapper certificateWrapper = new KmUtilityDomainMapping.Models.CertificateWrapper(KmUtilityDomainCertificateEnumMapping.CertificateType.Device, KmUtilityDomainEnumMapping.CertificateStatusType.INACTIVE, ToDomain(deviceCertificateStatusEntry.installation_area));
                        existingCertificates.Add(certificateWrapper);
                    }
                }
                else if (!isEmailCertificate) // filter out email certificate
                {
                    KmUtilityDomainMapping.Models.CertificateWrapper certificateWrapper = new KmUtilityDomainMapping.Models.CertificateWrapper(KmUtilityDomainCertificateEnumMapping.CertificateType.Device, KmUtilityDomainEnumMapping.CertificateStatusType.NOT_AVAILABLE, ToDomain(deviceCertificateStatusEntry.installation_area));
                    certificateWrapper.Expiration = null;
                    certificateWrapper.ScepStatus = GetSCEPStatus(deviceCertificateStatusEntry.scep_enrollment_status);
                    existingCertificates.Add(certificateWrapper);
                }
            }

            return existingCertificates;
        }
        #endregion


        #region ICertificateController Members
        /// <summary>
        /// Goes through all the <param name="assignmentProtocols"/> and puts proper flag on the result.
        /// </summary>
        /// <param name="assignmentProtocols">The list of <see cref="ASSIGNMENT_PROTOCOL_TYPE"/> assignment protocols.</param>
        /// <returns></returns>
        private List<KmUtilityDomainEnumMapping.AssignmentProtocolType> GetAssignmentProtocolTypes(List<ASSIGNMENT_PROTOCOL_TYPE> assignmentProtocols)
        {
            // Turns each SOAP protocol ordinal into a single-bit domain flag. For example, an enum
            // value of 3 becomes 1 << 3 = 8. The order of the input is kept, and an empty list
            // gives an empty list.
            List<KmUtilityDomainEnumMapping.AssignmentProtocolType> retval = new List<KmUtilityDomainEnumMapping.AssignmentProtocolType>();
            foreach (var assignmentProtocol in assignmentProtocols)
            {
                int bitValue = (int)assignmentProtocol;
                // The cast assumes the domain enum defines its members as the matching powers of
                // two. The shift is on an int, so an ordinal of 31 or more would not give a
                // distinct flag.
                KmUtilityDomainEnumMapping.AssignmentProtocolType apr = (KmUtilityDomainEnumMapping.AssignmentProtocolType)(1 << bitValue);
                retval.Add(apr);
            }
            return retval;
        }
        /// <summary>
        /// Goes through all the <para name="assignmentProtocols"/> and puts proper flag on the result.
        /// </summary>
        /// <param name="assignmentProtocols">The list of <see cref="KmUtilityDomainEnumMapping.AssignmentProtocolType"/> assignment protocols.</param>
        /// <returns></returns>
        private CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] GetCertificateAndProtocolCombinationEntries(IDictionary<KmUtilityDomainEnumMapping.DeviceCertificateInstallationAreaType, IEnumerable<KmUtilityDomainEnumMapping.AssignmentProtocolType>> assignmentProtocols)
        {
            // Reverses GetAssignmentProtocolTypes for each installation area, producing one SOAP
            // entry per dictionary key. For example, a domain flag of 8 gives log2 8 = 3, which is
            // cast back to the SOAP enum value 3.
            List<CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY> retval = new List<CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY>();
            foreach (var assignmentProtocol in assignmentProtocols)
            {
                KmUtilityDomainEnumMapping.DeviceCertificateInstallationAreaType installationArea = assignmentProtocol.Key;
                List<ASSIGNMENT_PROTOCOL_TYPE> domainAssignmentProtocols = new List<ASSIGNMENT_PROTOCOL_TYPE>();
                foreach (var protocol in assignmentProtocol.Value)
                {
                    // Math.Log returns a double, and the cast truncates it toward zero. A value
                    // with more than one bit set, such as 12 (about 3.58), therefore maps to the
                    // lower bit's ordinal, 3.
                    var soapAssignmentType = (ASSIGNMENT_PROTOCOL_TYPE)Math.Log((int)protocol, 2);
                    domainAssignmentProtocols.Add(soapAssignmentType);
                }
                retval.Add(new CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY
                {
                    certificate = (DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)installationArea,
                    protocol = domainAssignmentProtocols.Any() ? domainAssignmentProtocols.ToArray() : new ASSIGNMENT_PROTOCOL_TYPE[1]
                });
            }
            return retval.ToArray();
        }


        #region ModelSpecific controllers
        /// <summary>
        /// Checks checkIfUserIsAdminBRAVALIA.
        /// </summary>
        /// <param name="token">The AuthenticationAuthorizationService token.</param>
        /// <param name="BasedModelName">The based model name.</param>
        private bool checkIfUserIsAdminBRAVALIA(USERTOKEN_ENTRY token, string BasedModelName)
        {
            // Returns true only when the user is confirmed as an administrator. A null token, a
            // failed or non-administrator user lookup, or any exception during the check all give
            // false.
            if (token == null)
            {
                logger.LogError( "SoapCertificateController.checkIfUserIsAdminBRAVALIA(): userToken is NULL");
                return false;
            }
            try
            {
                bool supportGetUserInformation = false;
                // The inner try keeps a failed capability read from ending the check.
                // supportGetUserInformation then stays false, and the fallback path below is used.
                try
                {

                    RequestResult result = null;
                    // Unlike the other property reads in this file, the controller here is looked
                    // up by model name alone, without adaptor parameters.
                    var kmDeviceController = VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(BasedModelName);
                    result = (RequestResult)kmDeviceController.GetProperty(2108252);
                    if (result != null && !result.isError())
                    {
                        if (result.VectorValue != null)
                        {
                            // Only the first vector element is checked, and it must equal "Yes"
                            // exactly.
                            supportGetUserInformation = result.VectorValue[0].ToString() == "Yes";
                        }
                    }
                }
                catch (Exception e)
                {
                    
                    logger.LogError( "SoapCertificateController.checkIfUserIsAdminBRAVALIA(): cannot check XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM. Exception caught: \n{0}", e);
                }


                // When the device can report user details, the access level from
                // get_user_information decides the result. Both a non-success result and a
                // non-ADMINISTRATOR level return false.
                if (supportGetUserInformation)
                {
                    logger.LogDebug( "SoapCertificateController.checkIfUserIsAdminBRAVALIA(): supportGetUserInformation");
                    get_user_informationRequest request = new get_user_informationRequest();
                    request.usertoken = token;

                    var statusResponse = authenticationAuthorizationService.get_user_information(request);
                    if (statusResponse.result != VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.SUCCESS)
                    {
                        logger.LogInformation( "SoapCertificateController.checkIfUserIsAdminBRAVALIA(): statusResponse.result = {0}", statusResponse.result);
                        return false;
                    }
                    else if (statusResponse.user_information.access_level != ACCESS_LEVEL_TYPE.ADMINISTRATOR)
                    {
                        logger.LogInformation( "SoapCertificateController.checkIfUserIsAdminBRAVALIA(): user_information.access_level = {0}", statusResponse.result);
                        return false;
                    }
                }
                else
                {
                    // Without user-information support, rights are inferred from whether the
                    // privileged network-setting read succeeds. The response is ignored; only an
                    // exception, caught below, turns the result to false.
                    logger.LogDebug( "SoapCertificateController.checkIfUserIsAdminBRAVALIA(): Check whether the user is admin using get_network_setting method");
                    get_network_settingRequest request = new get_network_settingRequest
                    {
                        type = NETWORK_SETTING_ENTRY_TYPE.SN_CHECK_A_PROXY_SERVER
                    };
                    // Use authenticationsession from other service and asign to current service by cloning an object value as like the class is different heace we cant asign
                    deviceSettingManagement.UserToken.token = token.token;

                    deviceSettingManagement.get_network_setting(request);
                }
                return true;
            }
            catch (Exception e)
            {
                logger.LogError( "SoapCertificateController.checkIfUserIsAdminBRAVALIA(): Exception caught:", e);
            }
            return false;
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns the file's bytes and sets fileName to the name part of the path, so
        /// "certs/device.pem" gives "device.pem". fileName is left untouched when the file is
        /// missing or cannot be read.
        /// </summary>
        protected byte[] ReadFromFile(string filePath, ref string fileName)
        {
            logger.LogDebug( "BaseCertificateSetupController.ReadFromFile(): Started");
            logger.LogInformation( "BaseCertificateSetupController.ReadFromFile(): filePath = {0}", filePath);

            try
            {
                FileInfo fi = new FileInfo(filePath);
                // A missing file throws CertificateControllerException with
                // COMMON_CERT_FILE_NOT_EXISTS. The catch right after rethrows it as is, so the
                // general catch does not wrap it a second time.
                if (fi.Exists)
                {
                    fileName = fi.Name;
                    logger.LogInformation( "BaseCertificateSetupController.ReadFromFile(): Filename = {0}", fileName);

                    byte[] retval = File.ReadAllBytes(filePath);

                    logger.LogInformation( "BaseCertificateSetupController.ReadFromFile(): File read OK. Length = {0}", retval.Length);

                    return retval;
                }
                else
                {
                    logger.LogWarning( "BaseCertificateSetupController.ReadFromFile(): File does not exists: {0}", filePath);
                    throw new CertificateControllerException(OperationStatusInfo.COMMON_CERT_FILE_NOT_EXISTS);
                }
            }
            catch (CertificateControllerException e)
            {
                logger.LogError( "BaseCertificateSetupController.ReadFromFile(): CertificateControllerException caught: \n{0}", e);
                throw;
            }
            catch (Exception e)
            {
                logger.LogError( "BaseCertificateSetupController.ReadFromFile(): Exception caught: \n{0}", e);
                throw new CertificateControllerException(OperationStatusInfo.COMMON_CERT_FILE_NOT_EXISTS, e:e);
            }

        }

        private void SetNetworkCredential(IEnumerable<CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY> certificateAndProtocolCombinationEntries)
        {
            // Only NETWORK_CREDENTIALS entries matter here. Because of the short-circuit, the
            // device is queried for secure-protocol state only when at least one such entry
            // exists, and exceptions from that query propagate to the caller.
            var entries = certificateAndProtocolCombinationEntries.Where(x => x.certificate == DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.NETWORK_CREDENTIALS).ToArray();
            if (entries.Any() && !IsSecuredProtocolEnabled())
            {
                // When secure protocol is off, the matching entries are passed on for logging.
                // This method changes nothing on the device.
                LogNetworkCredentialsWithoutSecureProtocol(entries);
            }
        }


    }
}
