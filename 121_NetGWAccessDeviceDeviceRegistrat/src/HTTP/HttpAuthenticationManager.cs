/*
 * Runs the login sequence against a device's web interface and leaves the form URL, form fields,
 * success page and level parsing to subclasses. Authenticate tries local, off and network logins
 * in that order. Each attempt posts over the configured scheme first and retries over SSL only if
 * a plain post throws. An attempt succeeds only when the level, parsed from the level cookie and
 * the ETag match, is Administrator, and the result records whether SSL was used. When every
 * attempt fails, the last access level chooses the error code that is thrown.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Logger;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using NetGW.AccessDevice.DeviceRegistration.Helpers;
using System;
using System.Collections.Generic;
using System.Net;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace NetGW.AccessDevice.DeviceRegistration.HTTP
{
    internal abstract class HttpAuthenticationManager
    {
        /// <summary>
        /// Passed to every login post, which is cancelled after 10 seconds.
        /// </summary>
        private static readonly TimeSpan _loginTimeout = TimeSpan.FromSeconds(10);
        private readonly ILogger<HttpAuthenticationManager> _logger
            = IoC.Instance().Get<ILogger<HttpAuthenticationManager>>();

        protected HttpAuthenticationManager(string deviceId, DeviceAdaptorParams adaptorParams)
        {
            this.DeviceId = deviceId;
            this.AdaptorParams = adaptorParams;
    }

        protected string DeviceId { get; }

        protected DeviceAdaptorParams AdaptorParams { get; }

        public virtual HttpAuthenticationResult Authenticate()
        {
            // Throws only when both are blank; the check reads the command-center password, while
            // the attempts below send the login user name and login password.
            if (string.IsNullOrWhiteSpace(this.AdaptorParams.CommandCenterPassword) &&
                string.IsNullOrWhiteSpace(this.AdaptorParams.LoginUserName))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_InvalidPassword);
            }

            // попытаемся вход от имени локального пользователя
            if (TryAuthenticate(this.AdaptorParams.LoginUserName, this.AdaptorParams.LoginPassword, LoginType.Local, out var level, out var useSsl))
                return new HttpAuthenticationResult(useSsl);

            // попытаемся зайти без логина
            if (TryAuthenticate(this.AdaptorParams.LoginUserName, this.AdaptorParams.LoginPassword, LoginType.Off, out level, out useSsl))
                return new HttpAuthenticationResult(useSsl);

            // если доступ был явно запрещен, дальше не идем
            if (level == HttpAccessLevel.User)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_Authorization_AccessDenied);
            }

            // пробуем зайти в режиме сетевого пользователя
            if (TryAuthenticate(this.AdaptorParams.LoginUserName, this.AdaptorParams.LoginPassword, LoginType.Network, out level, out useSsl))
                return new HttpAuthenticationResult(useSsl);

            this._logger.LogDebug($"Authenticate(): failed, access level = {level}, returning DeviceRegistrationException");
            // User maps to access denied and NonAuthorized to failed login; Unknown or any other
            // level maps to the unknown-error code.
            throw new DeviceRegistrationException(GetError(level));
        }

        protected abstract string SuccessFile { get; }

        /// <summary>
        /// The cookie is read only when the response matched the success page: "1" or "3" give
        /// Administrator, "2" gives User, and anything else, null included, gives Unknown. An
        /// unmatched response is NonAuthorized whatever the cookie says.
        /// </summary>
        protected virtual HttpAccessLevel ParseAccessLevel(string level, bool doesResponseSuccess)
        {
            if (!doesResponseSuccess)
                return HttpAccessLevel.NonAuthorized;

            if (level == "1" || level == "3")
                return HttpAccessLevel.Administrator;

            if (level == "2")
                return HttpAccessLevel.User;

            return HttpAccessLevel.Unknown;
        }

        protected bool TryAuthenticate(string login, string password, LoginType loginType, out HttpAccessLevel accessLevel, out bool useSsl)
        {
            // The out value reports the scheme of the last attempt that ran, so it is true after
            // an SSL retry even when that retry failed too.
            useSsl = this.AdaptorParams.IsUseSSL;
            try
            {
                accessLevel = this.Login(login, password, loginType, useSsl);

                // A non-administrator level returns false at once with that level; only an
                // exception leads on to the SSL retry.
                return accessLevel == HttpAccessLevel.Administrator;
            }
            catch (Exception ex)
            {
                this._logger.SecureLogError(ex, $"TryAuthenticate(): Exception occurred during authentication attempt. Login = {login:secure}, login type = {loginType}, use SSL = {useSsl}");
            }

            // если не получилось без SSL, попробуем по SSL
            if (!useSsl)
            {
                try
                {
                    accessLevel = this.Login(login, password, loginType, useSsl = true);

                    return accessLevel == HttpAccessLevel.Administrator;
                }
                catch (Exception exception)
                {
                    this._logger.SecureLogError(exception, $"TryAuthenticate(): Exception occurred during authentication attempt. Access level is unknown. Login = {login:secure}, login type = {loginType}, use SSL = {useSsl}");
                }
            }

            // Reached only when every post threw, so callers see Unknown and, through GetError,
            // the unknown-error code.
            accessLevel = HttpAccessLevel.Unknown;

            return false;
        }

        protected DeviceRegistrationError GetError(HttpAccessLevel level)
        {
            if (level == HttpAccessLevel.User)
                return DeviceRegistrationError.Http_Authorization_AccessDenied; // отлупили пользователя

            if (level == HttpAccessLevel.NonAuthorized)
                return DeviceRegistrationError.Http_Authorization_Failed; // неверный логин/пароль

            return DeviceRegistrationError.Http_Authorization_UnknownError; // что-то пошло не так
        }

        private HttpAccessLevel Login(string login, string password, LoginType type, bool useSsl)
        {
            // url для логина адаптируется конкретным менеджером
            string adaptedUrl = this.GetLoginUrl(DeviceHelper.GetUrl(this.AdaptorParams, useSsl));
            var response = CommandCenterHttpClient.Post(adaptedUrl,
                this.BuildRequestParameters(login, password, type), _loginTimeout);

            this._logger.SecureLogDebug($"Login(): Login = {login:secure}, type = {type}, useSsl = {useSsl}, response.Code = {response.StatusCode}");
            // A non-success status throws HttpRequestException, which TryAuthenticate treats as a
            // failed post.
            response.EnsureSuccessStatusCode();

            // The cookie collection's indexer returns null when no level cookie is stored for this
            // URL, which gives a null level string.
            var level = CommandCenterHttpClient.CookieContainer.GetCookies(new Uri(adaptedUrl))["level"];

            string levelString = level != null && level.Name == "level"
                ? level.Value
                : null;

            // A response without an ETag leaves the header null, so this line throws and
            // TryAuthenticate counts the post as failed.
            bool isSuccess = response.Headers.ETag.Tag.Contains(this.SuccessFile);
            this._logger.SecureLogDebug($"Login(): login = {login:secure}, type = {type}, useSsl = {useSsl}, levelString = {levelString}, doesResponseSuccess = {isSuccess}");

            var accessLevel = this.ParseAccessLevel(levelString, isSuccess);

            return accessLevel;
        }

        /// <summary>
        /// Called anew for each post, with the login, password and login type of that attempt.
        /// </summary>
        protected abstract Dictionary<string, string> BuildRequestParameters(string login, string password, LoginType type);

        /// <summary>
        /// Receives the device's base URL and returns the full login form URL.
        /// </summary>
        protected abstract string GetLoginUrl(string url);
    }
}
