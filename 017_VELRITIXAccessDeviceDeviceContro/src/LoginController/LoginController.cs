/*
 * Logs in to a networked device and reports whether the configured credentials reach the requested
 * privilege. Depending on generation and device support it uses SOAP login, SNMP unlock writes,
 * HTTP basic-auth page fetches, FTP connects or an SNMP accounting-code write. The Login overloads
 * funnel into Login(LoginLevel, LoginLevel), which raises timeouts, classifies the generation and
 * dispatches to a login path that may fall back to another. Every path reads, and sometimes
 * temporarily overwrites, the shared AdaptorParams, restoring saved values afterwards. Password
 * changes go through HTTP form posts, and a token-returning SOAP login with a matching Logout is
 * offered too.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Net.Http;
using System.Net.Security;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Session;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using ServiceRef = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using SnmpTarget = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget;

namespace VELRITIX.AccessDevice.DeviceController.LoginController
{
    /// <summary>
    /// An instance keeps per-call state across calls: loginStyle, generation, notFound404,
    /// commandCenterPassword and LoginErrors are all overwritten by the login paths. Callers that
    /// read DeviceLoginStyle or LoginErrors must do so after the call that set them and before the
    /// next one.
    /// </summary>
    public class LoginController : ILoginController
    {
        private static readonly ILogger<LoginController> Log = Logger.Create<LoginController>();

        /// <summary>
        /// Callers request a privilege with this. NotSecure makes most paths return true without
        /// touching the device. Level2 routes the SF path to the accounting administrator code.
        /// Level1 and SystemAdmin share the command center password path, since only Level2 and
        /// NotSecure are tested explicitly.
        /// </summary>
        public enum LoginLevel
        {
            NotSecure,
            Level1,
            Level2,
            SystemAdmin
        };

        /// <summary>
        /// Records which mechanism the most recent login chose: SF for HTTP/FTP command center
        /// password, WC_SNMP for the SNMP unlock write, WC_WSDL for SOAP login, and ACC_CODE for
        /// the accounting administrator code.
        /// </summary>
        public enum LoginStyle
        {
            SF,
            WC_SNMP,
            WC_WSDL,
            ACC_CODE
        };

        /// <summary>
        /// Derived from the AdaptorLoginParams.AuthenticationMode string: the exact value
        /// "DeviceSetting" gives DS, and any other non-null value gives LA.
        /// </summary>
        private enum AuthMode
        {
            LA,	//LocalAuthentication
            DS	//DeviceSetting
        };

        const byte TYPE_SECURITY_LOCK = 0x01;
        /// <summary>
        /// SNMP object that is written to lock or unlock the device with credentials and read back
        /// to learn the lock state.
        /// </summary>
        const string ADMIN_OID_KM = "1.3.6.1.4.1.1347.42.1.2.1.1.1.2.1";
        /// <summary>
        /// Text that the ADMIN_OID_KM object must read back as for IsSecurityUnlocked to report the
        /// device as unlocked.
        /// </summary>
        const string ADMIN_OID_OCTET = "F";
        /// <summary>
        /// SNMP integer object holding the device's authentication type, compared against
        /// AUTHENTICATION_DEVICE_SETTING and AUTHENTICATION_OFF.
        /// </summary>
        const string AUTHENTICATION_TYPE_OID_SNMP = ".1.3.6.1.4.1.1347.42.23.1.8.0";
        /// <summary>
        /// Subtree probed with GET-NEXT by the one-argument IsSecurityUnlockedAcc; a reply whose
        /// OID still starts with this prefix counts as success.
        /// </summary>
        const string ADMIN_OID_ACC = "1.3.6.1.4.1.1347.42.1.2.1.2.1.2.1";
        /// <summary>
        /// Values read from AUTHENTICATION_TYPE_OID_SNMP. A read that fails yields -1 from
        /// SendGetIntMessage, and the SNMP paths treat -1 the same as AUTHENTICATION_OFF.
        /// </summary>
        const int AUTHENTICATION_DEVICE_SETTING = 3;
        const int AUTHENTICATION_OFF = 4;
        const bool BKUP_CACHE_VALUE = true;
        /// <summary>
        /// Lower bound applied to the SOAP timeout only in Login(bool) and the public Logout. The
        /// Login(LoginLevel, LoginLevel) path applies its own, larger floors.
        /// </summary>
        const int MIN_TIMEOUT = 30;
        /// <summary>
        /// Base address contained in every generated service proxy's default Url. It is replaced
        /// with the device's SOAP URI before each call, so every service object must get that
        /// replacement first.
        /// </summary>
        const string SOAP_URL_PLACEHOLDER = "http://127.0.0.1:9090";

        /// <summary>
        /// Shared with the caller and mutated in place by several methods, which save and restore
        /// the fields they change. Changes made by the FTP login path persist only as long as the
        /// enclosing Login restores them.
        /// </summary>
        private readonly AdaptorParams adaptorParams;
        private readonly string modelName;
        private readonly string brandName;
        /// <summary>
        /// Starts as SF and is reassigned by whichever login path runs. Paths that do not assign
        /// it, such as the WC3 command center login, leave the previous value in place.
        /// </summary>
        private LoginStyle loginStyle;
        /// <summary>
        /// Filled from the FTP password just before a password change. It is sent as the old
        /// password in the change form.
        /// </summary>
        private string commandCenterPassword;
        /// <summary>
        /// Device generation string from DeviceController.GetDeviceGeneration. Login(LoginLevel,
        /// LoginLevel) may overwrite it with "SF" when the device reports no user list.
        /// </summary>
        private string generation;
        /// <summary>
        /// Set by the HTTP command center login when any URL answers 404.
        /// ChangeCommandCenterPassword resets it before logging in and reads it afterwards to tell
        /// an unexpected response from a wrong password.
        /// </summary>
        private bool notFound404;

        /// <summary>
        /// Builds a new controller per call. No instance is cached or shared, so the per-instance
        /// state above belongs to one caller.
        /// </summary>
        public static ILoginController GetLoginController(AdaptorParams adaptorParams, string modelName, string deviceID, string brandName = null)
        {
            return new LoginController(adaptorParams, modelName, deviceID, brandName);
        }

        private LoginController(AdaptorParams adaptorParams, string modelName, string deviceID, string brandName)
        {
            this.adaptorParams = adaptorParams;
            this.modelName = modelName;
            this.brandName = brandName;
            // SF is the style reported if no login path has run yet.
            this.loginStyle = LoginStyle.SF;
        }

        #region ILoginController

        public static void Activate()
        {
        }

        #region New Code to Login for IB Device
        /// <summary>
        /// Token-based SOAP login. It reads the authentication status, picks the login method from
        /// it, calls login_system and returns the user token. When authentication is off and
        /// ignoreLocalAuthOff is false, it succeeds at once with an empty token and contacts the
        /// device only for the status. Non-OK replies become result codes, while connection
        /// failures surface as exceptions.
        /// </summary>
        public LoginResult Login(bool ignoreLocalAuthOff = false)
        {
            Log.LogDebug($"Login({ignoreLocalAuthOff}) started");

            var result = new LoginResult();
            
            try
            {
                var service = new ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService();
                service.Url = service.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
                service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;

                // Ensures at least MIN_TIMEOUT. A configured value of 10 becomes 30, while 60
                // stays 60.
                if (service.Timeout < MIN_TIMEOUT)
                {
                    service.Timeout = MIN_TIMEOUT;
                }

                // The login request is built now but sent only after the status call has decided
                // which authentication method to put in it.
                var request = new ServiceRef.AuthenticationAuthorization.login_systemRequest();
                var requestStatus = new ServiceRef.AuthenticationAuthorization.get_authentication_statusRequest();
                
                //call get_authentication_status
                var responseStatus = service.get_authentication_status(requestStatus);

                // try up to 10 times if we receive RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR
                for (int i = 10; responseStatus.result == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    // Waits 5 seconds between retries while the device reports deep sleep, giving
                    // at most 10 extra calls, or roughly 50 seconds, before the result is judged.
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    responseStatus = service.get_authentication_status(requestStatus);
                }

                // A device still in deep sleep after the retries also lands here and is reported
                // as InternalError, not DeepSleepNowError.
                if (responseStatus.result != ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
                {
                    Log.LogError("Login: Error Status Response result: {0}", responseStatus.result);
                    return new LoginResult { ResultCode = LoginResult.LoginResultCodeType.InternalError, UserToken = null };
                }

                // Maps the device's status to the login method. OFF either short-circuits or logs
                // in locally, LOCAL logs in locally, and NETWORK follows the IsLocalAuthentication
                // flag. Any other status leaves the request's default method in place.
                switch (responseStatus.authentication_method)
                {
                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.OFF:
                        if (ignoreLocalAuthOff)
                        {
                            // ConvertToAuthenticationType maps OFF to LOCAL_AUTHENTICATION, so
                            // forcing a login with authentication off always uses local login.
                            request.authentication_method = ConvertToAuthenticationType(responseStatus.authentication_method);
                        }
                        else
                        {
                            // Success with a fresh, empty USERTOKEN_ENTRY tells the caller no
                            // login was needed. Callers should not pass this token to
                            // logout_system expecting a real session.
                            return new LoginResult { ResultCode = LoginResult.LoginResultCodeType.Success, UserToken = new ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY() };
                        }
                        break;

                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                        request.authentication_method = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        break;

                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                        // Even when the device uses network authentication, the caller can force
                        // local authentication through AdaptorLoginParams.IsLocalAuthentication.
                        var authentication_method = adaptorParams.AdaptorLoginParams.IsLocalAuthentication ? ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION : ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                        request.authentication_method = authentication_method;
                        break;
                }

                // XmlSerializer emits an optional value-type element only when its companion
                // Specified flag is true. Without this line the method would not be sent.
                request.authentication_methodSpecified = true;

                request.userid = adaptorParams.AdaptorSoapParams.User;
                // The password goes out in the form produced by the password encryptor, which
                // takes both user id and password.
                request.password = new BRAVALIA.PasswordEncrypt.PasswordEncrypt().getPasswordString(adaptorParams.AdaptorSoapParams.User, adaptorParams.AdaptorSoapParams.Password);

                //call login_system
                var response = service.login_system(request);

                // try up to 10 times if we receive RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR
                for (int i = 10; response.result == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    // Same deep-sleep retry as the status call: up to 10 extra login attempts, 5
                    // seconds apart.
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    response = service.login_system(request);
                }

                if (response.result != ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
                {
                    Log.LogError("Login: Error Login Response result: {0}", response.result);
                    // ConvertToLoginResultCode gives the caller a specific reason, such as lockout
                    // or expired password, and uses InternalError for anything it does not list.
                    return new LoginResult { ResultCode = ConvertToLoginResultCode(response.result), UserToken = null };
                }

                result.UserToken = response.usertoken;
                result.ResultCode = LoginResult.LoginResultCodeType.Success;
            }
            catch (Exception ex)
            {
                // In case of connection error occured in .net 4.5, the Soap library throws AggregateException with the inner exception HttpRequestException
                if (ex is AggregateException)
                {
                    // Unwraps nested AggregateExceptions down to the innermost cause to see
                    // whether the SOAP layer failed to connect.
                    var aEx = ex.GetBaseException();
                    if (aEx is HttpRequestException)
                    {
                        //if connection error occured (WSD device is turned off)
                        Log.LogError("LoginController.LoginByBRAVALIA(): " + aEx.Message + " " + aEx.StackTrace);
                        // A connection failure becomes DeviceControllerException so callers can
                        // tell an unreachable device from a rejected login.
                        throw new DeviceControllerException("Connection error", ex);
                    }
                }

                Log.LogError(ex, "Login: Exception caught. ignoreLocalAuthOff: {ignoreLocalAuthOff}", ignoreLocalAuthOff);
                // Every other exception, including AggregateExceptions with a different cause, is
                // rethrown unchanged after logging.
                throw;
            }

            return result;
        }

        /// <summary>
        /// Logs off the authentication session (token) of the specified system administrator or the authentication session that is in Guest mode.
        /// </summary>
        public void Logout(ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY userToken)
        {
            // Unlike the private Logout overload, this one ignores the cache flag, has no null
            // check and lets any SOAP exception reach the caller.
            var service = new ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService();
            service.Url = service.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
            service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;

            if (service.Timeout < MIN_TIMEOUT)
            {
                service.Timeout = MIN_TIMEOUT;
            }

            var request = new ServiceRef.AuthenticationAuthorization.logout_systemRequest { usertoken = userToken };

            //call logout_system
            service.logout_system(request);

        }
        #endregion

        /// <summary>
        /// Attempts login to the current device.
        /// </summary>
        public bool Login(LoginLevel loginLevel)
        {
            // Uses the same level for the non-SOAP and the SOAP paths.
            return Login(loginLevel, loginLevel);
        }

        /// <summary>
        /// Attempts login to the current device.
        /// </summary>
        public bool Login(LoginLevel loginLevel, string userName, string password)
        {
            // Credentials are applied only for the duration of this call and then restored.
            return Login(loginLevel, loginLevel, userName, password);

        }

        /// <summary>
        /// Attempts login to the current device.
        /// </summary>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel)
        {
            // Timeouts are raised below and must be restored in the finally block, because
            // adaptorParams is shared with the caller and with nested DeviceController instances.
            var backupSnmpValue = adaptorParams.AdaptorSnmpParams.Timeout;
            var backupSoapValue = adaptorParams.AdaptorSoapParams.SoapTimeout;
            var backupFtpValue = adaptorParams.AdaptorFtpParams.Timeout;
            var backupTcpValue = adaptorParams.AdaptorTcpParams.Timeout;
            try
            {
                // Puts a floor of 30000 under the SNMP and SOAP timeouts and 30 under the FTP and
                // TCP timeouts. For example, an SNMP timeout of 5000 becomes 30000 for this login,
                // and the original 5000 is restored afterwards.
                adaptorParams.AdaptorSnmpParams.Timeout = adaptorParams.AdaptorSnmpParams.Timeout < 30000 ? 30000 : adaptorParams.AdaptorSnmpParams.Timeout;
                adaptorParams.AdaptorSoapParams.SoapTimeout = adaptorParams.AdaptorSoapParams.SoapTimeout < 30000 ? 30000 : adaptorParams.AdaptorSoapParams.SoapTimeout;
                adaptorParams.AdaptorFtpParams.Timeout = adaptorParams.AdaptorFtpParams.Timeout < 30 ? 30 : adaptorParams.AdaptorFtpParams.Timeout;
                adaptorParams.AdaptorTcpParams.Timeout = adaptorParams.AdaptorTcpParams.Timeout < 30 ? 30 : adaptorParams.AdaptorTcpParams.Timeout;

                // Loads the model's feature list so the later CheckSystemVersion calls in
                // LoginByUsers and GetAuthenticationType can answer.
                adaptorParams.AdaptorSoapParams.SetFeatureList(this.modelName);

                // The generation drives the dispatch below and is stored in the field, so the
                // helper paths see the same value.
                generation = DeviceController.GetDeviceGeneration(modelName);
                // Logging failures, for example a null RequestVersion, are caught here so they
                // never abort the login.
                try
                {
                    Log.LogDebug("Login(): Started");
                    Log.LogDebug("Login(): Login level: {0}", loginLevel);
                    Log.LogDebug("Login(): WSDL Login level: {0}", wsdlLoginLevel);
                    Log.LogDebug("Login(): Model Name: {0}", modelName);
                    Log.LogDebug("Login(): KM-WSDL version: {0}", adaptorParams.AdaptorSoapParams.Version);
                    Log.LogDebug("Login(): System Firmware: {0}", adaptorParams.AdaptorSoapParams.VersionSystem);
                    foreach (var r in adaptorParams.AdaptorSoapParams.RequestVersion)
                    {
                        Log.LogDebug("LoginController.Login(): Feature: {0}, Request Firmware: {1}", r.Key, r.Value);
                    }
                }
                catch (Exception ex)
                {
                    Log.LogDebug(ex, "Login: Exception caught on logging. LoginLevel: {loginLevel}; WsdlLoginLevel: {wsdlLoginLevel}", loginLevel, wsdlLoginLevel);
                }
                // An unrecognised model cannot be logged into, so the result is false without
                // contacting the device.
                if (generation.Equals("Unknown"))
                {
                    return false;
                }
                // These three generations are reported as logged in without any credential check.
                if (generation.Equals("RICOH") || generation.Equals("GDI") || generation.Equals("GDI2"))
                {
                    return true;
                }
                string supportUsers = "no";
                Log.LogDebug("LoginController.Login(): Requesting XML_USERLIST_PARAM...");
                // A deep clone lets SOAP be disabled for these property queries without changing
                // the caller's adaptorParams. The clone also carries the raised timeouts set
                // above.
                var localParams = adaptorParams.DeepClone();
                localParams.AdaptorSoapParams.IsUseSoap = false;
                var deviceController = DeviceController.GetController(modelName, localParams);
                // The device's answer is used only when it is not an error. Otherwise supportUsers
                // stays "no".
                var reqResult = (RequestResult)deviceController.GetProperty(KMDevicePropertyID.XML_USERLIST_PARAM);
                Log.LogDebug("LoginController.Login(): reqResult.ErrorString = '{0}'", reqResult.ErrorString);
                if (!reqResult.isError())
                {
                    supportUsers = reqResult.StringValue;
                }
                bool changePassword = false;
                bool usersPassword = false;
                // Only whether the property can be read matters here, not its value. A readable
                // property counts as the feature being present.
                var reqResultPass = (RequestResult)deviceController.GetProperty(KMDevicePropertyID.XML_CHANGEPASSWORD_ALLOWED_PARAM);
                if (!reqResultPass.isError())
                {
                    changePassword = true;
                }

                var reqResultUserPass = (RequestResult)deviceController.GetProperty(KMDevicePropertyID.XML_ADMPASSWORD_ALLOWED_PARAM);
                if (!reqResultUserPass.isError())
                {
                    usersPassword = true;
                }

                Log.LogDebug("LoginController.Login(): supportUsers = {0}", supportUsers);
                // Any case of "yes" counts. An error reply or any other text means no user list.
                var isSupportUsers = supportUsers.ToLower() == "yes";
                // Devices without a user list use the SF flow unless they are WC3. For example,
                // generation "GDI3" with supportUsers "no" becomes "SF", so the GDI3 branch below
                // is never reached for it.
                if (!isSupportUsers && generation != "WC3") generation = "SF";
                var res = false;
                // In the SF flow only the command center password, or the accounting code for
                // Level2, is checked. NotSecure needs nothing.
                if (generation.Equals("SF"))
                {
                    Log.LogDebug("LoginController.Login(): Login SF");
                    if (loginLevel == LoginLevel.NotSecure)
                    {
                        return true;
                    }
                    loginStyle = LoginStyle.SF;
                    res = LoginByCommandCenterPassword(loginLevel);
                }
                else if (generation.Contains("WC"))
                {
                    // WC3 devices that report none of the user list, change-password or
                    // admin-password features are checked with the command center password.
                    // Everything else in the WC family goes through LoginByUsers.
                    if (!isSupportUsers && !changePassword && !usersPassword)
                    {
                        res = LoginByCommandCenterPasswordHttp_WC3();
                    }
                    else
                    {
                        res = LoginByUsers(loginLevel, wsdlLoginLevel);
                    }
                }
                else if (generation.Contains("GDI3"))
                {
                    // GDI3 always asks LoginByUsers for Level2 regardless of the requested level,
                    // except that NotSecure still returns true directly.
                    if (loginLevel == LoginLevel.NotSecure)
                    {
                        return true;
                    }
                    Log.LogDebug("LoginController.Login(): Login WC or GDI3");
                    loginLevel = LoginLevel.Level2;
                    res = LoginByUsers(loginLevel, wsdlLoginLevel);
                }
                // Generations matching none of the branches leave res false.
                return res;
            }
            catch (Exception ex)
            {
                Log.LogDebug(ex, "Login: Exception caught. LoginLevel: {loginLevel}; WsdlLoginLevel: {wsdlLoginLevel}", loginLevel, wsdlLoginLevel);
                // Timeout, controller and HTTPS client exceptions propagate so callers can tell
                // connection problems apart. Every other failure is logged and turned into a false
                // result.
                if (ex is DeviceControllerTimeoutException || ex is DeviceControllerException || ex is HTTPSSoapClientException)
                {
                    throw;
                }
            }
            finally
            {
                // Restores the caller's timeouts even on exceptions. This also undoes the FTP
                // timeout scaling done in LoginByCommandCenterPasswordFTP.
                adaptorParams.AdaptorSnmpParams.Timeout = backupSnmpValue;
                adaptorParams.AdaptorSoapParams.SoapTimeout = backupSoapValue;
                adaptorParams.AdaptorFtpParams.Timeout = backupFtpValue;
                adaptorParams.AdaptorTcpParams.Timeout = backupTcpValue;
            }
            // Reached only when an exception was swallowed above.
            return false;
        }

        /// <summary>
        /// Attempts login to the current device.
        /// </summary>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, string userName, string password)
        {
            // Nine credential fields across the FTP, SOAP and login parameter groups are saved so
            // each can be restored in the finally block.
            var savedFtpLogin = this.adaptorParams.AdaptorFtpParams.User;
            var savedFtpPassword = this.adaptorParams.AdaptorFtpParams.Pass;
            var savedSoapUserName = this.adaptorParams.AdaptorSoapParams.User;
            var savedSoapPassword = this.adaptorParams.AdaptorSoapParams.Password;
            var savedLoginParamsUserAccessName = this.adaptorParams.AdaptorLoginParams.UserAccessLogin;
            var savedLoginParamsUserAccessPassword = this.adaptorParams.AdaptorLoginParams.UserAccessPassword;
            var savedLoginParamsUserCCName = this.adaptorParams.AdaptorLoginParams.CommandCenterLogin;
            var savedLoginParamsUserCCPassword = this.adaptorParams.AdaptorLoginParams.CommandCenterPassword;
            var savedAccPass = this.adaptorParams.AdaptorLoginParams.AccountAdministrationCode;

            // The same user name and password are pushed into every group, because the path chosen
            // later may read any of them. While this call runs, anything else holding the same
            // adaptorParams instance sees these values.
            this.adaptorParams.AdaptorFtpParams.User = userName;
            this.adaptorParams.AdaptorFtpParams.Pass = password;

            this.adaptorParams.AdaptorSoapParams.User = userName;
            this.adaptorParams.AdaptorSoapParams.Password = password;

            this.adaptorParams.AdaptorLoginParams.UserAccessLogin = userName;
            this.adaptorParams.AdaptorLoginParams.UserAccessPassword = password;
            this.adaptorParams.AdaptorLoginParams.CommandCenterLogin = userName;
            this.adaptorParams.AdaptorLoginParams.CommandCenterPassword = password;
            // The password also serves as the accounting administrator code for the Level2 SF
            // path.
            this.adaptorParams.AdaptorLoginParams.AccountAdministrationCode = password;
            bool loginResult;
            try
            {
                // The single-credential overload does the whole login using the temporary values.
                loginResult = this.Login(loginLevel, wsdlLoginLevel);
            }
            finally
            {
                // Runs even if Login throws, so the caller's stored credentials are never left
                // replaced.
                this.adaptorParams.AdaptorFtpParams.User = savedFtpLogin;
                this.adaptorParams.AdaptorFtpParams.Pass = savedFtpPassword;
                this.adaptorParams.AdaptorSoapParams.User = savedSoapUserName;
                this.adaptorParams.AdaptorSoapParams.Password = savedSoapPassword;
                this.adaptorParams.AdaptorLoginParams.UserAccessLogin = savedLoginParamsUserAccessName;
                this.adaptorParams.AdaptorLoginParams.UserAccessPassword = savedLoginParamsUserAccessPassword;
                this.adaptorParams.AdaptorLoginParams.CommandCenterLogin = savedLoginParamsUserCCName;
                this.adaptorParams.AdaptorLoginParams.CommandCenterPassword = savedLoginParamsUserCCPassword;
                this.adaptorParams.AdaptorLoginParams.AccountAdministrationCode = savedAccPass;
            }
            
            return loginResult;
        }

        /// <summary>
        /// Attempts login to the current device.
        /// </summary>
        public bool Login(LoginLevel loginLevel, bool useLocalAuthentication)
        {
            // "LocalAuthentication" or "DeviceSetting" is written into the shared params for the
            // duration of the login. The SOAP and SNMP paths read it through AuthMode, and the
            // previous value is put back after the call returns.
            var backupAuthenticationMode = adaptorParams.AdaptorLoginParams.AuthenticationMode;
            adaptorParams.AdaptorLoginParams.AuthenticationMode = useLocalAuthentication ? "LocalAuthentication" : "DeviceSetting";
            var res = Login(loginLevel);
            adaptorParams.AdaptorLoginParams.AuthenticationMode = backupAuthenticationMode;
            return res;
        }

        /// <summary>
        /// Attempts login to the current device.
        /// </summary>
        public bool Login(LoginLevel loginLevel, string userName, string password, bool useLocalAuthentication)
        {
            // LoginInAuthenticationMode restores the mode even if the inner login throws.
            return this.LoginInAuthenticationMode(useLocalAuthentication, () => Login(loginLevel, userName, password));
        }

        /// <summary>
        /// Attempts login to the current device.
        /// </summary>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, bool useLocalAuthentication)
        {
            var backupAuthenticationMode = adaptorParams.AdaptorLoginParams.AuthenticationMode;
            adaptorParams.AdaptorLoginParams.AuthenticationMode = useLocalAuthentication ? "LocalAuthentication" : "DeviceSetting";
            var res = Login(loginLevel, wsdlLoginLevel);
            adaptorParams.AdaptorLoginParams.AuthenticationMode = backupAuthenticationMode;
            return res;
        }

        /// <summary>
        /// Combines a temporary authentication mode with temporary credentials. The mode is applied
        /// outermost and restored last.
        /// </summary>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, string userName, string password, bool useLocalAuthentication)
        {
            return this.LoginInAuthenticationMode(useLocalAuthentication, () => Login(loginLevel, wsdlLoginLevel, userName, password));
        }

        /// <summary>
        /// Runs a login in the local or the device's authentication mode, and restores the mode
        /// afterwards, also when the login throws.
        /// </summary>
        private bool LoginInAuthenticationMode(bool useLocalAuthentication, Func<bool> login)
        {
            // The SOAP and SNMP paths compare this string with "DeviceSetting". A null mode would
            // make their Equals call throw.
            var backupAuthenticationMode = adaptorParams.AdaptorLoginParams.AuthenticationMode;
            adaptorParams.AdaptorLoginParams.AuthenticationMode = useLocalAuthentication ? "LocalAuthentication" : "DeviceSetting";
            try
            {
                return login();
            }
            finally
            {
                adaptorParams.AdaptorLoginParams.AuthenticationMode = backupAuthenticationMode;
            }
        }


        /// <summary>
        /// Changes the system administrator password.
        /// </summary>
        public void ChangeCommandCenterPassword(string newPassword, string nicFirmwareVersion)
        {
            // Changes the command center password. It first checks support, then confirms the
            // current password with a Level1 login, then posts the change form and inspects the
            // reply. Failures surface only as DeviceControllerTimeoutException or as exceptions
            // with the messages "Authentication error", "The old command center password is
            // incorrect" or "Unexpected response".
            Log.LogDebug("LoginController.ChangeCommandCenterPassword(): Started");

            // A device whose only HTTP URL is the not-supported marker has no command center
            // password to change.
            if (this.IsCCPasswordNotSupported())
            {
                throw new Exception("Command Center password is not supported");
            }
            // The new password is written to the log only in its protected form.
            Log.LogDebug("LoginController.ChangeCommandCenterPassword(): newPassword: {0}", OBROVIK.Utility.Common.Security.LogProtector.Protect(newPassword));
            Log.LogDebug("LoginController.ChangeCommandCenterPassword(): nicFirmwareVersion: {0}", nicFirmwareVersion);

            // NIC firmware containing this marker uses a different form, and the request is handed
            // to ChangeCommandCenterPasswordIB23.
            if (nicFirmwareVersion != null && nicFirmwareVersion.Contains("IB-23"))
            {
                Log.LogDebug("LoginController.ChangeCommandCenterPassword(): nicFirmwareVersion contains IB-23");
                ChangeCommandCenterPasswordIB23(newPassword);
                return;
            }
            try
            {
                // Must be cleared before Login, because the flag is only ever set to true by the
                // HTTP login path.
                this.notFound404 = false;
                // A Level1 login proves the stored old password before any change is posted.
                if (!this.Login(LoginLevel.Level1))
                {
                    // For non-SF styles a failed login means the credentials were rejected.
                    if (this.DeviceLoginStyle != LoginStyle.SF)
                    {
                        Log.LogWarning("ChangeCommandCenterPassword(): Login failed: Authentication error");
                        throw new Exception("Authentication error");
                    }

                    // In the SF style, a 404 seen during the HTTP login means the device's pages
                    // did not answer as expected, rather than the password being wrong.
                    if (notFound404)
                    {
                        Log.LogError("LoginController.ChangeCommandCenterPassword(): Login failed: Unexpected response.");
                        throw new Exception("Unexpected response"); 
                    }
                    Log.LogWarning("ChangeCommandCenterPassword(): Login failed: The old command center password is incorrect");
                    throw new Exception("The old command center password is incorrect");
                }
            }
            catch (Exception ex)
            {
                Log.LogError("LoginController.ChangeCommandCenterPassword(): Exception caught:", ex);
                // Timeouts are rethrown as a fresh DeviceControllerTimeoutException with a fixed
                // message. The outer handler at the end recognises this type.
                if (ex is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }

                throw ex;
            }

            // The SSL flag chooses both scheme and port: https on 443, otherwise http on 80.
            var useSsl = this.adaptorParams.AdaptorSoapParams.IsUseSSL;
            // The old password sent in the form is the FTP password that the Level1 login just
            // validated.
            this.commandCenterPassword = this.adaptorParams.AdaptorFtpParams.Pass;
            HttpWebResponse webResponse = null;
            try
            {
                var relativeUrl = "/basic/SecAcct.htm";
                try
                {
                    Log.LogDebug("LoginController.ChangeCommandCenterPassword(): url = {0}", relativeUrl);
                    // Asked before posting because it decides which credentials go on the request.
                    // It may throw a timeout or an "Unexpected response" exception.
                    var statusAuthenticationMethod = this.GetAuthenticationType();

                    var port = useSsl ? ":443" : ":80";
                    var protocol = useSsl ? "https://" : "http://";

                    // The change itself is posted to this form handler. The earlier value was used
                    // only for the log line above.
                    relativeUrl = "/basic/set.cgi";
                    HttpWebRequest request;
                    IPAddress ip;
                    if (IPAddress.TryParse(this.adaptorParams.AdaptorSoapParams.Address, out ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        request =
                        (HttpWebRequest)
                            WebRequest.Create(new Uri(protocol + "[" +
                                this.adaptorParams.AdaptorSoapParams.Address.Replace(
                                    "%" + ip.ScopeId.ToString(CultureInfo.InvariantCulture), "") + "]" +
                                port) + relativeUrl);
                    }
                    else
                    {
                        request =
                            (HttpWebRequest)
                                WebRequest.Create(string.Format("{0}{1}{2}{3}", protocol, this.adaptorParams.AdaptorSoapParams.Address,
                                    port, relativeUrl));
                    }
                        
                    // A null proxy sends the request straight to the device, bypassing any system
                    // proxy.
                    request.Proxy = null;
                    // Re-reads the generation from the model because Login may have overwritten
                    // the field with "SF". The WC3 checks below need the device's real generation.
                    this.generation = DeviceController.GetDeviceGeneration(this.modelName);
                    // Non-WC3 devices get basic credentials: the FTP pair when authentication is
                    // off, otherwise the user-access pair. WC3 requests carry no credentials.
                    if ("WC3" != this.generation)
                    {
                        if (statusAuthenticationMethod == ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.OFF)
                        {
                            request.Credentials = new NetworkCredential(this.adaptorParams.AdaptorFtpParams.User, this.adaptorParams.AdaptorFtpParams.Pass);
                        }
                        else
                        {
                            request.Credentials = new NetworkCredential(this.adaptorParams.AdaptorLoginParams.UserAccessLogin, this.adaptorParams.AdaptorLoginParams.UserAccessPassword);
                        }
                    }
                        
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";

                    // Form body for the device's setAccount function. WC3 expects the BasicApply_2
                    // success page and other generations expect BasicApply.
                    string dataString = "okhtmfile=%2Fbasic%2FBasicApply_2.htm&failhtmfile=%2Fbasic%2FBasicError.htm&func=setAccount&arg01=";
                    if ("WC3" != this.generation)
                    {
                        dataString = "okhtmfile=%2Fbasic%2FBasicApply.htm&failhtmfile=%2Fbasic%2FBasicError.htm&func=setAccount&arg01=";
                    }
                    // arg01 is the old password and arg02 and arg03 both carry the new one. Each
                    // value is URL-encoded so characters such as '&' or '=' cannot break the form.
                    dataString += WebUtility.UrlEncode(this.commandCenterPassword) + "&arg02=" + WebUtility.UrlEncode(newPassword) + "&arg03=" + WebUtility.UrlEncode(newPassword) + "&submit001=Submit";

                    var encoding = new UTF8Encoding();
                    var data = encoding.GetBytes(dataString);

                    // The Begin/End pairs are called back to back, so each step blocks until the
                    // stream or response is available.
                    IAsyncResult arStream = request.BeginGetRequestStream(null, null);
                    request.EndGetRequestStream(arStream).Write(data, 0, data.Length);

                    IAsyncResult arResponse = request.BeginGetResponse(null, null);
                    webResponse = (HttpWebResponse)request.EndGetResponse(arResponse);

                    var responseText = string.Empty;
                    // Non-WC3 replies are judged by the page body, so up to 64 KiB are read in a
                    // single Read call and decoded as UTF-8.
                    if (this.generation != "WC3")
                    {
                        Stream responseStream = webResponse.GetResponseStream();
                        byte[] respData = new byte[65536];
                        responseStream.Read(respData, 0, 65536);
                        responseText = Encoding.UTF8.GetString(respData);
                    }
                    

                    if (this.generation == "WC3")
                    {
                        // WC3 replies are judged by the ETAG header, which must name one of the
                        // apply pages. A reply without that header makes Contains throw, and the
                        // handler below reports that as "Unexpected response".
                        var responseHeader = webResponse.Headers["ETAG"];
                        if (!responseHeader.Contains("/basic/BasicApply_2.htm") && !responseHeader.Contains("/basic/BasicApply.htm"))
                        {
                            throw new Exception("The old command center password is incorrect");
                        }
                    }
                    else
                    {
                        // A reply that links back to the account page means the device refused the
                        // old password.
                        if (responseText.Contains("../basic/SecAcct.htm"))
                        {
                            throw new Exception("The old command center password is incorrect");
                        }
                    }

                    webResponse.Dispose();
                }
                catch (Exception ex)
                {
                    Log.LogError("LoginController.ChangeCommandCenterPassword(): Exception caught: {0}", ex);
                    // Connection failures become timeouts, a 401 means the old password was wrong,
                    // and a 404 is also reported as a timeout. Other WebExceptions fall through to
                    // "Unexpected response".
                    if (ex is WebException)
                    {
                        if (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure || ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                        {
                            throw new DeviceControllerTimeoutException("Could not connect to device");
                        }

                        if (((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                        {
                            // The HTTP status is detected from the exception message text, not
                            // from the response object.
                            if (ex.Message.Contains("401"))
                            {
                                throw new Exception("The old command center password is incorrect");
                            }

                            if (ex.Message.Contains("404"))
                            {
                                throw new DeviceControllerTimeoutException("Could not connect to device");
                            }
                        }
                    }

                    // Messages this method throws on purpose are kept. Anything else is collapsed
                    // to "Unexpected response".
                    if (ex.Message == "Authentication error" || ex.Message == "The old command center password is incorrect")
                    {
                        throw ex;
                    }

                    throw new Exception("Unexpected response");
                }
                finally
                {
                    // Disposing twice on the success path is harmless, since the response was
                    // already disposed above.
                    if (webResponse != null)
                    {
                        webResponse.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer handler keeps the same three outcomes the inner one produced, so
                // callers can rely on the fixed message set.
                Log.LogError("LoginController.ChangeCommandCenterPassword(): Exception caught: {0}", ex);
                if (ex is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }

                if (ex.Message == "Authentication error" || ex.Message == "The old command center password is incorrect")
                {
                    throw ex;
                }
                throw new Exception("Unexpected response");
            }
            Log.LogDebug("LoginController.ChangeCommandCenterPassword(): Finished. Command center password was changed.");
        }

        /// <summary>
        /// True only when the HTTP URL list is exactly the single not-supported marker. A null
        /// list, which comes back when the property could not be read, counts as supported.
        /// </summary>
        public bool IsCCPasswordNotSupported()
        {
            var urlList = this.GetAllHttpUrls();
            return urlList != null && urlList.Length == 1 && urlList[0] == NonHttpUrls.notSupportedUrl;
        }

        /// <summary>
        /// Read after a Login call to learn which mechanism decided the result, as
        /// ChangeCommandCenterPassword does to interpret a failure.
        /// </summary>
        public LoginStyle DeviceLoginStyle
        {
            get { return loginStyle; }
        }

        /// <summary>
        /// Null until LoginDirect or the level-based LoginByWSDL runs. Those two replace it with an
        /// empty list, which LoginErrorCodeMonitoring then fills.
        /// </summary>
        public List<string> LoginErrors { get; private set; }

        /// <summary>
        /// Maps each SOAP result code to the matching LoginResult code one to one.
        /// </summary>
        private LoginResult.LoginResultCodeType ConvertToLoginResultCode(ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE resultCode)
        {
            switch (resultCode)
            {
                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_PASSWORD_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidPasswordError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_PASSWORD_OR_USERID_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidPasswordOrUserError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_USERID_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidUserIdError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.PASSWORD_POLICY_ERROR:
                    return LoginResult.LoginResultCodeType.PasswordPolicyError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.ACCOUNT_LOCKOUT_ERROR:
                    return LoginResult.LoginResultCodeType.AccountLockoutError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR:
                    return LoginResult.LoginResultCodeType.DeepSleepNowError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DOMAIN_NAME_ERROR:
                    return LoginResult.LoginResultCodeType.DomainNameError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.PASSWORD_EXPIRED_ERROR:
                    return LoginResult.LoginResultCodeType.PasswordExpiredError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OUT_OF_LOGIN_SESSION_ERROR:
                    return LoginResult.LoginResultCodeType.OutOfLoginSessionError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR:
                    return LoginResult.LoginResultCodeType.NotSupportedError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.KERBEROS_SKEW_ERROR:
                    return LoginResult.LoginResultCodeType.KerberosSkewError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_TOKEN_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidTokenError;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_AUTHENTICATION_TYPE_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidAuthenticationTypeError;

                // OK and any code not listed above map to InternalError. Login calls this only for
                // non-OK results.
                default:
                    return LoginResult.LoginResultCodeType.InternalError;
            }
        }

        #endregion

        public bool CheckValidationResult(object sender, X509Certificate certificate,
            X509Chain chain, SslPolicyErrors errors)
        {
            return true;
        }

        /// <summary>
        /// Level2 uses the accounting administrator code over SNMP and records ACC_CODE. Other
        /// levels check the command center password, through the WC3 login for WC3 and through HTTP
        /// with the configured SSL flag otherwise.
        /// </summary>
        private bool LoginByCommandCenterPassword(LoginLevel loginLevel)
        {
            if (loginLevel == LoginLevel.Level2)
            {
                loginStyle = LoginStyle.ACC_CODE;
                return LoginByAccountingAdministratorCode();
            }
            else
            {
                var result = false;
                if (generation.Equals("WC3"))
                {
                    result = this.LoginByCommandCenterPasswordHttp_WC3();
                }
                else
                {
                    result = this.LoginByCommandCenterPasswordHttp(this.adaptorParams.AdaptorSoapParams.IsUseSSL);
                }
                return result;
            }
        }

        /// <summary>
        /// Tells the WC3 login whether the device lacks a command center password.
        /// </summary>
        private bool LoginByCommandCenterPasswordHttp_WC3()
        {
            return CommandCenter.Wc3CommandCenterLogin.Login(IsCCPasswordNotSupported(), adaptorParams);
        }

        /// <summary>
        /// Tries each HTTP URL the device reports with a basic-auth GET using the FTP credentials,
        /// and any URL that answers logs the user in. A 404 moves on to the next URL, and a
        /// connection failure throws a timeout. Other web errors give false at once, and when no
        /// URL answers or none is known the FTP login decides.
        /// </summary>
        private bool LoginByCommandCenterPasswordHttp(bool useSsl)
        {
            HttpWebResponse webResponse = null;
            try
            {
                // A null list means the URL property could not be read, so FTP becomes the only
                // check.
                var urls = GetAllHttpUrls();
                if (urls == null)
                {
                    Log.LogDebug("LoginController.LoginByCommandCenterPasswordHttp(): urls is null. Login by ftp.");
                    return LoginByCommandCenterPasswordFTP();
                }

                IPAddress ip;
                foreach (var url in urls)
                {

                    // The not-supported marker is not a real page, so it is skipped.
                    if (url == NonHttpUrls.notSupportedUrl)
                    {
                        continue;
                    }
                    try
                    {
                        Log.LogDebug("LoginController.LoginByCommandCenterPasswordHttp(): url = {0}", url);

                        var port = useSsl ? ":443" : ":80";
                        var protocol = useSsl ? "https://" : "http://";
                        HttpWebRequest request;
                        if (IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                        {
                            request =
                                (HttpWebRequest)
                                    WebRequest.Create(new Uri(protocol + "[" +
                                        this.adaptorParams.AdaptorSoapParams.Address.Replace(
                                            "%" + ip.ScopeId.ToString(CultureInfo.InvariantCulture), "") + "]" +
                                        port) + url);
                        }
                        else
                        {
                            request =
                                (HttpWebRequest)
                                    WebRequest.Create(string.Format("{0}{1}{2}{3}", protocol, adaptorParams.AdaptorSoapParams.Address,
                                        port, url));
                        }
                        request.Proxy = null;
                        // The FTP user and password are the command center credentials for this
                        // check.
                        request.Credentials = new NetworkCredential(adaptorParams.AdaptorFtpParams.User, adaptorParams.AdaptorFtpParams.Pass);
                        request.Method = "GET";

                        
                        // Any response without an exception counts as success. A wrong password
                        // shows up as a WebException, usually a 401 protocol error.
                        IAsyncResult arResponse = request.BeginGetResponse(null, null);
                        webResponse = (HttpWebResponse)request.EndGetResponse(arResponse);
                        webResponse.Dispose();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.LogError($"LoginByCommandCenterPasswordHttp() has  failed. Exception: {ex}");
                        // Any exception whose message mentions 404 sets the flag, even one that is
                        // not a WebException.
                        if (ex.Message.Contains("404"))
                        {
                            notFound404 = true;
                        }

                        if (ex is WebException)
                        {
                            Log.LogError("LoginController.LoginByCommandCenterPasswordHttp(): WebException.Status = {0}", ((WebException)ex).Status);
                            // A missing page does not decide the login, so the next URL is tried.
                            if (((WebException)ex).Status == WebExceptionStatus.ProtocolError && ex.Message.Contains("404"))
                            {
                                notFound404 = true;
                                continue;
                            }

                            // Thrown inside the loop, this timeout reaches the outer handler,
                            // which rethrows it instead of returning false.
                            if (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure || ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                            {
                                throw new DeviceControllerTimeoutException("Timeout was expired.");
                            }
                            // Any other web error, such as a 401 for a wrong password, ends the
                            // login as false without trying the remaining URLs.
                            return false;
                        }
                    }
                    finally
                    {
                        if (webResponse != null)
                        {
                            webResponse.Dispose();
                        }
                    }
                }
                // Reached when every URL was skipped, returned 404 or failed with a non-web
                // exception.
                return LoginByCommandCenterPasswordFTP();
            }
            catch (Exception ex)
            {
                Log.LogError($"LoginByCommandCenterPasswordHttp() has  failed. Exception: {ex}");

                // Only timeouts escape. Every other failure becomes false.
                if (ex is DeviceControllerTimeoutException)
                {
                    throw ex;
                }
                return false;
            }
        }

        /// <summary>
        /// Logs in by opening an FTP connection with the FTP credentials. A successful connect is
        /// the login result.
        /// </summary>
        private bool LoginByCommandCenterPasswordFTP()
        {
            Log.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): Started");

            IFtpAdaptor ftpAdaptor = AdaptorFactory.Instance.GetFtpAdaptor();
            // Values under 1000 are treated as seconds and scaled. For example, 30 becomes 30000.
            // The change is written into the shared params, and only an enclosing Login restores
            // it.
            if (adaptorParams.AdaptorFtpParams.Timeout < 1000)
            {
                adaptorParams.AdaptorFtpParams.Timeout = adaptorParams.AdaptorFtpParams.Timeout * 1000;
            }

            Log.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): Trying to connect...");
            bool isConnected = ftpAdaptor.TryConnect(adaptorParams.AdaptorFtpParams);
            Log.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): TryConnect() finished. Result = {0}", isConnected);

            Log.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): Finished. Returning {0}", isConnected);
            return isConnected;
        }

        /// <summary>
        /// Chooses SOAP when SOAP is on and the firmware supports NetworkSettings. Otherwise it
        /// uses the SNMP unlock when the device exposes the admin object, and falls back to the
        /// command center password at Level1. NotSecure returns true on each route, with the SOAP
        /// route checking wsdlLoginLevel and the others checking loginLevel.
        /// </summary>
        private bool LoginByUsers(LoginLevel loginLevel, LoginLevel wsdlLoginLevel)
        {
            // CheckSystemVersion relies on the feature list loaded by SetFeatureList in Login.
            if (adaptorParams.AdaptorSoapParams.IsUseSoap
                && adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.NetworkSettings))
            {
                if (wsdlLoginLevel == LoginLevel.NotSecure)
                {
                    return true;
                }
                Log.LogDebug("LoginController.LoginByUsers(): Login By wsdl");

                loginStyle = LoginStyle.WC_WSDL;
                return LoginByWSDL(wsdlLoginLevel);
            }
            // For non-SOAP devices the non-SOAP level decides whether a login is needed.
            if (loginLevel == LoginLevel.NotSecure)
            {
                return true;
            }
            // Devices that reject the admin object with error status 2 have no SNMP user login.
            if (IfSupportedUsers())
            {
                Log.LogDebug("LoginController.LoginByUsers(): Login By snmp");

                loginStyle = LoginStyle.WC_SNMP;
                return LoginBySNMP(loginLevel);
            }
            Log.LogDebug("LoginController.LoginByUsers(): Login By CommandCenter");

            // The command center path is always asked for Level1 here, whatever level was
            // requested.
            loginStyle = LoginStyle.SF;
            return LoginByCommandCenterPassword(LoginLevel.Level1);
        }



        /// <summary>
        /// Tells the caller whether a SOAP login with the configured user grants admin rights,
        /// without keeping a session. Devices without SOAP or without NetworkSettings support, and
        /// devices with authentication off, report LoginNotRequired. A failed status check or admin
        /// check reports Failed.
        /// </summary>
        public DirectLoginResult LoginDirect()
        {
            if (!adaptorParams.AdaptorSoapParams.IsUseSoap)
            {
                return DirectLoginResult.LoginNotRequired;
            }
            if (!adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.NetworkSettings))
            {
                return DirectLoginResult.LoginNotRequired;
            }

            var isAuthenticationOff = false;
            // The mode string picks how a NETWORK_AUTHENTICATION device is logged into: DS uses
            // network authentication, and anything else uses local authentication.
            var authMode = adaptorParams.AdaptorLoginParams.AuthenticationMode.Equals("DeviceSetting") ? AuthMode.DS : AuthMode.LA;
            var authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;

            var service = new ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService();
            service.Url = service.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
            service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
            // Starts a fresh error list that CheckUserIsAdminByWSDL fills with the device's login
            // result codes.
            LoginErrors = new List<string>();

            try
            {
                var statusRequest = new ServiceRef.AuthenticationAuthorization.get_authentication_statusRequest();
                var statusResponse = service.get_authentication_status(statusRequest);

                // try up to 12 times if we receive RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR
                for (int i = 12; statusResponse.result == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    // Up to 12 extra status calls, 5 seconds apart, so about a minute in total
                    // while the device is in deep sleep.
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    statusResponse = service.get_authentication_status(statusRequest);
                }

                // This exception is caught by the handler below, so a device still asleep ends as
                // Failed rather than as an exception.
                if (statusResponse.result == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR)
                {
                    throw new DeviceControllerException("Connection error");
                }

                if (statusResponse.result != ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
                {
                    // Any other non-OK status fails the direct login.
                    Log.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", statusResponse.result);
                    return DirectLoginResult.Failed;
                }
                switch (statusResponse.authentication_method)
                {
                    // With authentication off no admin check is needed, and the method returns
                    // LoginNotRequired below.
                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.OFF:
                        authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        isAuthenticationOff = true;
                        break;

                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                        authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        break;

                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                        // NETWORK status follows the caller's authentication mode. For example,
                        // AuthenticationMode "DeviceSetting" gives NETWORK_AUTHENTICATION, and any
                        // other mode gives LOCAL_AUTHENTICATION.
                        authType = (authMode == AuthMode.LA) ? ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION : ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.LogError($"LoginByBRAVALIA() fails. Exception {ex}");
                return DirectLoginResult.Failed;
            }

            // Checked after the try block so the status handling above cannot be short-circuited
            // by it.
            if (isAuthenticationOff)
            {
                Log.LogDebug("LoginController.LoginByBRAVALIA(): isAuthenticationOff true");
                return DirectLoginResult.LoginNotRequired;
            }

            // Logs in, checks admin rights and logs out again, unless session caching keeps the
            // token.
            if (!CheckUserIsAdminByWSDL(service, authType))
            {
                return DirectLoginResult.Failed;
            }

            return DirectLoginResult.Success;
        }

        /// <summary>
        /// SOAP login for the level-based API. It reads the authentication status, picks the login
        /// method, then checks admin rights, either through the session cache or through a fresh
        /// login. When authentication is off and the admin check fails at Level1, it falls back to
        /// the command center password.
        /// </summary>
        private bool LoginByWSDL(LoginLevel loginLevel)
        {
            var isAuthenticationOff = false;
            // Same derivation of AuthMode and authType as in LoginDirect.
            var authMode = adaptorParams.AdaptorLoginParams.AuthenticationMode.Equals("DeviceSetting") ? AuthMode.DS : AuthMode.LA;
            var authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;

            var service = new ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService();
            service.Url = service.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
            service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
            // Replaced on every call, so LoginErrors reflects only this login attempt.
            LoginErrors = new List<string>();

            try
            {
                var statusRequest = new ServiceRef.AuthenticationAuthorization.get_authentication_statusRequest();
                var statusResponse = service.get_authentication_status(statusRequest);

                // try up to 12 times if we receive RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR
                for (int i = 12; statusResponse.result == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    statusResponse = service.get_authentication_status(statusRequest);
                }

                // Caught by the handler below. DeviceControllerException matches none of its
                // cases, so a device still in deep sleep returns false.
                if (statusResponse.result == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR)
                {
                    throw new DeviceControllerException("Connection error");
                }

                if (statusResponse.result != ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
                {
                    Log.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", statusResponse.result);
                    return false;
                }
                switch (statusResponse.authentication_method)
                {
                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.OFF:
                        authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        isAuthenticationOff = true;
                        break;

                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                        authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        break;

                    case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                        authType = (authMode == AuthMode.LA) ? ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION : ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                        break;
                }

            }
            catch (Exception ex)
            {
                Log.LogError($"LoginByBRAVALIA() has  failed. Exception: {ex}");

                // Connection-level failures become DeviceControllerTimeoutException, which
                // Login(LoginLevel, LoginLevel) lets through to the caller.
                if (ex is WebException)
                {
                    if (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure || ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                    }
                }
                // A deserialization failure whose captured XML holds the "HTTP Error: 307" text is
                // reported as a connection error.
                if (ex is BravaliaDeserializationException && ((BravaliaDeserializationException)ex).Xml != null && ((BravaliaDeserializationException)ex).Xml.Contains("HTTP Error: 307"))
                {
                    Log.LogError("LoginController.LoginByBRAVALIA(): Exception.XML = {0}", ((BravaliaDeserializationException)ex).Xml);
                    throw new DeviceControllerException("Connection error", ex);
                }
                else if (ex is HTTPSSoapClientException)
                {
                    // HTTPS client failures keep their type so Login(LoginLevel, LoginLevel)
                    // rethrows them.
                    Log.LogError("LoginController.LoginByBRAVALIA(): exception is caught. Failed to send data with HTTPS. {0}", ex.Message);
                    throw ex;
                }

                // In case of connection error occured in .net 4.5, the Soap library throws AggregateException with the inner exception HttpRequestException
                if (ex is AggregateException)
                {
                    // Unwraps to the innermost exception to detect a connection failure reported
                    // by the SOAP layer as an HttpRequestException.
                    var aEx = ex.GetBaseException();
                    if (aEx is HttpRequestException)
                    {
                        //if connection error occured (WSD device is turned off)
                        Log.LogError("LoginController.LoginByBRAVALIA(): " + aEx.Message + " " + aEx.StackTrace);
                        throw new DeviceControllerException("WSD Connection error", ex);
                    }
                }

                // Every other failure, including a non-OK status, is a plain false.
                return false;
            }
            
            Log.LogDebug("LoginController.LoginByBRAVALIA(): Checking whether user is admin: authType = {0}", authType);
            // With caching on, a live cached session counts as admin without contacting the
            // device. Otherwise a fresh login and admin check runs.
            var loginRes = adaptorParams.AdaptorSoapParams.UseCache ? LoginByCacheHandler(service, authType) : CheckUserIsAdminByWSDL(service, authType);
            Log.LogDebug("LoginController.LoginByBRAVALIA(): Checking whether user is admin: loginRes = {0}", loginRes);

            if (!loginRes)
            {
                // The command center fallback needs all three conditions: authentication off, a
                // Level1 request and a device that has a command center password. It also changes
                // loginStyle to SF.
                if (isAuthenticationOff && loginLevel == LoginLevel.Level1 && !IsCCPasswordNotSupported())
                {
                    Log.LogDebug("LoginController.LoginByBRAVALIA(): It's LoginLevel.Level1 and device supports CommandCenter password. So trying to login with CommandCenter password...");

                    loginStyle = LoginStyle.SF;
                    loginRes = LoginByCommandCenterPassword(LoginLevel.Level1);
                }
            }
            Log.LogDebug("LoginController.LoginByBRAVALIA(): Finished. Returning {0}", loginRes);
            return loginRes;
        }

        /// <summary>
        /// Logs in with the SOAP user and decides admin rights. Where the device supports
        /// get_user_information, any access level other than USER counts. Otherwise a successful
        /// get_network_setting call made with the token counts. The token is always handed to
        /// Logout in finally, which skips the logout while caching is on.
        /// </summary>
        private bool CheckUserIsAdminByWSDL(ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService service, ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE authType)
        {
            ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY token = null;
            try
            {
                var loginRequest = new ServiceRef.AuthenticationAuthorization.login_systemRequest();
                loginRequest.authentication_method = authType;
                loginRequest.authentication_methodSpecified = true;
                loginRequest.userid = adaptorParams.AdaptorSoapParams.User;
                loginRequest.password = new BRAVALIA.PasswordEncrypt.PasswordEncrypt().getPasswordString(adaptorParams.AdaptorSoapParams.User, adaptorParams.AdaptorSoapParams.Password);

                //call login_system
                var loginResponse = service.login_system(loginRequest);
                Log.LogDebug("LoginController.CheckUserIsAdminByWSDL(): loginResponse.result = {0}", loginResponse.result);
                // Records a non-OK result code in LoginErrors before the token check, so rejected
                // logins leave a reason behind.
                LoginErrorCodeMonitoring(loginResponse.result);
                // Returning here still runs the finally block, whose Logout sees a null token and
                // does nothing.
                if (loginResponse.usertoken == null) return false;
                // Stored before any further call, so the finally block can log this session out
                // even if a later step throws.
                token = loginResponse.usertoken;

                var admin = false;
                try
                {
                    // The single-argument GetController overload is used, so this property query
                    // does not get this instance's adaptorParams. Failures here only log, and
                    // admin stays false.
                    RequestResult reqResult = (RequestResult)DeviceController.GetController(modelName).GetProperty(KMDevicePropertyID.XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM);
                    if (reqResult != null && !reqResult.isError() && reqResult.VectorValue != null)
                    {
                        // Only the first vector element matters, compared case-sensitively with
                        // "Yes".
                        admin = reqResult.VectorValue[0].ToString() == "Yes";
                    }
                }
                catch (Exception ex)
                {
                    Log.LogError("LoginController.LoginByBRAVALIA() :XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM Exeption caught: {0}", ex);
                }

                if (admin)
                {
                    var userInfoRequest = new ServiceRef.AuthenticationAuthorization.get_user_informationRequest();
                    userInfoRequest.usertoken = loginResponse.usertoken;

                    var userInfoResponse = service.get_user_information(userInfoRequest);

                    if (userInfoResponse.result != ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
                    {
                        Log.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", userInfoResponse.result);
                        return false;
                    }
                    // Any level other than USER grants admin.
                    return userInfoResponse.user_information.access_level != ServiceRef.AuthenticationAuthorization.ACCESS_LEVEL_TYPE.USER;
                }
                // Without user information the token is tested on a call that needs privileges.
                // Reading the WSD_PRINT network setting succeeds only if the token may read device
                // settings, and a refusal surfaces as an exception that the handler below turns
                // into false.
                var dsService = new ServiceRef.DeviceSettingManagement.DeviceSettings.DeviceSettingService();
                dsService.Url = dsService.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
                dsService.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
                dsService.UserToken = loginResponse.usertoken;
                var dsRequest = new ServiceRef.DeviceSettingManagement.DeviceSettings.get_network_settingRequest();
                dsRequest.type = ServiceRef.DeviceSettingManagement.DeviceSettings.NETWORK_SETTING_ENTRY_TYPE.WSD_PRINT;
                dsService.get_network_setting(dsRequest);

                return true;
            }
            catch (Exception ex)
            {
                Log.LogError($"LoginByBRAVALIA() has  failed. Exception: {ex}");

                // Only connection-level web failures escape, as timeouts. Other errors, including
                // a refused settings call, mean "not admin".
                var exWeb = ex as WebException;
                if (exWeb != null)
                {
                    Log.LogError($"LoginByBRAVALIA(): WebException.Status = {exWeb.Status}");
                    if (exWeb.Status == WebExceptionStatus.Timeout ||
                        exWeb.Status == WebExceptionStatus.ConnectFailure ||
                        exWeb.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                    }
                }
                return false;
            }
            finally
            {
                // Runs on every exit, so a session opened above is closed unless caching is on.
                Logout(token, adaptorParams.AdaptorSoapParams.UseCache);
            }
        }

        /// <summary>
        /// Logs in over SNMP by writing the account and password to the admin object and reading
        /// back whether it unlocked. On success the device is locked again at once, so the check
        /// leaves no session open. When authentication is off and the unlock fails, a non-Level2
        /// request on a device with a command center password falls back to that password.
        /// </summary>
        private bool LoginBySNMP(LoginLevel loginLevel)
        {
            var result = false;
            var account = adaptorParams.AdaptorLoginParams.UserAccessLogin;
            var password = adaptorParams.AdaptorLoginParams.UserAccessPassword;
            // Only used when the device reports network authentication.
            var authMode = adaptorParams.AdaptorLoginParams.AuthenticationMode.Equals("DeviceSetting") ? AuthMode.DS : AuthMode.LA;
            var snmpTarget = new SnmpTarget(adaptorParams.AdaptorSnmpParams.ToHashtable());
            var useLocalAuthentication = false;

            // Check Authentication mode
            var authType = SendGetIntMessage(snmpTarget, AUTHENTICATION_TYPE_OID_SNMP);
            // GDI3 devices are excluded from the authentication-off shortcut below.
            var deviceType = DeviceController.GetDeviceGeneration(modelName);
            // Authentication off, or an unreadable type (-1), selects local authentication and
            // marks the login as eligible for the command center fallback. For example, type 4 on
            // a non-GDI3 device sets both flags.
            if ((authType == AUTHENTICATION_OFF || authType == -1) && !"GDI3".Equals(deviceType))
            {
                useLocalAuthentication = true;
                result = true;
            }
            else if (authType == AUTHENTICATION_DEVICE_SETTING)
            {
                // DEVICE_SETTING always uses the local-authentication payload.
                useLocalAuthentication = true;
            }
            else
            {
                // Any other type follows the caller's mode: LA gives the local payload, DS gives
                // the network one.
                useLocalAuthentication = authMode == AuthMode.LA;
            }
            // While the object reads as unlocked another session holds it, so the loop polls once
            // per second until it reads otherwise. It has no upper bound.
            while (IsSecurityUnlocked(snmpTarget))
            {
                Log.LogDebug("LoginController.LoginBySNMP(): isOtherUserLoggedIn = true");
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
            Log.LogDebug("LoginController.LoginBySNMP(): isOtherUserLoggedIn = false");
            // Writes the length-prefixed credentials built by SetByteArray. The result of the
            // write is not used; success is judged by reading the state back.
            UnLockSecurity(snmpTarget, account, password, useLocalAuthentication);
            // Reading the unlocked value back is the only success test.
            var isSuccess = IsSecurityUnlocked(snmpTarget);
            Log.LogDebug("LoginController.LoginBySNMP(): isSuccess = {0}", isSuccess);

            if (isSuccess)
            {
                Log.LogDebug("LoginController.LoginBySNMP(): Locking security...");

                // Relocks right after a successful check so the device is not left unlocked.
                LockSecurity(snmpTarget);
            }
            // The fallback is tried only when the unlock failed and the auth-off shortcut set
            // result.
            if (!isSuccess && result)
            {
                if (loginLevel != LoginLevel.Level2 && !IsCCPasswordNotSupported())
                {
                    loginStyle = LoginStyle.SF;
                    Log.LogDebug("LoginController.LoginBySNMP(): It's not LoginLevel.Level2 and device supports CommandCenter password. So trying to login with CommandCenter password...");

                    return LoginByCommandCenterPassword(LoginLevel.Level1);
                }
            }
            Log.LogDebug("LoginController.LoginBySNMP(): Finished. Returning {0}", isSuccess);
            return isSuccess;
        }

        /// <summary>
        /// Writes the accounting administrator code to the admin object. An accepted write counts
        /// as login and is followed by a relock, while a refused write returns false at once.
        /// </summary>
        private bool LoginByAccountingAdministratorCode()
        {
            var code = adaptorParams.AdaptorLoginParams.AccountAdministrationCode;
            var snmpTarget = new SnmpTarget(adaptorParams.AdaptorSnmpParams.ToHashtable());
            Log.LogDebug("LoginController.LoginByAccountingAdministratorCode(): isOtherUserLoggedIn = false");
            // The two-argument overload performs the SNMP set and returns whether the device
            // accepted it (error status 0).
            var isSuccess = IsSecurityUnlockedAcc(snmpTarget, code);
            if (isSuccess == false)
                return false;
            Log.LogDebug("LoginController.LoginByAccountingAdministratorCode(): isSuccess = {0}", isSuccess);

            if (isSuccess)
            {
                Log.LogDebug("LoginController.LoginByAccountingAdministratorCode(): Locking security...");

                // Relocking mirrors the SNMP user login so the check leaves the device locked.
                LockSecurity(snmpTarget);
            }
            Log.LogDebug("LoginController.LoginByAccountingAdministratorCode(): Finished. Returning {0}", isSuccess);
            return isSuccess;
        }
        #region New Ib Code
        /// <summary>
        /// Returns system authentication status or throws Exception if operation fails
        /// </summary>
        private ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE GetAuthenticationType()
        {
            // Firmware with NetworkSettings support is asked over SOAP, and other firmware over
            // SNMP. Both return the same status type, so callers need not know which was used.
            return adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.NetworkSettings)
                ? GetAuthenticationTypeByWSDL() 
                : GetAuthenticationTypeBySNMP();
        }

        /// <summary>
        /// Reads the authentication status over SOAP, retrying up to 5 times, 5 seconds apart,
        /// during deep sleep. Failure is reported only as DeviceControllerTimeoutException or as an
        /// exception with the message "Unexpected response".
        /// </summary>
        public ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE GetAuthenticationTypeByWSDL()
        {
            var service = new ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService();
            service.Url = service.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
            service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
            try
            {
                var request = new ServiceRef.AuthenticationAuthorization.get_authentication_statusRequest();
                var response = service.get_authentication_status(request);

                // try up to 5 times if we receive RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR
                for (int i = 5; response.result == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    // Five retries cap the wait at about 25 seconds.
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    response = service.get_authentication_status(request);
                }

                // A non-OK reply, including deep sleep after the retries, throws. The handler
                // below rethrows it as a new "Unexpected response" exception.
                if (response.result != ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
                {
                    Log.LogError("LoginController.GetAuthenticationTypeByWSDL(): statusResponse.result = {0}", response.result);
                    throw new Exception("Unexpected response");
                }
                return response.authentication_method;
            }
            catch (Exception ex)
            {
                Log.LogError($"GetAuthenticationTypeByWSDL() has  failed. Exception: {ex}");

                // Connection-level failures become timeouts.
                if (ex is WebException && (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure || ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure))
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }
                // The "HTTP Error: 307" text in the captured XML is also treated as a failure to
                // reach the device.
                if (ex is BravaliaDeserializationException && ((BravaliaDeserializationException)ex).Xml != null && ((BravaliaDeserializationException)ex).Xml.Contains("HTTP Error: 307"))
                {
                    Log.LogError("LoginController.GetAuthenticationTypeByWSDL(): Exception.XML = {0}", ((BravaliaDeserializationException)ex).Xml);
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }

                // Every other failure, including the exception thrown above for a non-OK reply,
                // becomes a new "Unexpected response" exception.
                throw new Exception("Unexpected response");
            }
        }

        /// <summary>
        /// Translates the SNMP authentication type into the SOAP status enum, so
        /// ChangeCommandCenterPassword can treat both sources the same way.
        /// </summary>
        private ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE GetAuthenticationTypeBySNMP()
        {
            try
            {
                var snmpTarget = new SnmpTarget(adaptorParams.AdaptorSnmpParams.ToHashtable());
                var type = SendGetIntMessage(snmpTarget, AUTHENTICATION_TYPE_OID_SNMP);
                // An unreadable type (-1) is reported as OFF, which makes
                // ChangeCommandCenterPassword send the FTP credentials.
                if (type == AUTHENTICATION_OFF || type == -1)
                {
                    return ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.OFF;
                }
                // DEVICE_SETTING maps to LOCAL_AUTHENTICATION, and every other value to
                // NETWORK_AUTHENTICATION.
                if (type == AUTHENTICATION_DEVICE_SETTING)
                {
                    return ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION;
                }
                return ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION;
            }
            catch (Exception ex)
            {
                if (ex is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }
                throw new Exception("Unexpected response");
            }
        }

        /// <summary>
        /// Reads the device's HTTP address list through a controller built with this instance's
        /// params and brand. It returns null when the read fails or the list is missing or empty,
        /// and the callers use null to mean "unknown" rather than "none".
        /// </summary>
        private string[] GetAllHttpUrls()
        {
            var reqResult = (RequestResult)DeviceController.GetController(modelName, adaptorParams, brandName).GetProperty(KMDevicePropertyID.XML_HTTP_ADDRESS_PARAM);
            Log.LogDebug("LoginController.GetAllHttpUrls(): reqResult.ErrorString = {0}", reqResult.ErrorString);
            if (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0)
            {
                // Type.GetType("System.String") is simply typeof(string). The conversion throws if
                // any element is not a string.
                var urls = (string[])reqResult.VectorValue.ToArray(Type.GetType("System.String"));
                return urls;
            }
            Log.LogDebug("LoginController.GetAllHttpUrls(): (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0) == false");
            Log.LogDebug("LoginController.GetAllHttpUrls(): Result = Empty.");
            return null;
        }
        /// <summary>
        /// Picks one HTTP address. A single entry is returned as is. With several entries the NIC
        /// string decides: one containing "IB-" picks the second entry, any other picks the first,
        /// and a null NIC string gives null.
        /// </summary>
        private string GetHttpUrl()
        {
            var deviceController = DeviceController.GetController(modelName, adaptorParams);
            var reqResult = (RequestResult)deviceController.GetProperty(KMDevicePropertyID.XML_HTTP_ADDRESS_PARAM);
            Log.LogDebug("LoginController.GetHttpUrl(): reqResult.ErrorString = {0}", reqResult.ErrorString);
            if (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0)
            {
                // With exactly one entry the NIC is not queried.
                if (reqResult.VectorValue.Count == 1)
                {
                    return (string)reqResult.VectorValue[0];
                }

                Log.LogDebug("LoginController.GetHttpUrl(): reqResult.VectorValue.Count = {0}", reqResult.VectorValue.Count);
                int defInd = 0;
                var reqNic = (RequestResult)deviceController.GetProperty(KMDevicePropertyID.XML_DEVICE_NIC_PARAM);
                if (reqNic.StringValue == null)
                {
                    Log.LogDebug("LoginController.GetHttpUrl(): reqNic.StringValue = Null");
                    return null;
                }
                Log.LogDebug("LoginController.GetHttpUrl(): reqNic.StringValue = {0}", reqNic.StringValue);
                // For example, for entries [a, b], a NIC string containing the marker returns b
                // and any other string returns a.
                if (reqNic.StringValue.Contains("IB-"))
                {
                    defInd = 1;
                }
                Log.LogDebug("LoginController.GetHttpUrl(): Result = {0}", reqResult.VectorValue[defInd]);

                return (string)reqResult.VectorValue[defInd];
            }
            Log.LogDebug("LoginController.GetHttpUrl(): (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0) == false");
            Log.LogDebug("LoginController.GetHttpUrl(): Result = Empty.");
            return null;
        }
        #endregion

        /// <summary>
        /// Asks for the admin object with a GET. Only error status 2 means users are unsupported;
        /// any other status, including 0, means supported. A connection problem throws a timeout
        /// exception.
        /// </summary>
        private bool IfSupportedUsers()
        {
            var isSupport = true;
            var snmpTarget = new SnmpTarget(adaptorParams.AdaptorSnmpParams.ToHashtable());

            Log.LogDebug("LoginController.IsSupporAccountOID(): Getting {0}", ADMIN_OID_KM);
            var type = SendGetErrorStatusMessage(snmpTarget, ADMIN_OID_KM);

            if (type == 2)
            {
                isSupport = false;
            }
            return isSupport;
        }

        /// <summary>
        /// True when the admin object reads back exactly as ADMIN_OID_OCTET. An error reply reads
        /// as an empty string and therefore as locked.
        /// </summary>
        private bool IsSecurityUnlocked(SnmpTarget snmpTarget)
        {
            var ret = false;
            Log.LogDebug("LoginController.IsSecurityUnlocked(): Getting {0}", ADMIN_OID_KM);
            var octet = SendGetMessage(snmpTarget, ADMIN_OID_KM);
            Log.LogDebug("LoginController.IsSecurityUnlocked(): Response is '{0}'", octet);
            if (octet.Equals(ADMIN_OID_OCTET))
            {
                ret = true;
            }
            Log.LogDebug("LoginController.IsSecurityUnlocked(): Finished. Returning {0}", ret);
            return ret;
        }

        /// <summary>
        /// Probes the accounting subtree with GET-NEXT and counts it unlocked when
        /// SendGetNextErrorStatusMessage returns 0, meaning the next OID is still inside the
        /// subtree.
        /// </summary>
        private bool IsSecurityUnlockedAcc(SnmpTarget snmpTarget)
        {
            var ret = false;
            Log.LogDebug("LoginController.IsSecurityUnlockedAcc(): Getting {0}", ADMIN_OID_KM);
            var octet = SendGetNextErrorStatusMessage(snmpTarget, ADMIN_OID_ACC);
            Log.LogDebug("LoginController.IsSecurityUnlocked(): Response is '{0}'", octet);
            if (octet == 0)
            {
                ret = true;
            }
            Log.LogDebug("LoginController.IsSecurityUnlockedAcc(): Finished. Returning {0}", ret);
            return ret;
        }

        /// <summary>
        /// Writing this fixed value to the admin object is what locks it. IsSecurityUnlocked would
        /// then read it as locked.
        /// </summary>
        private void LockSecurity(SnmpTarget snmpTarget)
        {
            Log.LogDebug("LoginController.LockSecurity(): Started");

            byte[] data = { 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 }; // "FFFFFFFFFFFFFFF" octet string
            SendSetMessage(snmpTarget, ADMIN_OID_KM, data);

            Log.LogDebug("LoginController.LockSecurity(): Finished");
        }

        /// <summary>
        /// Writes the credential payload to the admin object. The caller checks the outcome by
        /// reading the object back.
        /// </summary>
        private void UnLockSecurity(SnmpTarget snmpTarget, string account, string password, bool useLocalAuthentication)
        {
            Log.LogDebug("LoginController.UnLockSecurity(): Started");
            var setData = SetByteArray(account, password, useLocalAuthentication);
            SendSetMessage(snmpTarget, ADMIN_OID_KM, setData);

            Log.LogDebug("LoginController.UnLockSecurity(): Finished");
        }

        /// <summary>
        /// Sends the accounting code as raw UTF-8 bytes and returns whether the device accepted the
        /// set. Acceptance is the whole login test for the accounting code.
        /// </summary>
        private bool IsSecurityUnlockedAcc(SnmpTarget snmpTarget, string code)
        {
            Log.LogDebug("LoginController.UnLockSecurity(): Started");
            var setData = Encoding.UTF8.GetBytes(code);
            var ret = SendSetMessage(snmpTarget, ADMIN_OID_KM, setData);

            Log.LogDebug("LoginController.UnLockSecurity(): Finished. Result {0}", ret);
            return ret;
        }

        /// <summary>
        /// Packs the credentials as one length byte plus the UTF-8 account bytes, then one length
        /// byte plus the UTF-8 password bytes, with a trailing 0x01 for local authentication. For
        /// example, account "ab" and password "xyz" with local authentication give the 8 bytes
        /// [2,'a','b',3,'x','y','z',1].
        /// </summary>
        private static byte[] SetByteArray(string account, string password, bool useLocalAuthentication)
        {
            var encoding = new UTF8Encoding();

            var byteAccount = encoding.GetBytes(account);
            var bytePassword = encoding.GetBytes(password);

            var byteAccountLength = (byte)byteAccount.Length;
            var bytePasswordLength = (byte)bytePassword.Length;

            byte[] data;
            if (useLocalAuthentication)
            {
                // One byte each for both length prefixes, plus one byte for the
                // local-authentication flag.
                data = new byte[1 + byteAccountLength + 1 + bytePasswordLength + 1];
                new byte[] { byteAccountLength }.CopyTo(data, 0);
                byteAccount.CopyTo(data, 1);
                new byte[] { bytePasswordLength }.CopyTo(data, 1 + byteAccountLength);
                bytePassword.CopyTo(data, 1 + byteAccountLength + 1);
                data[data.Length - 1] = 0x01;
            }
            else
            {
                // The network-authentication form is the same layout without the trailing flag
                // byte. For the example above it is 7 bytes.
                data = new byte[1 + byteAccountLength + 1 + bytePasswordLength];
                new byte[] { byteAccountLength }.CopyTo(data, 0);
                byteAccount.CopyTo(data, 1);
                new byte[] { bytePasswordLength }.CopyTo(data, 1 + byteAccountLength);
                bytePassword.CopyTo(data, 1 + byteAccountLength + 1);
            }
            return data;
        }

        /// <summary>
        /// Reads an OID as UTF-8 text. It returns an empty string on a non-zero error status or
        /// when no octet value comes back, and throws DeviceControllerTimeoutException on a
        /// connection problem.
        /// </summary>
        private string SendGetMessage(SnmpTarget snmpTarget, string oid)
        {
            Log.LogDebug("LoginController.SendGetMessage(): Started.");
            Log.LogDebug("LoginController.SendGetMessage(): OID is {0}", oid);

            var value = string.Empty;
            var encoding = new UTF8Encoding();
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(snmpTarget, oid);

            Log.LogDebug("LoginController.SendGetMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            Log.LogDebug("LoginController.SendGetMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            // Only a clean reply is decoded. Error replies keep the empty default.
            if (responseData.ErrorStatus == 0)
            {
                var snmpValue = responseData.ToValue(0);
                if (snmpValue != null)
                {
                    var octet = snmpValue.Octet;
                    if (octet != null)
                    {
                        value = encoding.GetString(octet);
                    }
                }
            }

            Log.LogDebug("LoginController.SendGetMessage(): Finished. Returning {0}", value);

            return value;
        }

        /// <summary>
        /// Returns the SNMP error status of a GET, so the caller can test for a specific status. A
        /// connection problem throws instead.
        /// </summary>
        private int SendGetErrorStatusMessage(SnmpTarget snmpTarget, string Oid)
        {
            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): Started.");
            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): OID is {0}", Oid);
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(snmpTarget, Oid);

            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            var value = responseData.ErrorStatus;

            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): Finished. Returning {0}", value);
            return value;
        }

        /// <summary>
        /// Returns the non-zero error status of a GET-NEXT as is. With status 0 it returns 0 when
        /// the returned OID starts with the requested one, and 1 when it does not or cannot be
        /// read.
        /// </summary>
        private int SendGetNextErrorStatusMessage(SnmpTarget snmpTarget, string Oid)
        {
            Log.LogDebug("LoginController.SendGetNextErrorStatusMessage(): Started.");
            Log.LogDebug("LoginController.SendGetNextErrorStatusMessage(): OID is {0}", Oid);
            var value = -1;
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGetNext(snmpTarget, Oid);

            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            // A device error is passed through as its status number, which is never 0 here.
            if (responseData.ErrorStatus != 0)
            {
                value = responseData.ErrorStatus;
            }
            else
            {
                try
                {
                    value = responseData.GetOid(0).StartsWith(Oid) ? 0 : 1;
                }
                catch
                {
                    value = 1;
                }
            }

            Log.LogDebug("LoginController.SendGetErrorStatusMessage(): Finished. Returning {0}", value);
            return value;
        }

        /// <summary>
        /// Reads an OID as an integer. It returns -1 on a non-zero error status or a missing value,
        /// and the SNMP auth checks treat -1 like authentication off.
        /// </summary>
        private int SendGetIntMessage(SnmpTarget snmpTarget, string Oid)
        {
            Log.LogDebug("LoginController.SendGetIntMessage(): Started.");
            Log.LogDebug("LoginController.SendGetIntMessage(): OID is {0}", Oid);
            var value = -1;
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(snmpTarget, Oid);

            Log.LogDebug("CheckLogin.SendGetIntMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            Log.LogDebug("CheckLogin.SendGetIntMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            if (responseData.ErrorStatus == 0)
            {
                var snmpValue = responseData.ToValue(0);
                if (snmpValue != null)
                {
                    // The numeric value is truncated to int.
                    value = (int)(snmpValue.Num);
                }
            }

            Log.LogDebug("CheckLogin.SendGetIntMessage(): Finished. Returning {0}", value);
            return value;
        }

        /// <summary>
        /// Sets an OID to a byte payload and returns true only for error status 0. A connection
        /// problem throws a timeout exception instead.
        /// </summary>
        private bool SendSetMessage(SnmpTarget snmpTarget, string oid, byte[] data)
        {
            Log.LogDebug("LoginController.SendSetMessage(): Started.");
            Log.LogDebug("LoginController.SendSetMessage(): OID is {0}", oid);
            // The value is sent with type 4 carrying the raw bytes.
            var snmpValue = new SnmpValue { Type = 4 };
            snmpValue.SetValue(data);
            
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendSet(snmpTarget, oid, snmpValue);

            Log.LogDebug("CheckLogin.SendSetMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            Log.LogDebug("CheckLogin.SendSetMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            Log.LogDebug("CheckLogin.SendSetMessage(): Finished. Returning {0}", responseData.ErrorStatus == 0);
            // A rejected set, for example wrong credentials, is false rather than an exception.
            return responseData.ErrorStatus == 0;
        }

        /// <summary>
        /// Closes a SOAP session without ever throwing. It skips the call while caching is on, so
        /// cached tokens stay live, and returns quietly for a null token.
        /// </summary>
        private void Logout(ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY token, bool useCache)
        {
            Log.LogDebug("LoginController.Logout(): Started");
            // Token caching keeps sessions open for reuse. Logging out here would invalidate the
            // cached token.
            if (useCache)
            {
                Log.LogWarning("LoginController.Logout(): User token caching is active. Skipped logout_system request");
                return;
            }
            if (token == null)
            {
                return;
            }
            // Logout failures are logged and ignored so they cannot change a login result computed
            // earlier.
            try
            {
                var service = new ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService();
                service.Url = service.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
                service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;

                var request = new ServiceRef.AuthenticationAuthorization.logout_systemRequest();
                request.usertoken = token;

                service.logout_system(request);
            }
            catch (Exception ex)
            {
                Log.LogError("LoginController.Logout(): Exception caught: {0}", ex);
            }
            Log.LogDebug("LoginController.Logout(): Finished");
        }

        /// <summary>
        /// Changes the command center password on firmware with the IB-23 marker. It posts the old
        /// and new passwords to the apply page, checks the reply for a failure marker, then
        /// requests the reboot page and waits 35 seconds. Failures surface as
        /// DeviceControllerTimeoutException or as exceptions with the messages "Authentication
        /// error" or "Unexpected response".
        /// </summary>
        public void ChangeCommandCenterPasswordIB23(string newPassword)
        {
            Log.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Started");

            var useSsl = adaptorParams.AdaptorSoapParams.IsUseSSL;
            // Unlike the other change path, no login check runs first. The device's reply to the
            // post decides whether the old password was accepted.
            commandCenterPassword = adaptorParams.AdaptorFtpParams.Pass;

            HttpWebResponse webResponse = null;
            try
            {
                var relativeUrl = string.Empty;
                HttpWebRequest request;

                try
                {
                    // The logged URL is still empty at this point; the real target is assigned
                    // below.
                    Log.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): url = {0}", relativeUrl);

                    var protocol = useSsl ? "https://" : "http://";
                    var port = useSsl ? ":443" : ":80";
                    // Built the same way as in the other paths: IPv6 literals are bracketed and
                    // stripped of their zone id, and the SSL flag picks scheme and port.
                    relativeUrl = "/eng/basic/BasicApply.htm";
                    IPAddress ip;
                    if (
                        IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out ip) &&
                        ip.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        request =
                            (HttpWebRequest)
                                WebRequest.Create(new Uri(protocol + "[" +
                                    this.adaptorParams.AdaptorSoapParams.Address.Replace(
                                        "%" + ip.ScopeId.ToString(CultureInfo.InvariantCulture), "") + "]" +
                                    port) + relativeUrl);
                    }
                    else
                    {
                        request =
                            (HttpWebRequest)
                                WebRequest.Create(string.Format("{0}{1}{2}{3}", protocol,
                                    adaptorParams.AdaptorSoapParams.Address,
                                    port, relativeUrl));
                    }
                    request.Proxy = null;
                    // The FTP pair authenticates the post.
                    request.Credentials = new NetworkCredential(adaptorParams.AdaptorFtpParams.User, adaptorParams.AdaptorFtpParams.Pass);
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";

                    // The old password goes in CTX1802__0000 and the new one in both NEWPASS and
                    // PASSWORD. Each value is URL-encoded.
                    string dataString = "CTX1802__0000=" + WebUtility.UrlEncode(commandCenterPassword) + "&NEWPASS=" + WebUtility.UrlEncode(newPassword) + "&PASSWORD=" + WebUtility.UrlEncode(newPassword) + "&CTX180B__0000=1";

                    var encoding = new UTF8Encoding();
                    var data = encoding.GetBytes(dataString);

                    IAsyncResult arStream = request.BeginGetRequestStream(null, null);
                    request.EndGetRequestStream(arStream).Write(data, 0, data.Length);

                    IAsyncResult arResponse = request.BeginGetResponse(null, null);
                    webResponse = (HttpWebResponse)request.EndGetResponse(arResponse);

                    Stream responseStream = webResponse.GetResponseStream();
                    byte[] respData = new byte[65536];
                    responseStream.Read(respData, 0, 65536);
                    // The reply body, up to 64 KiB from one read, is searched for the literal text
                    // shown. Its presence is treated as a rejected old password.
                    if (Encoding.UTF8.GetString(respData).Contains("0*1000"))
                    {
                        throw new Exception("Authentication error");
                    }

                    // After the change the device is sent to its reboot page.
                    relativeUrl = "/reboot.htm";
                    IPAddress ip1;
                    if (
                        IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out ip1) &&
                        ip1.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        request =
                            (HttpWebRequest)
                                WebRequest.Create(new Uri(protocol + "[" +
                                    this.adaptorParams.AdaptorSoapParams.Address.Replace(
                                        "%" + ip1.ScopeId.ToString(CultureInfo.InvariantCulture), "") + "]" +
                                    port) + relativeUrl);
                    }
                    else
                    {
                        request =
                            (HttpWebRequest)
                                WebRequest.Create(string.Format("{0}{1}{2}{3}", protocol,
                                    adaptorParams.AdaptorSoapParams.Address,
                                    port, relativeUrl));
                    }
                    // The reboot request carries no credentials.
                    request.Method = "GET";
                    request.Proxy = null;
                    arResponse = request.BeginGetResponse(null, null);
                    webResponse = (HttpWebResponse)request.EndGetResponse(arResponse);
                    webResponse.Dispose();

                    Log.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Start wainting 35 seconds...");
                    // Blocks the caller for 35 seconds after the reboot request before reporting
                    // success.
                    Thread.Sleep(TimeSpan.FromSeconds(35));
                    Log.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Wainting completed.");
                }
                catch (Exception ex)
                {
                    Log.LogError($"ChangeCommandCenterPasswordIB23() has  failed. Exception: {ex}");

                    // Connection failures become timeouts, and a 401 is reported as
                    // "Authentication error".
                    if (ex is WebException)
                    {
                        if (((WebException)ex).Status == WebExceptionStatus.Timeout ||
                            ((WebException)ex).Status == WebExceptionStatus.ConnectFailure ||
                            ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                        {
                            throw new DeviceControllerTimeoutException("Could not connect to device");
                        }
                        if (((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                        {
                            if (ex.Message.Contains("401"))
                            {
                                throw new Exception("Authentication error");
                            }
                        }
                    }

                    // The marker check above throws this message on purpose, and it is kept as is.
                    if (ex.Message == "Authentication error")
                    {
                        throw ex;
                    }

                    // Every other failure is reported as "Unexpected response".
                    throw new Exception("Unexpected response");
                }
                finally
                {
                    if (webResponse != null)
                    {
                        webResponse.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogError($"ChangeCommandCenterPasswordIB23() has  failed. Exception: {ex}");
                // The outer handler keeps the timeout type and the authentication message and
                // collapses the rest, mirroring ChangeCommandCenterPassword.
                if (ex is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }

                if (ex.Message == "Authentication error")
                {
                    throw ex;
                }
                throw new Exception("Unexpected response");
            }

            Log.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Finished. Command center password was changed.");
        }

        /// <summary>
        /// Token-returning form of CheckUserIsAdminByWSDL, used only by LoginByCacheHandler. It
        /// returns the token when the user is admin and null otherwise, and connection failures
        /// throw a timeout.
        /// </summary>
        private ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY LoginByWSDL(ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService service, ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE authType)
        {
            ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY token = null;
            try
            {
                var loginRequest = new ServiceRef.AuthenticationAuthorization.login_systemRequest();
                loginRequest.authentication_method = authType;
                loginRequest.authentication_methodSpecified = true;
                loginRequest.userid = adaptorParams.AdaptorSoapParams.User;
                loginRequest.password = new BRAVALIA.PasswordEncrypt.PasswordEncrypt().getPasswordString(adaptorParams.AdaptorSoapParams.User, adaptorParams.AdaptorSoapParams.Password);

                //call login_system
                var loginResponse = service.login_system(loginRequest);
                Log.LogDebug("LoginController.CheckUserIsAdminByWSDL(): loginResponse.result == {0}", loginResponse.result);
                LoginErrorCodeMonitoring(loginResponse.result);
                // A rejected login returns null, which LoginByCacheHandler records as a failed
                // attempt.
                if (loginResponse.usertoken == null) return null;

                var admin = false;
                try
                {
                    RequestResult reqResult = (RequestResult)DeviceController.GetController(modelName).GetProperty(KMDevicePropertyID.XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM);
                    if (reqResult != null && !reqResult.isError() && reqResult.VectorValue != null)
                    {
                        admin = reqResult.VectorValue[0].ToString() == "Yes";
                    }
                }
                catch (Exception ex)
                {
                    Log.LogError("LoginController.LoginByBRAVALIA(): XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM Exception caught: {0}", ex);
                }

                // On this branch the local token stays null, so the finally block logs nothing out
                // and the caller receives a live token.
                if (admin)
                {
                    var userInfoRequest = new ServiceRef.AuthenticationAuthorization.get_user_informationRequest();
                    userInfoRequest.usertoken = loginResponse.usertoken;

                    var userInfoResponse = service.get_user_information(userInfoRequest);

                    if (userInfoResponse.result != ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
                    {
                        Log.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", userInfoResponse.result);
                        return null;
                    }
                    // A plain user is not admin, so null is returned.
                    if (userInfoResponse.user_information.access_level == ServiceRef.AuthenticationAuthorization.ACCESS_LEVEL_TYPE.USER)
                    {
                        return null;
                    }
                    return loginResponse.usertoken;
                }
                ServiceRef.DeviceSettingManagement.DeviceSettings.DeviceSettingService dsService = new ServiceRef.DeviceSettingManagement.DeviceSettings.DeviceSettingService();
                dsService.Url = dsService.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
                dsService.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
                // On the probe branch the token is stored for the finally block. Its Logout is
                // skipped while caching is on, and caching is always on when LoginByCacheHandler
                // calls this, so the returned token stays live.
                token = loginResponse.usertoken;
                dsService.UserToken = loginResponse.usertoken;
                var dsRequest = new ServiceRef.DeviceSettingManagement.DeviceSettings.get_network_settingRequest();
                dsRequest.type = ServiceRef.DeviceSettingManagement.DeviceSettings.NETWORK_SETTING_ENTRY_TYPE.WSD_PRINT;
                dsService.get_network_setting(dsRequest);

                return loginResponse.usertoken;
            }
            catch (Exception ex)
            {
                Log.LogError($"LoginByBRAVALIA() has  failed. Exception: {ex}");

                var exWeb = ex as WebException;
                if (exWeb != null)
                {
                    Log.LogError($"LoginByBRAVALIA(): WebException.Status = {exWeb.Status}");
                    if (exWeb.Status == WebExceptionStatus.Timeout ||
                        exWeb.Status == WebExceptionStatus.ConnectFailure ||
                        exWeb.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                    }
                }
                return null;
            }
            finally
            {
                // With caching on this does nothing; otherwise it logs out the probe-branch token.
                Logout(token, adaptorParams.AdaptorSoapParams.UseCache);
            }
        }

        /// <summary>
        /// Implements loging to the device using Cache manager
        /// </summary>
        private bool LoginByCacheHandler(ServiceRef.AuthenticationAuthorization.AuthenticationAuthorizationService service, ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE authType)
        {
            // Defaults to false, so a session with no retries left reports a failed login without
            // contacting the device.
            var admin = false;
            var deviceAddress = adaptorParams.AdaptorSoapParams.Address;

            // Expired sessions are purged first, so CanUseSession below never reuses a stale
            // token.
            SessionCacheManager.Instance.DestroyExpiredSessions(true);

            // The session is keyed by device address, so every controller for the same address
            // shares it.
            var cache = this.GetCache(deviceAddress);

            // A usable cached session counts as admin with no network traffic.
            if (SessionCacheManager.Instance.CanUseSession(cache))
            {
                // If user session already exists than we can check session without any retries (session contains valid token).
                admin = true;
            }
            else
            {
                // Without a usable session a new login is tried only while the record still has
                // retries. Once they reach zero, logins for this address fail until the session is
                // replaced.
                if (cache.RetriesCount > 0)
                {
                    ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY token = null;

                    try
                    {
                        // Throws only for connection-level failures. Other failures come back as
                        // null.
                        token = this.LoginByWSDL(service, authType);

                        admin = IsLogined(token);
                    }
                    finally
                    {
                        // Runs even when the login throws, so a failed attempt still uses up one
                        // retry.
                        this.CacheResult(cache, token);
                    }
                }
            }

            return admin;
        }

        /// <summary>
        /// A token counts as a login only when both the entry and its token string are non-empty.
        /// </summary>
        private static bool IsLogined(ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY token)
        {
            return token != null && !string.IsNullOrEmpty(token.token);
        }

        /// <summary>
        /// Returns the cached session for the address, or creates one registered with Refresh as
        /// its callback. With caching off it returns SessionRecord.Empty without touching the
        /// manager.
        /// </summary>
        private SessionRecord GetCache(string deviceAddress)
        {
            SessionRecord cache = SessionRecord.Empty;
            if (!adaptorParams.AdaptorSoapParams.UseCache)
            {
                return cache;
            }

            if (SessionCacheManager.Instance.SessionExists(deviceAddress))
            {
                cache = SessionCacheManager.Instance.GetSession(deviceAddress);
                Log.LogDebug("LoginController.Cache(): use cached session. Session info {0}", cache);
            }
            else
            {
                cache = SessionCacheManager.Instance.CreateNewSession(deviceAddress, string.Empty, EncodingType.Base64, this.Refresh, 2);
                Log.LogDebug("LoginController.Cache(): create new session. Session info {0}", cache);
            }

            return cache;
        }

        /// <summary>
        /// Stores the access token and its encoding in the session on success. Otherwise one retry
        /// is used up, which LoginByCacheHandler checks before the next attempt.
        /// </summary>
        private void CacheResult(SessionRecord cache, ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY token)
        {
            if (IsLogined(token))
            {
                // The SOAP encode value is cast straight to the cache's EncodingType, so the two
                // enums must keep matching values.
                cache.UserToken.Access = token.token;
                cache.UserToken.EncodingType = (EncodingType)token.encode;
                Log.LogDebug("LoginController.CacheResult(): cached retrieved user token");
            }
            else
            {
                cache.DecrementRetryCount();
                Log.LogDebug("LoginController.CacheResult(): decrement retry count");
            }
        }

        /// <summary>
        /// Callback given to the session cache. It rebuilds a SOAP token from the cached record and
        /// logs it out.
        /// </summary>
        private void Refresh(TokenRecord record)
        {
            var token = new ServiceRef.AuthenticationAuthorization.USERTOKEN_ENTRY();
            token.token = record.Access;
            token.encode = (ServiceRef.AuthenticationAuthorization.ENCODE_TYPE)record.EncodingType;

            // useCache false forces the logout_system call that the cache-aware Logout would
            // otherwise skip.
            this.Logout(token, false);
        }

        /// <summary>
        /// Adds a readable name for each non-OK login result to LoginErrors. Lockout, password
        /// policy, password expiry and deep sleep get their own names, and every other code is
        /// recorded as "authenticationError". LoginErrors must already be set by LoginDirect or
        /// LoginByWSDL, or Add throws.
        /// </summary>
        private void LoginErrorCodeMonitoring(ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE errorCode)
        {
            if (errorCode == ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.OK)
            {
                return;
            }

            switch (errorCode)
            {
                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.ACCOUNT_LOCKOUT_ERROR:
                    LoginErrors.Add("AccountLockoutError");
                    break;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.PASSWORD_POLICY_ERROR:
                    LoginErrors.Add("PasswordPolicyError");
                    break;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.PASSWORD_EXPIRED_ERROR:
                    LoginErrors.Add("PasswordExpiredError");
                    break;

                case ServiceRef.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR:
                    LoginErrors.Add("DeepSleepNowError");
                    break;

                default:
                    LoginErrors.Add("authenticationError");
                    break;
            }
        }

        /// <summary>
        /// Turns a status into a login method. OFF and LOCAL map to local, NETWORK maps to network,
        /// and any other value keeps the local default.
        /// </summary>
        private ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE ConvertToAuthenticationType(ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE statusType)
        {
            var authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
            switch (statusType)
            {
                case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.OFF:
                    authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                    break;

                case ServiceRef.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                    authType = ServiceRef.AuthenticationAuthorization.AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                    break;
            }
            return authType;
        }
    }
}
