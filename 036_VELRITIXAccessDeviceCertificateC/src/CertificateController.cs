/*
 * Reads and imports device certificates over SOAP for one device, turning every failure into an
 * OperationStatusInfo code. The constructor builds four SOAP clients, points their URLs at the
 * device, gives each the configured timeout and gets a login controller. Each public method first
 * checks the login and puts a user token on the certificate client, then does its work, and always
 * closes the device connection in a finally block. GetImportedCertificates also refreshes the
 * feature flags as it goes. It reports errors by throwing a CertificateControllerException, while
 * ImportDeviceCertificate returns the status code instead.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Constants.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.UsageServiceManagement.AuthenticationSettings;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.Utility.DomainModel.Device.CertificateController;

#endregion

namespace VELRITIX.AccessDevice.CertificateController
{
    using DeviceControllerException = DeviceControllerTimeoutException;
    using ICertificateService = ICertificateManagementService;
    using CertificateWrapper = global::VELRITIX.Utility.DomainModel.Device.Certificates.Models.CertificateWrapper;
    using CertificateHelper = global::VELRITIX.Utility.DomainModel.Device.Certificates.Models.CertificateHelper;
    using Utility.DomainModel.Device.Certificates;
    using CertificateControllerException = Utility.DomainModel.Device.Certificates.Exceptions.CertificateControllerException;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.Utility.Common.Security;
    using OBROVIK.Utility.Common.Security.Models;
    using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
    using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.RESULT_CODE_TYPE;

    public partial class CertificateController : ICertificateController
    {
        /// <summary>
        /// Resolved from the IoC container only on the first Log() call, so building a controller
        /// does not need logging to be registered yet.
        /// </summary>
        private readonly Lazy<ILogger<ICertificateController>> _logger = IoC.Instance().GetLazy<ILogger<ICertificateController>>();
        private ILogger<ICertificateController> Log() => _logger.Value;

        private const string ProtocolValidationErrorMessage = "Validation constraint violation: data type mismatch  in element 'ns1:protocol'";

        /// <summary>
        /// SOAP client used for every certificate call; both public methods set its UserToken
        /// before they use it.
        /// </summary>
        private readonly ICertificateService _soapCertificateService;
        private readonly IDeviceSettingService _soapUgv33Service;
        private readonly IAuthenticationAuthorizationService _soapAuthService;
        private readonly IDeviceInformationService _soapDeviceInfoService;
        private readonly SoapParams _soapParams;
        private readonly AdaptorParams _adaptorParams;

        /// <summary>
        /// Kept for BasedModelName, which picks the device controller in the feature probes and the
        /// import support check.
        /// </summary>
        private CommunicationSettings settings;

        /// <summary>
        /// Set once in the constructor from the adaptor parameters and model name, with an empty
        /// string as the third argument.
        /// </summary>
        private VELRITIX.AccessDevice.DeviceController.LoginController.ILoginController loginController;

        /// <summary>
        /// Refreshed on each GetImportedCertificates call, just before the feature probes run.
        /// </summary>
        public bool IsUG_33_Activated { get; private set; }

        /// <summary>
        /// True only when the device's DSM attribute reads back without error as a non-null value
        /// other than "NotSupported". If the probe throws, GetImportedCertificates leaves the
        /// previous value in place.
        /// </summary>
        public bool DSMScanSupported { get; private set; }

        /// <summary>
        /// Set by the same probe pattern as DSMScanSupported, using the REST-over-SSL attribute.
        /// </summary>
        public bool RestOverSslSupported { get; private set; }

        /// <summary>
        /// Set by the same probe pattern, using the VNC RFB-over-SSL attribute.
        /// </summary>
        public bool VncOverSslSupported { get; private set; }

        /// <summary>
        /// Set by the same probe pattern, using the enhanced VNC RFB-over-SSL attribute.
        /// </summary>
        public bool EnhancedVncOverSslSupported { get; private set; }

        public bool EsclOverSslSupported { get; private set; }

        public bool WifiSupported { get; private set; }

        public bool SMimeSupported { get; private set; }

        public bool SyslogSupported { get; private set; }

        /// <summary>
        /// Certificate controller
        /// </summary>
        /// <param name="communicationSettings"></param>
        public CertificateController(CommunicationSettings communicationSettings)
        {
            // Kept so later calls can reach BasedModelName; the SOAP and adaptor parameters are
            // copied into their own fields below.
            settings = communicationSettings;

            _soapCertificateService = new CertificateManagementService();
            _soapAuthService = new AuthenticationAuthorizationService();
            _soapUgv33Service = new DeviceSettingService();
            _soapDeviceInfoService = new DeviceInformationService();
            // Built field by field from the adaptor's SOAP settings, so the HTTPS override below
            // changes this copy and not communicationSettings.
            _soapParams = new SoapParams(communicationSettings.AdaptorParams.AdaptorSoapParams.Address,
                communicationSettings.AdaptorParams.AdaptorSoapParams.IsUseSoap,
                communicationSettings.AdaptorParams.AdaptorSoapParams.IsUseSSL,
                communicationSettings.AdaptorParams.AdaptorSoapParams.SoapPort,
                communicationSettings.AdaptorParams.AdaptorSoapParams.SoapTimeout,
                communicationSettings.AdaptorParams.AdaptorSoapParams.User,
                communicationSettings.AdaptorParams.AdaptorSoapParams.Password,
                communicationSettings.AdaptorParams.AdaptorSoapParams.Version,
                communicationSettings.AdaptorParams.AdaptorSoapParams.VersionSystem);
            // The same adaptor parameters go to the login controller and to every
            // DeviceController.GetController call in the feature probes.
            _adaptorParams = communicationSettings.AdaptorParams;
            // UseHttps overrides the adaptor's own SSL flag and port with SSL on port 9091. This
            // runs before the client URLs below are built from _soapParams.Uri.
            if (communicationSettings.UseHttps)
            {
                _soapParams.IsUseSSL = true;
                _soapParams.SoapPort = 9091;
            }

            // Made once per CertificateController, so all calls on this instance share it.
            loginController = LoginController.GetLoginController(_adaptorParams, communicationSettings.BasedModelName, string.Empty);

            // Soap Setup                                      
            _soapCertificateService.Url = _soapCertificateService.Url.Replace("http://localhost", _soapParams.Uri);
            // The same SoapTimeout is given to all four clients.
            _soapCertificateService.Timeout = _soapParams.SoapTimeout;

            _soapAuthService.Url = _soapAuthService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _soapAuthService.Timeout = _soapParams.SoapTimeout;

            _soapUgv33Service.Url = _soapUgv33Service.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _soapUgv33Service.Timeout = _soapParams.SoapTimeout;

            _soapDeviceInfoService.Url = _soapDeviceInfoService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _soapDeviceInfoService.Timeout = _soapParams.SoapTimeout;

            // Logs the final certificate service URL so you can check the prefix replacement.
            Log().LogInformation("SoapCertificateController.SoapCertificateController(): Created soap service with URL = {0}",
                    _soapCertificateService.Url);
        }

        /// <summary>
        /// Get all imported certificates
        /// </summary>
        /// <returns>All imported certificates</returns>
        public List<CertificateWrapper> GetImportedCertificates()
        {
            Log().LogDebug("SoapCertificateController.GetImportedCertificates(): Started");

            // Starts empty, is replaced by the device certificate list, and then gets one entry
            // per root certificate status appended.
            var importedCertificates = new List<CertificateWrapper>();

            try
            {

                // The access-denied exception thrown here goes through the
                // CertificateControllerException handler below, so it reaches the caller
                // unchanged, and the finally block still closes the connection.
                if (!this.CheckLoginDevice())
                {
                    throw new CertificateControllerException(OperationStatusInfo.STATUS_ACCESS_DENIED);
                }

                // get user token
                _soapCertificateService.UserToken = this.CreateToken();

                // check if UG-33 is activated
                Log().LogDebug("SoapCertificateController.GetImportedCertificates(): Check if UG-33 is activated");
                // Done before the feature probes, so this flag is refreshed even if a later step
                // throws.
                this.IsUG_33_Activated = this.CheckUg33();

                // DSM Scan
                try
                {
                    // Each probe has its own try block, so one failing attribute read is only
                    // logged and does not stop the listing. For example, "NotSupported" gives
                    // false, any other string (even an empty one) gives true, and a null result or
                    // an error result gives false.
                    bool result = false;
                    // Looks up a device controller for the model on every probe. If the property
                    // is not a RequestResult, the cast throws and the catch below logs it.
                    RequestResult requestResult = (RequestResult)DeviceController.DeviceController.GetController(this.settings.BasedModelName, this._adaptorParams).GetProperty(DeviceProps.XML_KMWS_DSM_ATTRIB);
                    if (requestResult != null && !requestResult.isError())
                    {
                        if (requestResult.StringValue != null && !requestResult.StringValue.Equals("NotSupported"))
                        {
                            result = true;
                        }
                    }
                    this.DSMScanSupported = result;
                }
                catch (Exception ex)
                {
                    // Failure here is not rethrown, so DSMScanSupported keeps whatever value it
                    // had before this call.
                    Log().LogError("SoapCertificateController.GetImportedCertificates(): Cannot check XML_KMWS_DSM_ATTRIB. Exception caught: {0}", ex);
                }

                //REST over SSL
                try
                {
                    bool result = false;
                    // Same pattern as the DSM probe, for the REST-over-SSL attribute.
                    RequestResult requestResult = (RequestResult)DeviceController.DeviceController.GetController(this.settings.BasedModelName, this._adaptorParams).GetProperty(DeviceProps.KMWS_REST_OVER_SSL_ATTRIB);
                    if (requestResult != null && !requestResult.isError())
                    {
                        if (requestResult.StringValue != null && !requestResult.StringValue.Equals("NotSupported"))
                        {
                            result = true;
                        }
                    }
                    this.RestOverSslSupported = result;
                }
                catch (Exception ex)
                {
                    Log().LogError("SoapCertificateController.GetImportedCertificates(): Cannot check KMWS_REST_OVER_SSL_ATTRIB. Exception caught:", ex);
                }

                //VNC over SSL
                try
                {
                    bool result = false;
                    // Same pattern, for the VNC RFB-over-SSL attribute.
                    RequestResult requestResult = (RequestResult)DeviceController.DeviceController.GetController(this.settings.BasedModelName, this._adaptorParams).GetProperty(DeviceProps.XML_VNC_RFB_OVER_SSL_ATTRIB);
                    if (requestResult != null && !requestResult.isError())
                    {
                        if (requestResult.StringValue != null && !requestResult.StringValue.Equals("NotSupported"))
                        {
                            result = true;
                        }
                    }
                    this.VncOverSslSupported = result;
                }
                catch (Exception ex)
                {
                    Log().LogError("SoapCertificateController.GetImportedCertificates(): Cannot check XML_VNC_RFB_OVER_SSL_ATTRIB. Exception caught:", ex);
                }

                //Enhanced VNC RFB over SSL
                try
                {
                    bool result = false;
                    // Same pattern, for the enhanced VNC RFB-over-SSL attribute.
                    RequestResult requestResult = (RequestResult)DeviceController.DeviceController.GetController(this.settings.BasedModelName, this._adaptorParams).GetProperty(DeviceProps.XML_KMWS_ENHANCED_VNC_RFB_OVER_SSL_ATTRIB);
                    if (requestResult != null && !requestResult.isError())
                    {
                        if (requestResult.StringValue != null && !requestResult.StringValue.Equals("NotSupported"))
                        {
                            result = true;
                        }
                    }
                    this.EnhancedVncOverSslSupported = result;
                }
                catch (Exception ex)
                {
                    Log().LogError("SoapCertificateController.GetImportedCertificates(): Cannot check XML_KMWS_ENHANCED_VNC_RFB_OVER_SSL_ATTRIB. Exception caught:", ex);
                }

                //get device certificate status
                CommunicationHelper.CheckXmlVncAttribute(this.settings.BasedModelName, 
                    this._adaptorParams);
                CommunicationHelper.CheckIsMfpWithScanType2(this.settings.BasedModelName, 
                    this._adaptorParams);
                CommunicationHelper.CheckIsOmniMachine(this.settings.BasedModelName,
                    this._adaptorParams);
                CommunicationHelper.CheckPlatformInfo(this.settings.BasedModelName,
                    this._adaptorParams);
                // The device certificate status must come back OK before root certificates are
                // read. Any other result stops the method with a database operation error.
                var device_certificate_status_response = _soapCertificateService.get_device_certificate_status(
                    new get_device_certificate_statusRequest());

                if (device_certificate_status_response.result == RESULT_CODE_TYPE.OK)
                {
                    // Replaces the empty list with the processed device certificates; the false
                    // argument is passed as given.
                    importedCertificates = ProcessImportedCertificates(_soapCertificateService,
                    device_certificate_status_response, false);
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.STATUS_DATABASE_OPERATION_ERROR);
                }

                //get root certificate status
                var root_certificate_status_response = _soapCertificateService.get_root_certificate_status(
                    new get_root_certificate_statusRequest());

                // As with device certificates, a non-OK result throws a database operation error
                // and discards the device certificates already gathered.
                if (root_certificate_status_response.result == RESULT_CODE_TYPE.OK)
                {
                    // Each status entry adds exactly one SYSTEM_ROOT wrapper. For example, three
                    // entries give three wrappers, whether each is enabled, enabled but
                    // unreadable, or not enabled.
                    foreach (var certificate_status_entry in root_certificate_status_response.information)
                    {
                        if (certificate_status_entry.status == CERTIFICATE_STATUS_TYPE.ENABLED)
                        {
                            // View data is requested one installation area at a time, and only for
                            // enabled entries.
                            var request_root_cert = new get_root_certificate_view_dataRequest();
                            request_root_cert.installation_area = certificate_status_entry.installation_area;
                            get_root_certificate_view_dataResponse response_root_cert = _soapCertificateService.get_root_certificate_view_data(request_root_cert);

                            if (response_root_cert.result == RESULT_CODE_TYPE.OK)
                            {
                                // Full wrapper: status and area come from the status entry, and
                                // the certificate data comes from the view response.
                                var certWrapper = new CertificateWrapper(
                                    CertificateType.SYSTEM_ROOT,
                                    ToDomain(certificate_status_entry.status),
                                    ToDomain(certificate_status_entry.installation_area)
                                    );

                                // Parses the raw bytes from the view response, which fills both
                                // the X509 certificate and the encoded content string.
                                var certificateHelper = new CertificateHelper(response_root_cert.data.Value);
                                certWrapper.Certificate = certificateHelper.GetX509Certificate();
                                certWrapper.Content = certificateHelper.X64EncodedString;
                                // Expiration comes from the status entry, not from the parsed
                                // certificate.
                                certWrapper.Expiration = certificate_status_entry.expiration;
                                importedCertificates.Add(certWrapper);
                            }
                            else
                            {
                                // If the view data can't be read, the wrapper is reported as
                                // DISABLED even though the device listed it as enabled.
                                var certWrapper = new CertificateWrapper(
                                    CertificateType.SYSTEM_ROOT,
                                    CertificateStatusType.DISABLED,
                                    ToDomain(certificate_status_entry.installation_area)
                                    );
                                importedCertificates.Add(certWrapper);
                            }
                        }
                        else
                        {
                            // We have to keep track of the status also if not enabled
                            var certWrapper = new CertificateWrapper(
                                    CertificateType.SYSTEM_ROOT,
                                    CertificateStatusType.DISABLED,
                                    ToDomain(certificate_status_entry.installation_area)
                                    );
                            // Keeps the installation area in the list for a not-enabled root
                            // entry, without certificate data.
                            importedCertificates.Add(certWrapper);
                        }
                    }
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.STATUS_DATABASE_OPERATION_ERROR);
                }
            }
            catch (ProtocolViolationException exProtocol)
            {
                // A protocol violation during any SOAP call is reported to the caller as a
                // communication error.
                Log().LogError("SoapCertificateController.GetImportedCertificates(): ProtocolViolationException caught:\n{0}", exProtocol);
                throw new CertificateControllerException(OperationStatusInfo.STATUS_COMMUNICATION_ERROR);
            }
            catch (CertificateControllerException ex)
            {
                // Covers the access-denied and database errors thrown above, which keep their own
                // status code.
                Log().LogError("SoapCertificateController.GetImportedCertificates(): CertificateControllerException caught: \n{0}", ex);
                throw ex;
            }
            catch (DeviceControllerException ex)
            {
                // A device controller timeout escaping the probes' own handlers or the helper
                // checks becomes STATUS_TIMEOUT.
                Log().LogError(ex, "SoapCertificateController.GetImportedCertificates(): Device controller timeout exception occurred.");
                throw new CertificateControllerException(OperationStatusInfo.STATUS_TIMEOUT);
            }
            catch (Exception ex)
            {
                // Any other failure becomes STATUS_GENERAL_ERROR; the original exception is only
                // logged.
                Log().LogError("SoapCertificateController.GetImportedCertificates(): Exception caught \n{0}", ex);
                throw new CertificateControllerException(OperationStatusInfo.STATUS_GENERAL_ERROR);
            }
            finally
            {
                // closing connection
                this.CloseDeviceConnection();
            }

            // Reached only when no exception occurred; by this point the finally block has already
            // closed the connection.
            return importedCertificates;
        }
        

        /// <summary>
        /// Import a certificate onto the device
        /// </summary>
        /// <param name="certStream">The certificate to import as stream</param>
        /// <param name="password">The password to access a private key certificate</param>
        /// <returns>An TaskManager OperationStatusInfo set that indicating the result of the operation</returns>
        public OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password,
                DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            Log().LogDebug("SoapCertificateController.ImportDeviceCertificate(): Started");
            // The password goes through LogProtector.Protect before logging; the plain value is
            // used only in the SOAP request.
            Log().LogInformation("SoapCertificateController.ImportDeviceCertificate(): password = {1}", LogProtector.Protect(password));
            // Stays STATUS_GENERAL_ERROR if the device answers with a result code that none of the
            // checks below map.
            var result = OperationStatusInfo.STATUS_GENERAL_ERROR;
            

            try
            {
                // Unlike GetImportedCertificates, failures here end up as a returned status,
                // because the outer handlers set result and do not rethrow.
                if (!this.CheckLoginDevice())
                {
                    throw new CertificateControllerException(OperationStatusInfo.STATUS_ACCESS_DENIED);
                }

                // get user token
                _soapCertificateService.UserToken = this.CreateToken();

                Log().LogDebug("SoapCertificateController.ImportDeviceCertificate(): CheckLoginDevice completed");

                try
                {
                    // Asks whether this model supports importing, using the token just set. If
                    // not, the import request is never sent.
                    if (this.CheckCertificateImportSupported(_soapCertificateService.UserToken, this.settings.BasedModelName))
                    {
                        Log().LogDebug("SoapCertificateController.ImportDeviceCertificate(): prepare import_ca_issued_certificateRequest");
                        // Create soap request
                        var request = new import_ca_issued_certificateRequest();
                        request.installation_area = installationArea;
                        request.data = new BINARY_DATA_TYPE();
                        // Reads the whole stream into memory before sending; the stream is neither
                        // rewound nor disposed here.
                        byte[] data = ReadStreamToByteArray(certStream);
                        request.data.Value = data;
                        // The password goes along with the certificate data so the device can open
                        // a certificate that has a private key.
                        request.password = password;

                        // import the certificate
                        Log().LogDebug(
                            "SoapCertificateController.ImportDeviceCertificate(): Sending import_ca_issued_certificateRequest");
                        // One SOAP call does the import; its result code is the only thing that
                        // decides the returned status.
                        import_ca_issued_certificateResponse response = _soapCertificateService.import_ca_issued_certificate(request);
                        Log().LogDebug(
                            "SoapCertificateController.ImportDeviceCertificate(): import_ca_issued_certificateResponse received: {0}", response.result);

                        // These checks compare the same single result value, so at most one of
                        // them matches. For example, CERT_EXPIRED gives
                        // STATUS_CERTIFICATE_EXPIRED, and an unmapped code leaves
                        // STATUS_GENERAL_ERROR.
                        if (response.result == RESULT_CODE_TYPE.OK)
                        {
                            result = OperationStatusInfo.STATUS_OPERATION_OK;
                        }

                        if (response.result == RESULT_CODE_TYPE.UNABLE_TO_REGISTER_INVALID_CERT)
                        {
                            result = OperationStatusInfo.STATUS_CERTIFICATE_INVALID;
                        }

                        if (response.result == RESULT_CODE_TYPE.CERT_XML_INFO_NUM_EXCEEDS_MAX)
                        {
                            result = OperationStatusInfo.STATUS_MAX_NUMBER_OF_IMPORTED_CERTIFICATES_EXCEEDS;
                        }

                        if (response.result == RESULT_CODE_TYPE.CERT_EXPIRED)
                        {
                            result = OperationStatusInfo.STATUS_CERTIFICATE_EXPIRED;
                        }
                    }
                    else
                    {
                        // Thrown as a CertificateControllerException, so the outer handler returns
                        // STATUS_OPERATION_ERROR as the result.
                        throw new CertificateControllerException(OperationStatusInfo.STATUS_OPERATION_ERROR);
                    }
                }
                catch (Exception ex)
                {
                    // Every inner failure is logged here and rethrown unchanged with throw, so the
                    // outer handlers still see the original exception type.
                    Log().LogError("SoapCertificateController.ImportDeviceCertificate(): Exception (1) caught:\n{0}", ex);
                    throw;
                }
            }
            catch (ProtocolViolationException exProtocol)
            {
                Log().LogError("SoapCertificateController.ImportDeviceCertificate(): ProtocolViolationException caught:\n{0}", exProtocol);

                // A protocol violation is returned as a communication error, not thrown.
                result = OperationStatusInfo.STATUS_COMMUNICATION_ERROR;
            }
            catch (CertificateControllerException ex)
            {
                Log().LogError("SoapCertificateController.ImportDeviceCertificate(): CertificateControllerException caught:\n{0}", ex);
                // The status carried by the exception becomes the return value, for example
                // STATUS_ACCESS_DENIED from the login check.
                result = ex.OperationResult;
            }
            catch (DeviceControllerException ex)
            {
                Log().LogError(ex, "DeleteDeviceCertificate(): Device controller timeout exception occurred.");
                // Returns at once, but the finally block still closes the device connection first.
                return OperationStatusInfo.STATUS_TIMEOUT;
            }
            catch (Exception ex)
            {
                Log().LogError("SoapCertificateController.ImportDeviceCertificate(): Exception (2) caught:\n{0}", ex);
                // Any other exception type ends as STATUS_GENERAL_ERROR.
                result = OperationStatusInfo.STATUS_GENERAL_ERROR;
            }
            finally
            {
                // closing connection
                this.CloseDeviceConnection();
            }

            // Logs the final status after the connection has been closed.
            Log().LogDebug("SoapCertificateController.ImportDeviceCertificate(): Finished. Returning = {0}", result);
            return result;
        }

    }
}
