/*
 * Manages applications on a device over SOAP: it installs or upgrades a package, activates,
 * deactivates and uninstalls applications, and lists the installed ones. Most public operations
 * follow the same order. They check for cancellation, check the device status, check the secured
 * protocol settings, log in through the login controller, send the SOAP request, sometimes poll
 * the operation status, and log out. Login puts a user token on the shared management service, and
 * every later request in that operation depends on it until Logout clears it. Two operations
 * running at once on one instance would therefore share one token. Listing walks a device-side
 * enumeration that is created, read page by page and then destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.HyPASController.Exceptions;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using static VELRITIX.AccessDevice.HyPASController.Helpers.Converters.ConverterUtil;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using static VELRITIX.AccessDevice.HyPASController.Types.ApplicationValue;

using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.HyPASController
{
    /// <summary>
    /// HyPAS SOAP controller
    /// </summary>
    sealed class HyPASSoapController : HyPASBaseController
    {
        
        /// <summary>
        /// SOAP client for every application management call. Its UserToken property is the session
        /// state: Login or the token-taking GetApplications sets it, and Logout sets it back to
        /// null. CleanUp drops the reference, and after that Login throws "exc_unexpected".
        /// </summary>
        private IHypasApplicationManagementService _managementService;
        /// <summary>
        /// Built in the constructor from the adaptor parameters and the model name. Login and
        /// Logout go through it.
        /// </summary>
        private ILoginController _loginController;
        // The maximum application count of the devices that read package information the newer way.
        private const int MAX_NUMBER_OF_HYPAS_5 = 5;
        
        /// <summary>
        /// Evaluated once, when the type is first used. When the feature set is Gateway, the
        /// token-taking GetApplications throws on failure instead of returning null.
        /// </summary>
        private static readonly bool _isGateway = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet == FeatureSet.Gateway;

        /// <summary>
        /// Creates new SOAP controller
        /// </summary>
        /// <param name="userValue"></param>
        /// <param name="adaptorParams"></param>
        /// <param name="modelName"></param>
        /// <param name="pollingInterval"></param>
        /// <param name="pollingTimeout"></param>
        /// <param name="useSSL">Ignored, SSL is always used</param>
        /// <param name="logger"></param>
        /// <returns></returns>
        public static IHyPASController GetController(UserValue userValue, AdaptorParams adaptorParams, string modelName, int pollingInterval, int pollingTimeout, bool useSSL, ILogger logger)
        {
            // Passes the same arguments to the constructor, with modelName moved to the front to
            // match its parameter order.
            return new HyPASSoapController(modelName, userValue, adaptorParams, pollingInterval, pollingTimeout, useSSL, logger);
        }
        /// <summary>
        /// Field initializers run before the constructor body, so the factory already exists when
        /// the constructor creates the management service.
        /// </summary>
        private readonly ISoapServiceFactory _soapServiceFactory = new SoapServiceFactory();
        /// <summary>
        /// The constructor of HyPAS class
        /// <param name="userValue">User credentials</param>
        /// <param name="adaptorParams">Connection params of the device</param>
        /// <param name="modelName"></param>
        /// <param name="pollingInterval">Operation polling interval</param>
        /// <param name="pollingTimeout">Timeout for operation polling</param>
        /// <param name="useSSL">Ignored, SSL is always used</param>
        /// <param name="logger"></param>
        /// </summary>
        public HyPASSoapController(string modelName, UserValue userValue, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, bool useSSL, ILogger logger) : base(modelName, userValue, adaptorParams, pollingInterval, pollingTimeout, logger)
        {
            // Force to use SSL and SSL Port(9091).
            useSSL = true;
            // Writes SSL and port 9091 into the passed adaptor parameters before the login
            // controller is created from them, so login traffic uses the same settings.
            adaptorParams.AdaptorSoapParams.IsUseSSL = true;
            adaptorParams.AdaptorSoapParams.SoapPort = 9091;
            // The connection parameters are read from the base class's AdaptorParams property, and
            // the service URI below is built from them.
            var soapParams = new SoapParams(
                AdaptorParams.AdaptorSoapParams.Address,
                AdaptorParams.AdaptorSoapParams.IsUseSoap,
                AdaptorParams.AdaptorSoapParams.IsUseSSL,
                AdaptorParams.AdaptorSoapParams.SoapPort,
                AdaptorParams.AdaptorSoapParams.SoapTimeout,
                AdaptorParams.AdaptorSoapParams.User,
                AdaptorParams.AdaptorSoapParams.Password,
                AdaptorParams.AdaptorSoapParams.Version,
                AdaptorParams.AdaptorSoapParams.VersionSystem);
            // useSSL was set to true above, so this branch always runs and repeats the SSL flag
            // and port on the SOAP parameters.
            if (useSSL)
            {
                soapParams.IsUseSSL = true;
                soapParams.SoapPort = 9091;
            }
            
            // The login controller takes the adaptor parameters after the SSL changes above, with
            // an empty string as its third argument.
            _loginController = DeviceController.LoginController.LoginController.GetLoginController(adaptorParams, this.ModelName, string.Empty);
            // The URI comes from soapParams, so the forced SSL flag and port decide the service
            // URL that is logged below.
            _managementService = _soapServiceFactory.CreateHyPASManagementService(soapParams.Uri, soapParams.SoapTimeout);
            Logger.LogDebug($@"{nameof(HyPASSoapController)}() created SOAP service with url = ""{_managementService.Url}""");
        }

        /// <summary>
        /// Reports progress at 10, 20, 30, 40, 70 and 80. Returns early, without logging in, on
        /// cancellation, on missing package information, on a non-installable device status or when
        /// the secured protocol is off. Once login succeeds, every outcome logs out in the finally
        /// block. isInstall is passed on to ValidateOperationPackage, which decides between install
        /// and upgrade checks.
        /// </summary>
        protected override HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall)
        {
            Logger.LogDebug($@"{nameof(InstallOrUpgrade)}(""{ippPath}"") operation started");

            OnProgressChanged(10);
            var result = new HyPasResult();

            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(InstallOrUpgrade)}() operation has been canceled");
                result.Cancel();
                return result;
            }

            // A bool, not a count: it is true only when the device reports exactly 5 as its
            // maximum. For example, 5 gives true and 10 gives false. GetPackageInfo uses it to
            // choose how package information is read.
            var maxNumberOfHyPas = GetMaximumApplicationCount() == MAX_NUMBER_OF_HYPAS_5;
            var packageHelper = new PackageHelper(package);
            var packageInfo = GetPackageInfo(packageHelper, maxNumberOfHyPas);
            Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): package helper data: {packageHelper}. Package information: \"{packageInfo}\"");

            // A null result means the package could not be parsed. No session has been opened yet,
            // so nothing needs a logout.
            if (packageInfo == null)
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() operation has failed. Can not retrieve package information");
                result.PackageError();
                return result;
            }

            // The status is checked before login, so no session is opened on a device that cannot
            // install.
            var deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($@"{nameof(InstallOrUpgrade)}() operation has failed. ""{deviceStatus}"" device status is not installable");
                result.DeviceStatusError(deviceStatus);
                return result;
            }

            try
            {
                OnProgressChanged(20);
                // This check sits inside the try so that its exceptions, such as the
                // ProtocolViolationException it can throw, go through Helper.ExceptionHandler in
                // the same way as login failures.
                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    result.HttpsError();
                    return result;
                }

                OnProgressChanged(30);
                Login();
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Authentication error. Exception: {ex}");
                // Login has already set the token to null on failure, so returning here without
                // Logout leaves no session open.
                result = Helper.ExceptionHandler(ex);
                return result;
            }

            try
            {
                // Validation runs after login because ValidateInstallPackage and
                // ValidateUpgradePackage call the management service, which needs the token. A
                // FAILED result is returned as is, and the finally block still logs out.
                var validationResult = ValidateOperationPackage(packageInfo, isInstall);
                if (validationResult.Result == Models.Result.FAILED)
                {
                    Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Validation result is {validationResult}");
                    return validationResult;
                }

                OnProgressChanged(40);

                // The whole package is sent as one binary payload in a single request.
                var request = new install_hypas_applicationRequest();
                request.application_data = new BINARY_DATA_TYPE();
                request.application_data.Value = package;

                var response = _managementService.install_hypas_application(request);

                // A non-null response with a code other than Item0 is converted into the result by
                // SoapConverterHelper and returned without polling.
                if (response != null && response.result != RESULT_CODE_TYPE.Item0)
                {
                    Logger.LogWarning($@"{nameof(InstallOrUpgrade)}() has failed. Response result ""{response.result}""");
                    SoapConverterHelper.ToHyPasResult(response.result, result);
                    return result;
                }

                OnProgressChanged(70);
                // Polls with checkInstallStatus set, so the install counts as finished only when
                // the device reports install status Item0 or a result code other than Item0.
                result = CheckOperationResult(response.id, true);
                OnProgressChanged(80);
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() operation has failed. Exception: {ex}");
                result = Helper.ExceptionHandler(ex);
            }
            finally
            {
                // Logs out with whatever token the service holds. Logout rethrows a converted
                // exception if the device call fails, and such an exception would leave this
                // method from the finally block.
                Logout(_managementService.UserToken);
            }
            Logger.LogDebug($"{nameof(InstallOrUpgrade)}(\"{ippPath}\") returned {result}");

            return result;
        }

        /// <summary>
        /// Activation is not polled: the immediate response code becomes the result. Checks for
        /// cancellation, device status and the secured protocol come before login. After login, the
        /// current application state decides whether a request is sent at all. Progress calls pass
        /// a predicate that is true only when isAfterInstall is false.
        /// </summary>
        public override HyPasResult Activate(string serialNumber, string applicationId, string activationCode, ApplicationValue.EState activationType, string ippPath, bool isAfterInstall)
        {
            Logger.LogDebug($"{nameof(Activate)}({LogProtector.Hash(serialNumber)}, {applicationId}, activationCode, {activationType}, ippPath, {isAfterInstall}) started");

            // The lambda captures isAfterInstall, so every progress call in this method gets the
            // same answer.
            Func<bool> isInstallOrUpgradePackage = () => !isAfterInstall;
            OnProgressChanged(10, isInstallOrUpgradePackage);
            var result = new HyPasResult();

            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Activate)}() operation has been canceled");
                result.Cancel();
                return result;
            }

            var deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($@"{nameof(Activate)}() operation has failed. ""{deviceStatus}"" device status is not installable");
                result.DeviceStatusError(deviceStatus);
                return result;
            }

            try
            {
                OnProgressChanged(30, isInstallOrUpgradePackage);
                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    result.HttpsError();
                    return result;
                }

                OnProgressChanged(40, isInstallOrUpgradePackage);
                Login();
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Activate)}() operation has failed. Authentication error. Exception: {ex}");
                result = Helper.ExceptionHandler(ex);
                return result;
            }

            try
            {
                OnProgressChanged(50, isInstallOrUpgradePackage);
                // A null value means the application is not installed, or the search answered with
                // a code other than Item0. Both cases are reported as not installed.
                var value = GetApplicationById(applicationId);

                if (value == null)
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. Application has not been installed");
                    result.NotInstalledError();
                    return result;
                }
                // An application that is already activated returns success without a request,
                // whatever activation type was asked for.
                if (value.ApplicationState == EState.eActivated)
                {
                    Logger.LogDebug($@"{nameof(Activate)}() returned success. ""{value.ApplicationName}"" application has been already activated");
                    result.Success();
                    return result;
                }

                // Right after an install, an application that is already in trial mode is reported
                // as an unknown error instead of being converted.
                if (isAfterInstall)
                {
                    if (value.ApplicationState == EState.eTrialMode)
                    {
                        Logger.LogError($@"{nameof(Activate)}() operation has failed. ""{value.ApplicationName}"" application has been already activated in trial mode");
                        result.UnknownError();
                        return result;
                    }
                }

                // A trial request is refused only when the device explicitly reports that a trial
                // cannot be enabled; a missing value lets the request go ahead. For example, false
                // with 0 remaining trials gives HYPAS_APPLICATIONTRIALLIMITEXCEEDED, while false
                // with 2 remaining gives TrialActivationNotSupportedError.
                if (activationType == EState.eTrialMode)
                {
                    if (value.TrialLicenseCanBeEnabled.HasValue)
                    {
                        if (!value.TrialLicenseCanBeEnabled.Value)
                        {
                            Logger.LogError($@"{nameof(Activate)}() operation has failed. ""{value.ApplicationName}"" application does not allow trial license activation");
                            if (value.RemainingTrialCounts == 0)
                            {
                                result.Result = Models.Result.FAILED;
                                result.Reason = Reason.HYPAS_APPLICATIONTRIALLIMITEXCEEDED;
                                return result;
                            }
                            result.TrialActivationNotSupportedError();
                            return result;
                        }
                    }
                }

                // Strips every dash, so "AB-CD-EF" becomes "ABCDEF". A null or blank code is sent
                // as it is.
                if (!string.IsNullOrWhiteSpace(activationCode) && activationCode.Contains("-"))
                {
                    activationCode = activationCode.Replace("-", string.Empty);
                }

                OnProgressChanged(70, isInstallOrUpgradePackage);

                var request = new activate_hypas_applicationRequest();
                request.application_number = applicationId;
                request.activation_key = activationCode;
                // Trial mode maps to Item1, and every other requested state maps to Item2.
                request.license_type = activationType == EState.eTrialMode ? LICENSE_TYPE.Item1 : LICENSE_TYPE.Item2;

                var response = _managementService.activate_hypas_application(request);
                // With a null response the result keeps the state it got from new HyPasResult().
                if (response != null)
                {
                    SoapConverterHelper.ToHyPasResult(response.result, result);
                    if (response.result != RESULT_CODE_TYPE.Item0)
                    {
                        Logger.LogError($"{nameof(Activate)}() operation has failed. Response result \"{response.result}\"");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Activate)}() operation has failed. Exception: {ex}");
                result = Helper.ExceptionHandler(ex);
            }
            finally
            {
                // The finally block also runs on the early returns inside the try, such as
                // "already activated", so the 90% progress and the final log line cover those
                // paths too.
                OnProgressChanged(90);
                Logout(_managementService.UserToken);
                Logger.LogDebug($"{nameof(Activate)}({LogProtector.Hash(serialNumber)}, {applicationId}, activationCode, {activationType}, ippPath, {isAfterInstall}) returned {result}");
            }

            return result;
        }

        /// <summary>
        /// Follows the same order as Activate: cancellation, device status, secured protocol,
        /// login, lookup, then a single deactivation request with no polling. Logout runs in the
        /// finally block once login has succeeded.
        /// </summary>
        public override HyPasResult Deactivate(string serialNumber, string applicationId, string ippPath)
        {
            Logger.LogDebug($@"{nameof(Deactivate)}(""{LogProtector.Hash(serialNumber)}"", ""{applicationId}"", ""{ippPath}"") started");

            OnProgressChanged(10);
            var result = new HyPasResult();

            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Deactivate)}() operation has been canceled");
                result.Cancel();
                return result;
            }

            var deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($@"{nameof(Deactivate)}() operation has failed. ""{deviceStatus}"" device status is not installable");
                result.DeviceStatusError(deviceStatus);
                return result;
            }

            try
            {
                OnProgressChanged(30);
                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(Deactivate)}() operation has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    result.HttpsError();
                    return result;
                }

                OnProgressChanged(40);
                Login();
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Deactivate)}() operation has failed. Exception: {ex}");
                result = Helper.ExceptionHandler(ex);
                return result;
            }

            try
            {
                OnProgressChanged(50);
                var value = GetApplicationById(applicationId);

                if (value == null)
                {
                    Logger.LogError($"{nameof(Deactivate)}() operation has failed. Application has not been not installed");
                    result.NotInstalledError();
                    return result;
                }
                // An application that was never activated counts as success because there is
                // nothing to deactivate, even though the message is written at error level.
                if (value.ApplicationState == EState.eNone)
                {
                    Logger.LogError($@"{nameof(Deactivate)}() operation has failed. ""{value.ApplicationName}"" application has not been activated");
                    result.Success();
                    return result;
                }

                OnProgressChanged(60);

                var request = new deactivate_hypas_applicationRequest();
                request.application_number = applicationId;

                // The result code of this response is the final outcome; no status polling
                // follows.
                var response = _managementService.deactivate_hypas_application(request);
                if (response != null)
                {
                    SoapConverterHelper.ToHyPasResult(response.result, result);
                    if (response.result != RESULT_CODE_TYPE.Item0)
                    {
                        Logger.LogError($@"{nameof(Deactivate)}() operation has failed. Response result ""{response.result}""");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Deactivate)}(): operation has failed. Exception: {ex}");
                result = Helper.ExceptionHandler(ex);
            }
            finally
            {
                // Progress is set to 60 here whether the request succeeded or failed.
                OnProgressChanged(60);
                Logout(_managementService.UserToken);
            }

            Logger.LogDebug($@"{nameof(Deactivate)}(""{LogProtector.Hash(serialNumber)}"", ""{applicationId}"", ""{ippPath}"") returned {result}");
            return result;
        }

        /// <summary>
        /// Processes a batch under one login. Each id first gets its own result object. For each
        /// application it optionally deactivates and then uninstalls through the private helpers,
        /// which do not log in themselves. An exception for one application is stored for that id,
        /// and the loop goes on to the next.
        /// </summary>
        public override Dictionary<string, HyPasResult> Uninstall(string serialNumber, IEnumerable<string> applicationIds, string ippPath, bool deactivate, bool uninstall = true)
        {
            Logger.LogDebug($@"{nameof(Uninstall)}(""{LogProtector.Hash(serialNumber)}"", ""{BasicHelper.GetString(applicationIds)}"", ""{ippPath}"", ""{deactivate}"", ""{uninstall}"") started");

            OnProgressChanged(10);
            var results = new Dictionary<string, HyPasResult>();
            foreach (var id in applicationIds)
            {
                // Dictionary.Add throws on a repeated id, so duplicate ids fail here before any
                // device call.
                results.Add(id, new HyPasResult());
            }

            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Uninstall)}() operation has been canceled");
                foreach (var result in results)
                {
                    result.Value.Cancel();
                }

                return results;
            }

            var deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($@"{nameof(Uninstall)}() operation has failed. ""{deviceStatus}"" device status is not installable");
                foreach (var result in results)
                {
                    result.Value.DeviceStatusError(deviceStatus);
                }
                return results;
            }

            try
            {
                OnProgressChanged(30);
                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(Uninstall)}() operation has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    foreach (var result in results)
                    {
                        result.Value.HttpsError();
                    }
                    return results;
                }

                OnProgressChanged(40);
                Login();
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Uninstall)}() operation has failed. Exception: {ex}");
                // The keys are copied to an array because assigning into the dictionary while
                // enumerating its Keys collection would throw.
                var ids = results.Keys.ToArray();
                for (int i = 0; i < ids.Length; i++)
                {
                    results[ids[i]] = Helper.ExceptionHandler(ex);
                }
                return results;
            }

            // The remaining 50 points are split evenly with integer division. For 3 ids the step
            // is 50 / 3 = 16, giving 66, 82 and 98, and then 100 after the loop. Math.Max keeps
            // the divisor at least 1, so an empty list gives a step of 50.
            var progressValue = 50u;
            var step = (uint)(100 - progressValue) / (uint)Math.Max(1, applicationIds.Count());
            OnProgressChanged(progressValue);

            foreach (var applicationId in applicationIds)
            {
                var id = applicationId;
                ApplicationValue value = null;

                // On the continue paths, the result object already in the dictionary is changed in
                // place. Results returned by the helpers replace it further down.
                var result = results[applicationId];
                try
                {
                    value = GetApplicationById(applicationId);

                    // When deactivate is false, value may be null here; that case is handled
                    // inside the uninstall branch.
                    if (deactivate)
                    {
                        if (value == null)
                        {
                            Logger.LogError($"{nameof(Uninstall)}() operation has failed. Application has not been not installed");
                            result.NotInstalledError();
                            continue;
                        }
                        if (value.ApplicationState == EState.eNone)
                        {
                            Logger.LogError($@"{nameof(Uninstall)}() succeed for ""{value.ApplicationName}"" application with ""{value.ApplicationID}"" ID which is not activated on the device.");
                            result.Success();
                        }
                        else
                        {
                            result = Deactivate(applicationId);
                        }
                    }

                    if (uninstall)
                    {
                        // Uninstalls only if the result so far is not FAILED, so a failed
                        // deactivation stops the uninstall for that application.
                        if (result.Result != Models.Result.FAILED)
                        {
                            // Reached with a null value only when deactivate is false, because the
                            // deactivate branch already skips missing applications.
                            if (value == null)
                            {
                                Logger.LogError($"{nameof(Uninstall)}() has succeed when trying to uninstall application which is not installed on the device");
                                result.NotInstalledError();
                                continue;
                            }

                            result = Uninstall(applicationId);
                        }
                    }

                    results[id] = result;

                    // Only results whose Result value is zero move the progress forward, and the
                    // check against 100 keeps it from going above 100.
                    if (result.Result == 0)
                    {
                        var currentValue = progressValue + step;
                        if (currentValue <= 100)
                        {
                            progressValue = currentValue;
                            OnProgressChanged(progressValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError($"{nameof(Uninstall)}(): operation has failed. Exception: {ex}");
                    // The exception is converted into this id's result, and the loop goes on with
                    // the remaining ids.
                    results[id] = Helper.ExceptionHandler(ex);
                }
            }

            OnProgressChanged(100);

            // Called after the loop rather than in a finally block; one logout ends the session
            // for the whole batch.
            Logout(_managementService.UserToken);

            Logger.LogDebug($@"{nameof(Uninstall)}(""{LogProtector.Hash(serialNumber)}"", ""{BasicHelper.GetString(applicationIds)}"", ""{ippPath}"", ""{deactivate}"", ""{uninstall}"") returned {results}");
            return results;
        }

        /// <summary>
        /// Unlike the other operations, the device status check sits inside the outer try, so its
        /// exceptions are converted by Helper.ExceptionHandler. Login has its own inner try so that
        /// its failures return without reaching Logout. After the uninstall request, the operation
        /// status is polled with checkInstallStatus false.
        /// </summary>
        public override HyPasResult Uninstall(string applicationId, string ippPath)
        {
            Logger.LogDebug($@"{nameof(Uninstall)}(""{applicationId}"", ""{ippPath}"") started");

            var result = new HyPasResult();

            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Uninstall)}() operation has been canceled.");
                result.Cancel();
                return result;
            }

            try
            {
                var deviceStatus = GetDeviceStatus();
                if (!IsInstallableStatus(deviceStatus))
                {
                    Logger.LogError($@"{nameof(Uninstall)}() operation has failed. ""{deviceStatus}"" device status is not installable");
                    result.DeviceStatusError(deviceStatus);
                    return result;
                }

                try
                {
                    if (!IsSecuredProtocolEnabled())
                    {
                        Logger.LogError($"{nameof(Uninstall)}() has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                        result.HttpsError();
                        return result;
                    }

                    Login();
                }
                catch (Exception ex)
                {
                    Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {ex}");
                    result = Helper.ExceptionHandler(ex);
                    return result;
                }

                // The lookup needs the token set by Login, so it has to come after the login
                // block.
                var value = GetApplicationById(applicationId);

                if (value == null)
                {
                    Logger.LogError($@"{nameof(Uninstall)}() operation has failed. Application with ""{applicationId}"" ID has not been installed");
                    result.NotInstalledError();
                    return result;
                }

                OnProgressChanged(70);
                var request = new uninstall_hypas_applicationRequest()
                {
                    application_number = applicationId,
                };

                // The token set by Login stays on the service until the finally below logs out.
                var response = _managementService.uninstall_hypas_application(request);
                if (response != null)
                {
                    SoapConverterHelper.ToHyPasResult(response.result, result);
                    if (response.result != RESULT_CODE_TYPE.Item0)
                    {
                        Logger.LogError($@"{nameof(Uninstall)}() operation has failed. Response result ""{response.result}""");
                        return result;
                    }
                }

                // With checkInstallStatus false, IsCompleted treats the first status response as
                // finished, so this polling ends after one check.
                result = CheckOperationResult(response.id);

                OnProgressChanged(80);
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {ex}");
                result = Helper.ExceptionHandler(ex);
            }
            finally
            {
                OnProgressChanged(100);
                Logout(_managementService.UserToken);
            }
            Logger.LogDebug($@"{nameof(Uninstall)}(""{applicationId}"", ""{ippPath}"") operation returns {result}");
            return result;
        }

        /// <summary>
        /// Opens and closes its own session. The application count is checked first, and the
        /// enumeration runs only when the count is positive. Otherwise an empty list is returned.
        /// Every exception, including the HTTPS one thrown below, is converted by
        /// Helper.ConvertException.
        /// </summary>
        public override List<ApplicationValue> GetApplications()
        {
            Logger.LogDebug("GetInstalledApplications() started");

            var list = new List<ApplicationValue>();

            try
            {
                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(GetApplications)}: Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    // This exception is thrown inside the try, so the catch below converts it as
                    // well.
                    throw new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
                }

                Login();
                Logger.LogDebug("GetInstalledApplications operation has been loggined");

                var response = _managementService.get_hypas_application_count(new get_hypas_application_countRequest());
                if (response != null && response.result == RESULT_CODE_TYPE.Item0 && response.countSpecified && response.count > 0)
                {
                    list = GetHyPASList();
                }
            }
            catch (Exception ex)
            {
                throw Helper.ConvertException(ex);
            }
            finally
            {
                Logout(_managementService.UserToken);

                Logger.LogDebug("GetInstalledApplications() finished");
            }

            return list;
        }

        /// <summary>
        /// Uses a token the caller supplies and does not log in or out. When the feature set is not
        /// Gateway, every failure returns null. When it is Gateway, failures throw. A count of 0
        /// gives an empty list, while a missing or non-Item0 count counts as a failure.
        /// </summary>
        public override List<ApplicationValue> GetApplications(USERTOKEN_ENTRY userToken)
        {
            Logger.LogDebug($"{nameof(GetApplications)}(): Start obtaining HyPAS applications via SOAP");
            
            try
            {
                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(GetApplications)}: Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    if (_isGateway)
                    {
                        throw new HyPASControllerException("Unable to obtain HyPAS applications via SOAP: SSL and Enhanced WSD over SSL should be enabled");
                    }
                    return null;
                }

                if (userToken == null)
                {
                    Logger.LogWarning($"{nameof(GetApplications)}(): Provided user token is empty");
                    if (_isGateway)
                    {
                        throw new HyPASControllerException("Unable to obtain HyPAS applications via SOAP: provided user token is empty");
                    }
                    return null;
                }

                // The token stays on the service after this method returns. A later Login
                // overwrites it, and a later Logout would log it out.
                _managementService.UserToken = userToken;
                Logger.LogDebug($"{nameof(GetApplications)}(): Used provided user token");

                var response = _managementService.get_hypas_application_count(new get_hypas_application_countRequest());
                if (response != null && response.result == RESULT_CODE_TYPE.Item0 && response.countSpecified)
                {
                    var applications = new List<ApplicationValue>();
                    if (response.count > 0)
                    {
                        applications = GetHyPASList();
                    }
                    Logger.LogDebug($"{nameof(GetApplications)}(): Finished. {$"Found {applications?.Count} applications"}");
                    return applications;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(GetApplications)}(): Exception occurred during obtaining HyPas applications: " + ex.ToString());

                if (_isGateway)
                {
                    throw ex;
                }
                return null;
            }

            Logger.LogWarning($"{nameof(GetApplications)}(): Finished. Unable to obtain HyPas applications");

            if (_isGateway)
            {
                throw new HyPASControllerException("Unable to obtain HyPAS applications via SOAP");
            }
            return null;
        }

        /// <summary>
        /// Needs the token to be set. Creates an enumeration, reads pages until a result other than
        /// Item0 arrives, and then destroys the enumeration. If the create or destroy call does not
        /// return Item0, "exc_unexpected" is thrown and the collected list is dropped.
        /// </summary>
        private List<ApplicationValue> GetHyPASList()
        {
            var list = new List<ApplicationValue>();

            var response = _managementService.create_hypas_application_enumeration(new create_hypas_application_enumerationRequest());
            if (response == null || !response.enumerationSpecified || response.result != RESULT_CODE_TYPE.Item0)
            {
                Logger.LogDebug($"GetInstalledApplications(): enumerationResponse.result = {response?.result}");
                throw new HyPASControllerException("exc_unexpected");
            }

            bool finish;
            do
            {
                var listRequest = new get_hypas_application_listRequest();
                // The same enumeration handle is sent for every page; the device keeps track of
                // where each page ends.
                listRequest.enumeration = response.enumeration;

                var listResponse = _managementService.get_hypas_application_list(listRequest);
                // Item1 marks the last page of the enumeration; Item0 means more pages follow. Any
                // other code ends the loop without adding entries.
                finish = listResponse.result != RESULT_CODE_TYPE.Item0;
                if (listResponse.result == RESULT_CODE_TYPE.Item0 || listResponse.result == RESULT_CODE_TYPE.Item1)
                {
                    if (listResponse.hypas_application != null)
                    {
                        foreach (HYPAS_APPLICATION_ENTRY app in listResponse.hypas_application)
                        {
                            if (app != null)
                            {
                                // Null entries are skipped, so the list can be shorter than the
                                // device's count.
                                var applicationValue = HyPasApplicationConverter.Value.ToData(app);
                                list.Add(applicationValue);
                            }
                        }
                    }
                }
            } while (!finish);

            // The enumeration is destroyed only after the loop ends normally.
            var destroyRequest = new destroy_hypas_application_enumerationRequest();
            destroyRequest.enumeration = response.enumeration;

            var destroyResponse = _managementService.destroy_hypas_application_enumeration(destroyRequest);
            if (destroyResponse == null || destroyResponse.result != RESULT_CODE_TYPE.Item0)
            {
                throw new HyPASControllerException("exc_unexpected");
            }

            return list;
        }

        /// <summary>
        /// Needs a token set by Login or by the caller. Returns null when the response is null, its
        /// code is not Item0, or it holds no entry. Callers cannot tell these cases apart.
        /// </summary>
        public ApplicationValue GetApplicationById(string id)
        {
            ApplicationValue applicationValue = null;

            var searchRequest = new search_hypas_application_by_idRequest();
            searchRequest.application_number = id;

            var searchResponse = _managementService.search_hypas_application_by_id(searchRequest);
            if (searchResponse != null && searchResponse.result == RESULT_CODE_TYPE.Item0 && searchResponse.hypas_application != null)
            {
                applicationValue = HyPasApplicationConverter.Value.ToData(searchResponse.hypas_application);
            }

            return applicationValue;
        }

        /// <summary>
        /// Starts as FAILED with reason UNKNOWN and keeps that value if the maximum or count
        /// request does not answer Item0. Otherwise a package that is already installed is reported
        /// first, then the limit for its type is checked. Example: a maximum of 5, a mobile maximum
        /// of 2 and 4 installed with 1 mobile give 3 normal apps. A normal package passes because 3
        /// &lt; 5, and a mobile package passes because 1 &lt; 2.
        /// </summary>
        protected override HyPasResult ValidateInstallPackage(PackageInfo packageInfo)
        {
            var installValidationResult = new HyPasResult()
            {
                Result = Models.Result.FAILED,
                Reason = Reason.UNKNOWN
            };

            var maxApplicationsResponse = _managementService.get_hypas_application_maximum_number(new get_hypas_application_maximum_numberRequest());

            if (maxApplicationsResponse.result == RESULT_CODE_TYPE.Item0)
            {
                var applicationsCountResponse = _managementService.get_hypas_application_count(new get_hypas_application_countRequest());
                // Values the device leaves unspecified count as 0, which leads into the limit
                // branches below.
                var maxHyPas = maxApplicationsResponse.numberSpecified ? maxApplicationsResponse.number : 0;
                var maxHyPasForMobile = maxApplicationsResponse.number_for_mobileSpecified ? maxApplicationsResponse.number_for_mobile : 0;
                var currentCount = applicationsCountResponse.countSpecified ? applicationsCountResponse.count : 0;

                if (applicationsCountResponse.result == RESULT_CODE_TYPE.Item0)
                {
                    // Success is set first and then replaced by whichever branch of the chain
                    // below applies.
                    installValidationResult.Success();

                    var hyPasCount = 0;
                    var hyPasForMobileCount = 0;

                    List<ApplicationValue> list = new List<ApplicationValue>();
                    if (currentCount > 0)
                    {
                        list = GetHyPASList();
                        // Normal apps are the total count minus the apps whose category marks them
                        // as mobile.
                        hyPasForMobileCount = list.Count(IsMobileApplication);
                        hyPasCount = currentCount - hyPasForMobileCount;
                    }

                    if(list.Any(app => AppPackageComparer.Compare(packageInfo, app)))
                    {
                        installValidationResult.ApplicationAlreadyInstalled();
                    }
                    else if (packageInfo.IsMobile)
                    {
                        if (hyPasForMobileCount < maxHyPasForMobile)
                        {
                            installValidationResult.Success();
                        }
                        else
                        {
                            installValidationResult.MobileApplicationExceedInstallLimitError();
                        }
                    }
                    else if (hyPasCount < maxHyPas)
                    {
                        installValidationResult.Success();
                    }
                    else if (packageInfo.IsMobile)
                    {
                        if (maxHyPasForMobile == 0 && maxHyPas > 0)
                        {
                            installValidationResult.ApplicationTypeNoteSupported();
                        }
                        else if (maxHyPasForMobile == 0)
                        {
                            installValidationResult.MobileApplicationExceedInstallLimitError();
                        }
                    }
                    else if (maxHyPas == 0 && maxHyPasForMobile > 0)
                    {
                        // With no normal slots and some mobile slots, a normal package is reported
                        // as a type the device does not support, not as a full device.
                        installValidationResult.ApplicationTypeNoteSupported();
                    }
                    else if (maxHyPas == 0)
                    {
                        installValidationResult.MobileApplicationExceedInstallLimitError();
                    }
                    else
                    {
                        // Example: 5 normal apps installed with a maximum of 5, and a positive
                        // mobile maximum, give MaximumApplicationReachedError for a normal
                        // package.
                        installValidationResult.MaximumApplicationReachedError();
                    }

                    Logger.LogDebug($"ValidateInstallPackage(). Current apps count: {currentCount}, normal HyPAS count: {hyPasCount}, normal HyPAS max count: {maxHyPas} HyPAS for mobile count: {hyPasForMobileCount}, HyPAS for mobile max count: {maxHyPasForMobile}");
                }
            }

            return installValidationResult;
        }

        /// <summary>
        /// Fails only when the application is not found. Otherwise it returns NO_RESULT, which
        /// passes the caller's check because that check rejects only FAILED.
        /// </summary>
        protected override HyPasResult ValidateUpgradePackage(string applicationId)
        {
            var result = new HyPasResult()
            {
                Result = Models.Result.NO_RESULT,
                Reason = Reason.NONE
            };

            var value = GetApplicationById(applicationId);
            if (value == null)
            {
                result.Result = Models.Result.FAILED;
                result.Reason = Reason.NOT_INSTALLED;
            }

            return result;
        }

        /// <summary>
        /// Reads two device properties through DeviceControllerInstance. Both must read "ON",
        /// ignoring case, and the second is read only when the first is on. Because &amp;&amp;
        /// binds tighter than ||, the catch turns a DeviceControllerException with "Connection
        /// error", or any exception with "UNEXPECTED_RESPONSE", into a ProtocolViolationException.
        /// Every other exception is rethrown unchanged.
        /// </summary>
        private bool IsSecuredProtocolEnabled()
        {
            try
            {
                var sslResult = (RequestResult)DeviceControllerInstance.GetProperty(10200);
                bool useSsl = sslResult.IsSuccess() && sslResult.getValue().ToString().ToUpper().Equals("ON");
                Logger.LogDebug($"{nameof(IsSecuredProtocolEnabled)}: Is SSL enabled: {useSsl}");
                if (useSsl)
                {
                    var enhancedWsdResult = (RequestResult)DeviceControllerInstance.GetProperty(10234);
                    useSsl = !enhancedWsdResult.isError() && enhancedWsdResult.getValue().ToString().ToUpper().Equals("ON");
                    Logger.LogDebug($"{nameof(IsSecuredProtocolEnabled)}: Is Enhanced WSD over SSL enabled: {useSsl}");
                }
                
                return useSsl;
            }
            catch (Exception ex)
            {
                if (ex is DeviceControllerException && ex.Message == "Connection error" || ex.Message == "UNEXPECTED_RESPONSE")
                {
                    throw new ProtocolViolationException();
                }

                throw;
            }
        }

        /// <summary>
        /// Puts the token from the login controller on the management service, and throws
        /// otherwise. The token is set to null before any exception leaves. A WebException with a
        /// timeout or connect failure becomes "exc_timeout". An HTTPS client or protocol violation
        /// exception becomes the HTTPS message. Anything else becomes "auth_fail".
        /// </summary>
        private void Login()
        {
            Logger.LogDebug($"{nameof(Login)}() started");

            if (_managementService == null)
            {
                Logger.LogError($"{nameof(Login)}(): service = null");
                throw new HyPASControllerException("exc_unexpected");
            }

            try
            {
                var loginResponse = _loginController.Login(true);

                switch (loginResponse.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.Success:
                        _managementService.UserToken = loginResponse.UserToken;
                        break;
                    // The login answers InternalError when get_authentication_status fails; failed logins fall to auth_fail.
                    case LoginResult.LoginResultCodeType.InternalError:
                        throw new HyPASControllerException("exc_unexpected");

                    default:
                        Logger.LogError($"{nameof(Login)}(): loginResponse.result = {loginResponse.ResultCode}");
                        _managementService.UserToken = null;
                        throw new HyPASControllerException("auth_fail");
                }
            }
            catch (Exception ex)
            {
                _managementService.UserToken = null;
                Logger.LogError($"{nameof(Login)}() has failed. Exception: {ex}");

                if (ex is WebException)
                {
                    var webException = ex as WebException;
                    if (webException.Status == WebExceptionStatus.Timeout || webException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new HyPASControllerException("exc_timeout");
                    }
                }

                if (ex is HTTPSSoapClientException || ex is ProtocolViolationException)
                {
                    throw new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
                }

                throw new HyPASControllerException("auth_fail");
            }

            Logger.LogDebug($"{nameof(Login)}() operation finished");
        }

        /// <summary>
        /// Calls the login controller only when a token is present. The service token is cleared in
        /// the finally block even when the logout call throws, so no stale token is left behind.
        /// The return value stays false.
        /// </summary>
        private bool Logout(USERTOKEN_ENTRY token)
        {
            Logger.LogDebug($"{nameof(Logout)}() started");
            var result = false;
            try
            {
                if (token != null)
                {
                    _loginController.Logout(token);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Logout)}() has failed. Exception: {ex}");
                throw Helper.ConvertException(ex);
            }
            finally
            {
                Logger.LogDebug($"{nameof(Logout)}() finished");
                _managementService.UserToken = null;
            }

            return result;
        }

        /// <summary>
        /// Drops both references. After this, Login throws "exc_unexpected" because it finds no
        /// service.
        /// </summary>
        public override void CleanUp()
        {
            if (_loginController != null)
            {
                _loginController = null;
            }

            if (_managementService != null)
            {
                _managementService = null;
            }
        }

        /// <summary>
        /// Runs no status or protocol checks and does not log in; it depends on the session opened
        /// by the batch Uninstall. The response code is the final outcome.
        /// </summary>
        private HyPasResult Deactivate(string applicationId)
        {
            var result = new HyPasResult();
            var deactivateRequest = new deactivate_hypas_applicationRequest();
            deactivateRequest.application_number = applicationId;

            var deactivateResponse = _managementService.deactivate_hypas_application(deactivateRequest);
            if (deactivateResponse != null)
            {
                SoapConverterHelper.ToHyPasResult(deactivateResponse.result, result);
                if (deactivateResponse.result != RESULT_CODE_TYPE.Item0)
                {
                    Logger.LogError($@"{nameof(Deactivate)}() operation has failed. Response result ""{deactivateResponse.result}""");
                }
            }

            return result;
        }

        /// <summary>
        /// Polls the operation status the same way the public Uninstall does. Exceptions are
        /// converted into the returned result, so the batch loop keeps going.
        /// </summary>
        private HyPasResult Uninstall(string applicationId)
        {
            var result = new HyPasResult();
            try
            {
                var uninstallRequest = new uninstall_hypas_applicationRequest()
                {
                    application_number = applicationId,
                };

                var uninstallResponse = _managementService.uninstall_hypas_application(uninstallRequest);
                if (uninstallResponse != null)
                {
                    SoapConverterHelper.ToHyPasResult(uninstallResponse.result, result);
                    if (uninstallResponse.result != RESULT_CODE_TYPE.Item0)
                    {
                        Logger.LogError($@"{nameof(Uninstall)}() operation has failed. Response result ""{uninstallResponse.result}""");
                        return result;
                    }
                }

                result = CheckOperationResult(uninstallResponse.id);
            }
            catch (Exception ex)
            {
                Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {ex}");
                result = Helper.ExceptionHandler(ex);
            }
            return result;
        }

        #region Support methods

        /// <summary>
        /// Polls every PollingInterval seconds while the elapsed total stays below PollingTimeout.
        /// For example, an interval of 5 and a timeout of 60 allow up to 12 checks, at 0, 5, ...,
        /// 55. A timeout of 0 runs no check and converts the starting code Item0. An interval of 0
        /// keeps polling until the operation completes. If the operation is still pending at the
        /// end, "exc_timeout" is thrown.
        /// </summary>
        private HyPasResult CheckOperationResult(int operationId, bool checkInstallStatus = false)
        {
            var result = new HyPasResult();
            Logger.LogDebug($@"{nameof(CheckOperationResult)}(""{operationId}"", {checkInstallStatus}) started. Polling configuration: interval=""{PollingInterval}"", timeout=""{PollingTimeout}""");

            var resultCode = RESULT_CODE_TYPE.Item0;
            var pending = false;
            for (var elapsedTime = 0; elapsedTime < PollingTimeout; elapsedTime += PollingInterval)
            {
                pending = !IsOperationCompleted(operationId, checkInstallStatus, out resultCode);
                if (!pending)
                {
                    break;
                }

                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
            }

            if (pending)
            {
                Logger.LogError($@"{nameof(CheckOperationResult)}(""{operationId}"", {checkInstallStatus}) operation has not completed before polling timeout");
                // The callers' catch blocks turn this exception into a result through
                // Helper.ExceptionHandler.
                throw new HyPASControllerException("exc_timeout");
            }

            SoapConverterHelper.ToHyPasResult(resultCode, result);

            // For result code Item3, when neither an SD card nor a hard disk is present, the
            // converted result is replaced by ExternalStorageError.
            if(resultCode == RESULT_CODE_TYPE.Item3)
            {
                if(!(DeviceControllerInstance.IsSdCardAvailable() || DeviceControllerInstance.IsHardDiskAvailable()))
                { 
                    result.ExternalStorageError();
                }
            }

            Logger.LogDebug($@"{nameof(CheckOperationResult)}(""{operationId}"", {checkInstallStatus}) returned {result}");
            return result;
        }

        private bool IsOperationCompleted(int operationId, bool checkInstallStatus, out RESULT_CODE_TYPE resultCode)
        {
            var request = new check_hypas_application_install_statusRequest()
            {
                id = operationId
            };

            // Sends one status request and hands its code back through resultCode, whether or not
            // the operation has finished.
            var response = _managementService.check_hypas_application_install_status(request);
            resultCode = response.result;

            return IsCompleted(response, checkInstallStatus);
        }

        /// <summary>
        /// A result code other than Item0 counts as finished, and that code carries the outcome.
        /// With Item0, the operation is finished at once unless install status is being checked. In
        /// that case install_status must be present and equal to Item0. For example, Item0 with no
        /// install_status and the flag set stays pending.
        /// </summary>
        private static bool IsCompleted(check_hypas_application_install_statusResponse response, bool checkInstallStatus)
        {
            var finish = false;
            if (response.result == RESULT_CODE_TYPE.Item0)
            {
                finish = checkInstallStatus ? response.install_statusSpecified && response.install_status == INSTALL_STATUS_TYPE.Item0 : true;
            }
            else if (response.result != RESULT_CODE_TYPE.Item0)
            {
                finish = true;
            }
            return finish;
        }

        /// <summary>
        /// An application with no category list is not counted as mobile.
        /// </summary>
        private static bool IsMobileApplication(ApplicationValue app)
        {
            return app.Category != null && app.Category.Contains(Category.MobileApplication);
        }
        #endregion
    }
}
