/*
 * Logs in to a device's HTTP command center, in either the plain or the RX form, and reports
 * whether HTTPS was used. Authenticate tries the local, off and network login types in that order.
 * Each try goes through TryGetToken, which attempts HTTPS first and then HTTP. Login posts the
 * form built by the subclass and reads the access level from a "level" cookie. It counts the
 * response as successful only if its ETag contains the subclass's SuccessFile. Only an
 * Administrator level counts as a successful login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using NetGW.AccessDevice.DeviceRegistration.HTTP;
namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Authentication
{
    /// <summary>
    /// Provides the methods to login to device's CC or CCRX.
    /// Contains the algorithm of login to CC or CCRX.
    /// </summary>
    internal abstract class HttpAuthentificationStrategy : AuthenticationStrategy
    {
        #region Fields

        /// <summary>
        /// Applied to every login POST, so one login type can take up to about 20 seconds across
        /// its HTTPS and HTTP attempts.
        /// </summary>
        private static TimeSpan loginTimeout = TimeSpan.FromSeconds(10);

        private readonly Lazy<ILogger<HttpAuthentificationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpAuthentificationStrategy>>();

        #endregion

        #region Constructors

        protected HttpAuthentificationStrategy(RegistrationDevice device) : base(device) { }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Path that must appear in the login response's ETag for the login to count as accepted.
        /// </summary>
        protected abstract string SuccessFile { get; }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// The device's IsCcrx flag chooses the variant. The plain CC variant is the default.
        /// </summary>
        public static HttpAuthenticationResult Authenticate(RegistrationDevice device)
        {
            HttpAuthentificationStrategy authenticationStrategy = new HttpCcAuthenticationStrategy(device);
            if (device.IsCcrx)
            {
                authenticationStrategy = new HttpCcrxAuthenticationStrategy(device);
            }
            return authenticationStrategy.Authenticate();
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Execute the login algorithm and return a authentication result.
        /// Get token for CC or CCRX.
        /// </summary>
        /// <returns>The authentication result.</returns>
        /// <exception cref="DeviceRegistrationException">
        /// Thrown when fail to get the token.
        /// </exception>
        public virtual HttpAuthenticationResult Authenticate()
        {
            // Rejects the device only when both the command center password and the user name are
            // blank; one of them is enough to proceed.
            if (string.IsNullOrWhiteSpace(Device.AdaptorParams.CommandCenterPassword) &&
                string.IsNullOrWhiteSpace(Device.AdaptorParams.LoginUserName))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_InvalidPassword);
            }

            AccessLevel level = AccessLevel.Unknown;

            if (TryGetToken(Device.AdaptorParams.LoginUserName, Device.AdaptorParams.LoginPassword, LoginType.Local,
                    out level, out bool wasSslUsed))
            {
                return new HttpAuthenticationResult(wasSslUsed);
            }

            if (TryGetToken(Device.AdaptorParams.LoginUserName, Device.AdaptorParams.LoginPassword, LoginType.Off,
                    out level, out wasSslUsed))
            {
                return new HttpAuthenticationResult(wasSslUsed);
            }

            // If the off-mode attempt reached the device but gave only User rights, the network
            // login is skipped and access is denied at once.
            if (level == AccessLevel.User)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_Authorization_AccessDenied);
            }

            if (TryGetToken(Device.AdaptorParams.LoginUserName, Device.AdaptorParams.LoginPassword, LoginType.Network,
                    out level, out wasSslUsed))
            {
                return new HttpAuthenticationResult(wasSslUsed);
            }
            _logger.Value.LogDebug($"Authenticate(): failed, level:{level},  returning DeviceRegistrationException");

            // Maps the level from the last (network) attempt: User becomes AccessDenied,
            // NonAuthorized becomes Failed, anything else becomes UnknownError.
            throw new DeviceRegistrationException(GetError(level));
        }

        /// <summary>
        /// Parse level string to authority access level.
        /// </summary>
        /// <param name="level">The string of authority access level.</param>
        /// <returns>The authority access level.</returns>
        protected virtual AccessLevel ParseAccessLevel(string level, bool doesResponseSuccess)
        {
            // A rejected response always gives NonAuthorized, whatever the cookie holds. Otherwise
            // "1" or "3" gives Administrator, "2" gives User, and null or any other value gives
            // Unknown.
            if (!doesResponseSuccess)
            {
                return AccessLevel.NonAuthorized;
            }

            if (level == "1" || level == "3")
            {
                return AccessLevel.Administrator;
            }

            if (level == "2")
            {
                return AccessLevel.User;
            }

            return AccessLevel.Unknown;
        }

        /// <summary>
        /// Try to login and return authority access level.
        /// If the login over HTTPS fails, it is retried over HTTP.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="password">The password.</param>
        /// <param name="type">The login type.</param>
        /// <param name="level">The resulting authority access level.</param>
        /// <returns>True if login succeeded, otherwise - false.</returns>
        protected bool TryGetToken(string login, string password, LoginType type, out AccessLevel level, out bool wasSslUsed)
        {
            // Returns true only for Administrator. A User login returns false but still reports
            // its level, so callers can tell "denied" apart from "failed".
            bool result;
            try
            {
                // The assignment inside the argument sets the out flag before the call, so it
                // always matches the scheme of the attempt whose result is returned.
                level = Login(login, password, type, wasSslUsed = true);
                result = level.Equals(AccessLevel.Administrator);
            }
            catch (Exception e)
            {
                _logger.Value.LogDebug($"TryGetToken(): Login() https failed, retry for http: login:{login}, type:{type} \n {e}");
                try
                {
                    level = Login(login, password, type, wasSslUsed = false);
                    result = level.Equals(AccessLevel.Administrator);
                }
                catch (Exception ex)
                {
                     _logger.Value.LogDebug($"TryGetToken(): Login() http failed, login:{login}, type:{type} \n {ex}");
                    wasSslUsed = false;
                    // When both schemes fail, the result is reported as Unknown over HTTP, so the
                    // attempt maps to Http_Authorization_UnknownError.
                    level = AccessLevel.Unknown;
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Allow to get a <see cref="DeviceRegistrationError"/>
        /// that corresponds the input <see cref="AccessLevel"/>.
        /// </summary>
        /// <param name="level">The access level.</param>
        /// <returns>The <see cref="DeviceRegistrationError"/>.</returns>
        protected DeviceRegistrationError GetError(AccessLevel level)
        {
            switch (level)
            {
                case AccessLevel.User:
                    return DeviceRegistrationError.Http_Authorization_AccessDenied;
                case AccessLevel.NonAuthorized:
                    return DeviceRegistrationError.Http_Authorization_Failed;
                default:
                    return DeviceRegistrationError.Http_Authorization_UnknownError;
            }
        }

        private AccessLevel Login(string login, string password, LoginType type, bool useSsl)
        {
            // DeviceStrategy.GetUrl supplies the base address for the chosen scheme, and the
            // subclass appends its login path.
            string loginUrl = GetLoginUrl(DeviceStrategy.GetUrl(Device, useSsl));
            HttpResponseMessage response = CommandCenterHttpClient.Post(loginUrl, BuildRequestParameters(login, password, type), loginTimeout);
            _logger.Value.LogDebug($"Login() login:{login}, type:{type}, useSsl:{useSsl}, response.Code:{response.StatusCode}");
            response.EnsureSuccessStatusCode();
            // The cookie is read from the shared client's cookie container for the login URL, so
            // the cookie must come from this response or an earlier one to the same address.
            var levelCookie = CommandCenterHttpClient.CookieContainer.GetCookies(new Uri(loginUrl))["level"];
            // Gives null when the device set no "level" cookie.
            string levelString = levelCookie is { Name: "level" } ? levelCookie.Value : null;

            // If the response has no ETag this line throws, and TryGetToken treats that as a
            // failed attempt.
            bool doesResponseSuccess = response.Headers.ETag.Tag.Contains(SuccessFile);
            _logger.Value.LogDebug($"Login() login:{login}, type:{type}, useSsl:{useSsl}, levelString:{levelString}, doesResponseSuccess:{doesResponseSuccess}");
            return ParseAccessLevel(levelString, doesResponseSuccess);
        }

        protected abstract Dictionary<string, string> BuildRequestParameters(string login, string password, LoginType type);

        protected abstract string GetLoginUrl(string url);

        #endregion
    }
}
