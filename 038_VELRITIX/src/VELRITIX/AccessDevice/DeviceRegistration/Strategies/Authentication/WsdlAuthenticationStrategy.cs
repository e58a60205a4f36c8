/*
 * Logs in to the device's SOAP authentication service and returns the response together with the
 * scheme that worked. The public GetToken tries the scheme set in the device's adaptor parameters
 * first and then the other one. The private overload turns any exception into a null response. A
 * response that arrives but has a non-OK result code becomes a DeviceRegistrationException through
 * ErrorConverter.
 */
using OBROVIK.Utility.Ioc;
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using BRAVALIA.PasswordEncrypt;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Authentication
{
    /// <summary>
    /// Provides the methods to login to device WSDL.
    /// Contains an algorithm of login to WSDL.
    /// </summary>
    internal class WsdlAuthenticationStrategy : AuthenticationStrategy
    {
        #region Fields

        private readonly Lazy<ILogger<WsdlAuthenticationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlAuthenticationStrategy>>();

        #endregion

        #region Constructor

        public WsdlAuthenticationStrategy(RegistrationDevice device) : base(device) { }

        #endregion

        #region Public Instance/Static Methods/Properties

        /// <summary>
        /// Allow to get token and return a authentication result.
        /// </summary>
        /// <param name="device">The <see cref="RegistrationDevice"/> device.</param>
        /// <returns>The <see cref="WsdlAuthenticationResult"/> authentication result.</returns>
        public static WsdlAuthenticationResult GetToken(RegistrationDevice device)
        {
            // Convenience wrapper that builds a strategy for the device and runs one login.
            var strategy = new WsdlAuthenticationStrategy(device);
            return strategy.GetToken();
        }

        /// <summary>
        /// Execute the algorithm and return a autentication result.
        /// </summary>
        /// <returns>The authentication result.</returns>
        /// <exception cref="DeviceRegistrationException">
        /// Thrown when fail to get the token.
        /// </exception>
        public WsdlAuthenticationResult GetToken()
        {
            // The configured scheme is tried first. For example, if IsUseSSL is false, plain HTTP
            // is tried first and HTTPS second.
            bool useSsl = Device.AdaptorParams.IsUseSSL;

            login_systemResponse response = GetToken(useSsl);
            if (response == null)
            {
                // useSsl is flipped in place, so the result reports the scheme of the response
                // that was actually used.
                response = GetToken(useSsl = !useSsl);
            }

            // Null here means both schemes threw, and the details have already been logged at
            // debug level.
            if (response == null)
            {
                _logger.Value.LogDebug($"GetToken() failed, response=null: Device:{Device.Id}");
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Authorization_Failed);
            }

            // A reply with a non-OK code is not retried on the other scheme.
            if (response.result != RESULT_CODE_TYPE.OK)
            {
                _logger.Value.LogDebug($"GetToken() failed: Device:{Device.Id}, response.result={response.result}");
                throw new DeviceRegistrationException(ErrorConverter.Convert(response.result));
            }
            _logger.Value.LogDebug("GetToken() succeeded");

            return new WsdlAuthenticationResult(response, useSsl);
        }

        #endregion

        #region Private Instance Methods/Priperties
        private login_systemResponse GetToken(bool useSsl)
        {
            // A new service instance per call; WsdlDeviceStrategy rewrites the service's default
            // URL for this device and scheme.
            var service = new AuthenticationAuthorizationService();
            service.Url = WsdlDeviceStrategy.GetUrl(Device, service.Url, useSsl);
            // Timeout in milliseconds, 10 seconds per attempt.
            service.Timeout = 10000;
            var request = BuildLoginRequest();
            try
            {
                // Any exception, including a timeout, gives null, and the caller reads that as
                // "try the other scheme".
                return service.login_system(request);
            }
            catch (Exception e)
            {
                _logger.Value.LogDebug($"GetToken() failed: Device:{Device.Id}, useSsl:{useSsl} : {e}");
                return null;
            }
        }

        private login_systemRequest BuildLoginRequest()
        {
            // Dedicated WSDL credentials, when present, replace the adaptor's login user name and
            // password.
            return Device.WsdlCredentials == null
                ? BuildLoginRequest(Device.AdaptorParams.LoginUserName, Device.AdaptorParams.LoginPassword)
                : BuildLoginRequest(Device.WsdlCredentials.UserName, Device.WsdlCredentials.Password);
        }

        private login_systemRequest BuildLoginRequest(string login, string password)
        {
            var enc = new PasswordEncrypt();
            // The password is sent only in the form produced by PasswordEncrypt from the login and
            // the password, never as given.
            string encodedPassword = enc.getPasswordString(login, password);
            // authentication_methodSpecified must be true, or the XML serializer leaves
            // authentication_method out of the request.
            return new login_systemRequest()
            {
                userid = login,
                password = encodedPassword,
                authentication_method = AUTHENTICATION_TYPE.EP_USER,
                authentication_methodSpecified = true
            };
        }
        #endregion
    }
}
