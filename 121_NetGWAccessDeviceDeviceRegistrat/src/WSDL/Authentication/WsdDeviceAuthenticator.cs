/*
 * Logs in to one device's SOAP authentication service with local WSD credentials and returns the
 * user token on success. Authenticate first points the service at the device's SOAP address, then
 * sends the login request. A failed result or a thrown call is logged at debug level and becomes
 * null, which lets a composed authenticator try the next one.
 */
using System;
using BRAVALIA.PasswordEncrypt;
using Microsoft.Extensions.Logging;
using NetGW.AccessDevice.DeviceRegistration.WSDL.Authentication.Models;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.Utility.DomainModel.Device;

namespace NetGW.AccessDevice.DeviceRegistration.WSDL.Authentication
{
    /// <summary>
    /// Logs in to one device with one pair of WSD credentials.
    /// </summary>
    internal class WsdDeviceAuthenticator : IWsdDeviceAuthenticator
    {
        /// <summary>
        /// The base URL expected in the service's Url. Authenticate swaps it for the device's SOAP
        /// URI.
        /// </summary>
        private const string SoapUrlPlaceholder = "http://127.0.0.1:9090";

        private readonly string deviceId;
        private readonly DeviceAdaptorParams deviceAdaptor;
        private readonly WsdCredentials wsdCredentials;
        private readonly IAuthenticationAuthorizationService auth;
        private readonly ILogger<WsdDeviceAuthenticator> logger;

        public WsdDeviceAuthenticator(string deviceId, DeviceAdaptorParams deviceAdaptor, WsdCredentials wsdCredentials,
            IAuthenticationAuthorizationService auth, ILogger<WsdDeviceAuthenticator> logger)
        {
            this.deviceId = deviceId;
            // The adaptor, the credentials and the service are required. deviceId appears only in
            // log text, and logger is always called with ?., so both may be null.
            this.deviceAdaptor = deviceAdaptor ?? throw new ArgumentNullException(nameof(deviceAdaptor));
            this.wsdCredentials = wsdCredentials ?? throw new ArgumentNullException(nameof(wsdCredentials));
            this.auth = auth ?? throw new ArgumentNullException(nameof(auth));
            this.logger = logger;
        }

        public USERTOKEN_ENTRY Authenticate()
        {
            // These two steps sit outside the try, so an exception from them reaches the caller
            // instead of becoming null. Replace changes only a Url that still holds the
            // placeholder, and later calls leave the Url as it is.
            var soapParams = AdaptorParams.GetSoapParams(this.deviceAdaptor);
            this.auth.Url = this.auth.Url.Replace(SoapUrlPlaceholder, soapParams.Uri);

            // The password field carries PasswordEncrypt's string for this login and password.
            // Local authentication is chosen explicitly, and its Specified flag is set so the
            // serializer includes the method.
            var request = new login_systemRequest
            {
                userid = this.wsdCredentials.Login,
                password = new PasswordEncrypt().getPasswordString(this.wsdCredentials.Login, this.wsdCredentials.Password),
                authentication_method = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION,
                authentication_methodSpecified = true
            };

            try
            {
                var response = this.auth.login_system(request);
                // Any result other than SUCCESS counts as a failed login. The result code is
                // logged and null returned.
                if (response.result == RESULT_CODE_TYPE.SUCCESS)
                {
                    return response.usertoken;
                }

                this.logger?.LogDebug($"Authenticate() failed: Device:{this.deviceId}, result={response.result}");
            }
            catch (Exception e)
            {
                // SOAP faults, transport errors and a null response all land here and yield null
                // rather than an exception.
                this.logger?.LogDebug($"Authenticate() failed: Device:{this.deviceId}: {e.Message}");
            }

            return null;
        }
    }
}
