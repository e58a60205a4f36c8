/*
 * Runs HyPAS application install, upgrade, activation, uninstall and listing for legacy device
 * models, on top of HyPASBaseController. The main operations follow one sequence: check for
 * cancellation, read the device status, prove admin access by unlocking the user security table,
 * send a prepared payload to the device's IPP path through DeviceHelper, then poll the application
 * operator until the device shows the expected state. Outcomes come back as HyPasResult values,
 * and exceptions inside those operations are mapped to timeout or unknown errors. Deactivate is
 * the exception: it always throws NotSupportedException. The two operators built in the
 * constructor share the base MibDictionary and serve the later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Operators;
using VELRITIX.AccessDevice.HyPASController.Types;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;

namespace VELRITIX.AccessDevice.HyPASController
{
    /// <summary>
    /// Sealed legacy variant of the HyPAS controller. Instances are created only through
    /// GetController, because the constructor is protected.
    /// </summary>
    internal sealed class HyPASLegacyController : HyPASBaseController
    {
        /// <summary>
        /// Locks, unlocks and queries the device's user security table. IsAuthenticated uses it to
        /// confirm the admin credentials.
        /// </summary>
        private readonly UserSecurityOp _securityOperator;
        /// <summary>
        /// Answers application queries against the device, such as installed, activated and listed.
        /// It also carries the model's maximum application count.
        /// </summary>
        private readonly ApplicationOp _applicationOperator;

        /// <summary>
        /// Factory entry point that returns the controller through the IHyPASController interface.
        /// A null logger is rejected before the base constructor runs.
        /// </summary>
        public static IHyPASController GetController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, int pollingInterval, int pollingTimeout, ILogger logger)
        {
            if (logger == null)
            {
                throw new ArgumentException("logger");
            }

            return new HyPASLegacyController(adminValue, adaptorParams, modelName, pollingInterval, pollingTimeout, logger);
        }

        /// <summary>
        /// Builds the base controller first, then the two operators. Any failure is logged and
        /// rethrown, so a caller never receives a half-built controller.
        /// </summary>
        protected HyPASLegacyController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, int pollingInterval, int pollingTimeout, ILogger logger)
            : base(modelName, adminValue, adaptorParams, pollingInterval, pollingTimeout, logger)
        {
            try
            {
                // Reads the model's application limit from the device before ApplicationOp is
                // constructed, because that operator takes the value as a constructor argument.
                int maxAppCount = GetMaximumApplicationCount();

                // Both operators receive the same MibDictionary exposed by the base class, so
                // their SNMP lookups use one shared mapping.
                _securityOperator = new UserSecurityOp(adminValue, MibDictionary);
                _applicationOperator = new ApplicationOp(MibDictionary, adaptorParams, modelName, maxAppCount, logger);

                // Registers each operator with the base controller after both exist. The
                // registration order follows the construction order.
                InitOperator2(_securityOperator);
                InitOperator2(_applicationOperator);
            }
            catch (Exception e)
            {
                // Uses the base Logger property, which is already assigned at this point because
                // the base constructor has finished.
                Logger.LogError($"{nameof(HyPASLegacyController)}() has failed. Exception: {e}");
                throw;
            }
        }
        /// <summary>
        /// Shared path for install and upgrade, selected by isInstall. It reports progress 10, 20,
        /// 50, 60, 80 and 90, and returns at the first failing check. Success is declared only
        /// after polling shows the package's ApplicationID and ApplicationVersion on the device. A
        /// zero status code alone is not enough.
        /// </summary>
        protected override HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall)
        {
            HyPasResult result = new HyPasResult();
            
            Logger.LogDebug($"InstallOrUpgrade(\"{ippPath}\") started");
            OnProgressChanged(10);

            try
            {
                // Cancellation is checked only once, before any device traffic. A cancel request
                // that arrives later does not stop the send or the polling.
                if (IsCancelationPending)
                {
                    Logger.LogDebug($"InstallOrUpgrade(): operation canceled");
                    result.Cancel();
                    return result;
                }

                // True only when the operator's limit is exactly 5. The flag is passed to package
                // parsing.
                bool hypas5 = _applicationOperator.MaximalApplicationCount == 5;

                PackageHelper helper = new PackageHelper(package);
                // A null result means the package bytes could not be read as a valid package, and
                // the method ends with a package error.
                PackageInfo info = this.GetPackageInfo(helper, hypas5);

                Logger.LogDebug($"InstallOrUpgrade(): package helper data: \"{helper}\", package information: {info}");

                if (info == null)
                {
                    Logger.LogError($"InstallOrUpgrade() has failed. Invalid package");
                    result.PackageError();
                    return result;
                }

                OnProgressChanged(20);

                // A null status, meaning the status could not be read, is treated the same as a
                // non-installable status. Both produce DeviceStatusError with the status value
                // attached.
                string status = GetDeviceStatus();
                bool installableStatus = IsInstallableStatus(status);
                if (status == null || !installableStatus)
                {
                    Logger.LogError($"InstallOrUpgrade() has failed. Not installable device status");
                    result.DeviceStatusError(status);
                    return result;
                }

                Logger.LogDebug($"InstallOrUpgrade(): IsInstallableStatus = {installableStatus}");

                // Authentication is checked before progress moves to 50, but the result is acted
                // on only afterwards. The progress report therefore happens even when
                // authentication fails.
                bool authenticated = IsAuthenticated();

                OnProgressChanged(50);

                if (!authenticated)
                {
                    result.AuthenticationError();
                    return result;
                }

                // The base ValidateOperationPackage picks the install or upgrade check below. Only
                // Result.FAILED stops the operation, so the NO_RESULT those checks return on a
                // pass lets the install continue.
                HyPasResult validateResult = this.ValidateOperationPackage(info, isInstall);
                if (validateResult.Result == Result.FAILED)
                {
                    return validateResult;
                }


                OnProgressChanged(60);

                // The SNMP address doubles as the host for the IPP send. Together with ippPath it
                // selects the device endpoint.
                string address = AdaptorParams.AdaptorSnmpParams.Address;

                DeviceHelper deviceHelper = new DeviceHelper();
                // Wraps the raw package bytes into the payload the device expects. The original
                // package array is left as the argument passed in.
                deviceHelper.PrepareInstallData(package, out byte[] inputData);
                int statusCode = deviceHelper.SentDataToDevice(address, ippPath, inputData);

                OnProgressChanged(80);

                // Any nonzero status from the send counts as an IPPS error, and polling is
                // skipped.
                if (statusCode != 0)
                {
                    Logger.LogError($"InstallOrUpgrade(): statusCode != 0");
                    result.IppsError();
                    return result;
                }

                Logger.LogDebug($"InstallOrUpgrade(): statusCode = 0");

                // Copies the package identity into an ApplicationValue. Only its ID and version
                // are used in the poll below.
                ApplicationValue applicationValue = new ApplicationValue();
                applicationValue.ApplicationID = info.ApplicationID;
                applicationValue.ApplicationVersion = info.ApplicationVersion;
                applicationValue.ApplicationName = info.ApplicationName;
                bool isInstalled = false;

                // Polls the device every PollingInterval seconds until the total reaches
                // PollingTimeout. For example, with interval 5 and timeout 30 the device is
                // checked at c = 0, 5, 10, 15, 20 and 25. That is six checks, and a sleep follows
                // each miss, so up to 30 seconds pass.
                for (int c = 0; c < PollingTimeout; c += PollingInterval)
                {
                    isInstalled = _applicationOperator.IsApplicationInstalled(applicationValue.ApplicationID, applicationValue.ApplicationVersion);
                    if (isInstalled)
                    {
                        break;
                    }
                    Logger.LogDebug($"InstallOrUpgrade() in progress...");
                    Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
                }

                if (isInstalled)
                {
                    Logger.LogDebug($"InstallOrUpgrade(): isInstalled = true");
                    result.Success();
                }
                else
                {
                    Logger.LogDebug($"InstallOrUpgrade(): bIsInstalled = false");
                    result.UnknownError();
                }
                OnProgressChanged(90);
            }
            catch (Exception e)
            {
                Logger.LogError($"InstallOrUpgrade() has failed. Exception: {e}");

                // Only an exception whose message is exactly "exc_timeout" becomes a timeout
                // result. Every other exception is reported as an unknown error.
                if (e.Message == "exc_timeout")
                {
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }

            Logger.LogDebug($"InstallOrUpgrade(\"{ippPath}\") returned {result}");
            
            return result;
        }

        /// <summary>
        /// Activates an installed application by sending serial number, application id and
        /// activation code to the IPP path, then polls until the device reports it activated.
        /// activationType is not read here. An application that is already activated returns
        /// success without any device traffic.
        /// </summary>
        public override HyPasResult Activate(string serialNumber, string applicationId, string activationCode, ApplicationValue.EState activationType, string sIppPath, bool isAfterInstall)
        {
            HyPasResult result = new HyPasResult();
            // The lambda evaluates to true only when the call is not a follow-up to an install. It
            // is passed with each intermediate progress report, but not with the final 100.
            Func<bool> cancelCondition = () => { return !isAfterInstall; };

            Logger.LogDebug($"Activate(\"{LogProtector.Hash(serialNumber)}\", \"{applicationId}\", activationCode, \"{sIppPath}\", \"{isAfterInstall}\") started");

            OnProgressChanged(10, cancelCondition);

            try
            {
                if (IsCancelationPending)
                {
                    Logger.LogDebug($"Activate() operation has been canceled");
                    result.Cancel();
                    return result;
                }

                string status = GetDeviceStatus();
                if (status == null || !IsInstallableStatus(status))
                {
                    Logger.LogError($"Activate() has failed. NOT installable device status");
                    result.DeviceStatusError(status);
                    return result;
                }

                OnProgressChanged(30, cancelCondition);

                bool authenticated = IsAuthenticated();
                string address = AdaptorParams.AdaptorSnmpParams.Address;

                Logger.LogDebug($"Activate(): address=\"{address}\", authenticated=\"{authenticated}\"");

                OnProgressChanged(50, cancelCondition);

                if (!authenticated)
                {
                    Logger.LogError($"Activate() operation has failed. Authentication error");
                    result.AuthenticationError();
                    return result;
                }

                ApplicationValue applicationValue = _applicationOperator.VerifyApplication(applicationId);
                if (applicationValue == null)
                {
                    Logger.LogError($"Activate() operation has failed. Application has NOT been installed");
                    result.NotInstalledError();
                    return result;
                }

                // Activation is treated as idempotent here: an eActivated application ends in
                // success immediately.
                if (applicationValue.ApplicationState == ApplicationValue.EState.eActivated)
                {
                    Logger.LogDebug($"Activate() operation succeed. \"{applicationValue.ApplicationName}\" application has been already activated");
                    result.Success();
                    return result;
                }

                // Directly after an install, an application found in trial mode is reported as an
                // unknown error rather than being sent an activation request.
                if (isAfterInstall && applicationValue.ApplicationState == ApplicationValue.EState.eTrialMode)
                {
                    Logger.LogError($"Activate(): isAfterInstall && applicationValue.ApplicationState = ApplicationValue.EState.eTrialMode");
                    result.UnknownError();
                    return result;
                }

                OnProgressChanged(70, cancelCondition);

                DeviceHelper deviceHelper = new DeviceHelper();
                // The activation code goes into the payload but is kept out of every log line. The
                // serial number is only ever logged through LogProtector.Hash.
                deviceHelper.PrepareActivateData(serialNumber, applicationId, activationCode, out byte[] inputData);

                int statusCode = deviceHelper.SentDataToDevice(address, sIppPath, inputData);

                OnProgressChanged(90, cancelCondition);

                if (statusCode != 0)
                {
                    Logger.LogError($"Activate() operation has failed. statusCode != 0");
                    result.IppsError();
                }
                else
                {
                    Logger.LogDebug($"Activate(): statusCode = 0");

                    bool isActivated = false;
                    bool isInstalled = false;

                    // Uses the same interval and timeout arithmetic as the install poll.
                    // IsApplicationActivated also updates isInstalled through the ref argument, so
                    // the loop stops early if the application disappears from the device.
                    for (int c = 0; c < PollingTimeout; c += PollingInterval)
                    {
                        isActivated = _applicationOperator.IsApplicationActivated(applicationId, ref isInstalled);
                        if (isActivated || !isInstalled)
                        {
                            break;
                        }
                        Logger.LogDebug($"Not isActivated yet, keep checking...");
                        Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
                    }

                    // Results are checked in order: activated means success, no longer installed
                    // means a not-installed error, and anything else means the poll timed out
                    // while the application was still present.
                    if (isActivated == true)
                    {
                        Logger.LogDebug($"Activate() operation completed successfully. isActivated = true");
                        result.Success();
                    }
                    else if (!isInstalled)
                    {
                        Logger.LogError($"Activate() operation has failed. Application has not been installed. isInstalled = false.");
                        result.NotInstalledError();
                    }
                    else
                    {
                        Logger.LogError($"Activate() operation has failed. bInstalled = true");
                        result.UnknownError();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged at debug level here, while the timeout case also logs an
                // error.
                Logger.LogDebug($"Installer: {e}");

                if (e.Message == "exc_timeout")
                {
                    Logger.LogError($"Activate() has failed. Timeout"); 
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }

            // Progress 100 is reported on the catch path and on the normal end of the try. The
            // early returns inside the try skip it.
            OnProgressChanged(100);
            Logger.LogDebug($"Activate(\"{LogProtector.Hash(serialNumber)}\", \"{applicationId}\", activationCode, \"{sIppPath}\", \"{isAfterInstall}\") returned {result}");

            return result;
        }

        /// <summary>
        /// Legacy models have no deactivation path, so callers must not route deactivation here.
        /// </summary>
        public override HyPasResult Deactivate(string sSerialNumber, string sApplicationId, string sIppPath)
        {
            throw new NotSupportedException("Legacy models do not support HyPAS deactivation feature");
        }

        /// <summary>
        /// Batch uninstall that produces one HyPasResult per id. The ids are processed one by one
        /// after a single shared status and authentication check. A failure on one id is recorded
        /// in its own entry and the loop moves on to the next.
        /// </summary>
        public override Dictionary<string, HyPasResult> Uninstall(string serialNumber, IEnumerable<string> applicationIds, string ippPath, bool deactivate, bool uninstall = true)
        {
            // applicationIds is enumerated several times below: in this join, when building the
            // results, by Count() and in the main loop. A lazily generated sequence is therefore
            // re-evaluated each time.
            string appIdsString = string.Join(",", applicationIds);

            Logger.LogDebug($"Uninstall(\"{LogProtector.Hash(serialNumber)}\", \"{appIdsString}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") started");
            OnProgressChanged(10);

            Dictionary<string, HyPasResult> results = new Dictionary<string, HyPasResult>();
            // A duplicate id makes Dictionary.Add throw here. This happens outside any try block,
            // so the exception reaches the caller.
            foreach (string id in applicationIds)
            {
                results.Add(id, new HyPasResult());
            }

            // Since legacy devices cannot deactivate, requesting deactivation just marks every
            // entry successful. If uninstall is false, these successes are returned without
            // contacting the device.
            if (deactivate)
            {
                foreach (KeyValuePair<string, HyPasResult> result in results)
                {
                    result.Value.Success();
                }
            }

            if (uninstall)
            {
                try
                {
                    // When uninstall runs, these shared checks overwrite any Success set by the
                    // deactivate step. For example, a cancel marks every entry Cancel.
                    if (IsCancelationPending)
                    {
                        foreach (KeyValuePair<string, HyPasResult> result in results)
                        {
                            result.Value.Cancel();
                        }
                        return results;
                    }

                    string address = AdaptorParams.AdaptorSnmpParams.Address;
                    DeviceHelper deviceHelper = new DeviceHelper();
                    string status = GetDeviceStatus();

                    Logger.LogDebug($"Uninstall(): deviceStatus=\"{status}\"");

                    // An unreadable status marks every entry as an unknown error, unlike the
                    // single-id overload, which reports a device status error.
                    if (status == null)
                    {
                        foreach (KeyValuePair<string, HyPasResult> result in results)
                        {
                            result.Value.UnknownError();
                        }
                        return results;
                    }

                    OnProgressChanged(20);

                    if (!IsInstallableStatus(status))
                    {
                        foreach (KeyValuePair<string, HyPasResult> result in results)
                        {
                            result.Value.DeviceStatusError(status);
                        }

                        return results;
                    }

                    OnProgressChanged(30);

                    Logger.LogDebug($"Uninstall(): Status isInstallable");

                    bool authenticated = IsAuthenticated();
                    if (!authenticated)
                    {
                        foreach (KeyValuePair<string, HyPasResult> result in results)
                        {
                            result.Value.AuthenticationError();
                        }

                        return results;
                    }

                    Logger.LogDebug($"Uninstall(): Authentication passed");

                    // Splits the remaining 50 percent evenly across the ids. With 3 ids the step
                    // is (100 - 50) / 3 = 16, giving 66, 82 and 98. The step is taken only after
                    // an id is confirmed removed.
                    const uint progressBase = 50;
                    uint uInitialProgress = progressBase;
                    uint progressStep = (uint)((100 - uInitialProgress) / applicationIds.Count());
                    OnProgressChanged(uInitialProgress);

                    // Kept outside the try so the inner catch knows which entry to mark when an
                    // exception interrupts an id.
                    string currentId = null;

                    foreach (string id in applicationIds)
                    {
                        try
                        {
                            currentId = id;

                            HyPasResult result = results[id];

                            // An id that is not on the device gets NotInstalledError, and no
                            // uninstall request is sent for it.
                            if (!_applicationOperator.IsApplicationInstalled(id))
                            {
                                Logger.LogError($"Uninstall() has succeed when trying to uninstall application which is not installed on the device");
                                result.NotInstalledError();
                                continue;
                            }

                            deviceHelper.PrepareUninstallData(id, out byte[] inputData);

                            int nStatusCode = deviceHelper.SentDataToDevice(address, ippPath, inputData);

                            if (nStatusCode != 0)
                            {
                                Logger.LogError($"Uninstall() operation has failed. Fail to send data via IPPS");
                                result.IppsError();
                                continue;
                            }

                            // Waits until the device no longer lists the id. The polled result
                            // replaces the entry, so a timeout leaves UnknownError for that id.
                            result = IsApplicationInstalled(id, false);
                            results[id] = result;
                            if (result.Result != Result.SUCCESS)
                            {
                                continue;
                            }

                            // The guard keeps the reported progress at or below 100 even if
                            // rounding or many ids would push it higher.
                            uint uNewProgress = uInitialProgress + progressStep;
                            if (uNewProgress <= 100)
                            {
                                uInitialProgress = uNewProgress;
                                OnProgressChanged(uInitialProgress);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.LogError($"Uninstall() has failed. Exception: {e}");

                            // Per-id exceptions affect only the current entry. In the outer catch
                            // below, one exception overwrites every entry, including ids already
                            // completed.
                            if (e.Message == "exc_timeout")
                            {
                                results[currentId].TimeoutError();
                            }
                            else
                            {
                                results[currentId].UnknownError();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError($"Uninstall() has failed. Exception: {e}");

                    if (e.Message == "exc_timeout")
                    {
                        foreach (KeyValuePair<string, HyPasResult> result in results)
                        {
                            result.Value.TimeoutError();
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<string, HyPasResult> result in results)
                        {
                            result.Value.UnknownError();
                        }
                    }
                }
            }

            OnProgressChanged(100);

            Logger.LogDebug($"Uninstall(\"{LogProtector.Hash(serialNumber)}\", \"{appIdsString}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") returned {results}");
            
            return results;
        }

        /// <summary>
        /// Single-id uninstall following the install steps: cancellation, status, authentication,
        /// presence check, IPP send, and a poll until the id is gone.
        /// </summary>
        public override HyPasResult Uninstall(string applicationId, string ippPath)
        {
            Logger.LogDebug($"Uninstall(\"{applicationId}\", \"{ippPath}\") started");
            HyPasResult result = new HyPasResult();
            OnProgressChanged(10);

            try
            {
                if (IsCancelationPending)
                {
                    result.Cancel();
                    return result;
                }

                string address = AdaptorParams.AdaptorSnmpParams.Address;
                string status = GetDeviceStatus();

                Logger.LogDebug($"Uninstall(): deviceStatus=\"{status}\"");

                if (status == null || !IsInstallableStatus(status))
                {
                    result.DeviceStatusError(status);
                    return result;
                }

                OnProgressChanged(30);

                Logger.LogDebug($"Uninstall(): Status isInstallable");

                if (!IsAuthenticated())
                {
                    result.AuthenticationError();
                    return result;
                }
                OnProgressChanged(50);

                Logger.LogDebug($"Uninstall(): Athentification passed");

                // Presence is checked by id alone, with no version, unlike the install poll.
                if (!_applicationOperator.IsApplicationInstalled(applicationId))
                {
                    Logger.LogError($"Uninstall() operation has failed. Application has not been installed");
                    result.NotInstalledError();
                    return result;
                }

                OnProgressChanged(60);

                DeviceHelper deviceHelper = new DeviceHelper();
                deviceHelper.PrepareUninstallData(applicationId, out byte[] uInputData);

                int nStatusCode = deviceHelper.SentDataToDevice(address, ippPath, uInputData);

                OnProgressChanged(80);

                if (nStatusCode != 0)
                {
                    Logger.LogError($"Uninstall() operation has failed. Fail to send data via IPPS");
                    result.IppsError();
                }
                else
                {
                    // Replaces the result with the poll outcome. On a poll failure the method
                    // returns at once, skipping the 90 and 100 progress reports and the closing
                    // log line.
                    result = IsApplicationInstalled(applicationId, false);
                    if (result.Result != Result.SUCCESS)
                    {
                        return result;
                    }
                }
                OnProgressChanged(90);
            }
            catch (Exception e)
            {
                Logger.LogError($"Uninstall() has failed. Exception: {e}");

                if (e.Message == "exc_timeout")
                {
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }

            OnProgressChanged(100);
            Logger.LogDebug($"Uninstall(\"{applicationId}\", \"{ippPath}\") returned {result}");
            
            return result;
        }

        /// <summary>
        /// Returns the device's application list only after authentication succeeds. Otherwise it
        /// returns an empty list and logs a warning.
        /// </summary>
        public override List<ApplicationValue> GetApplications()
        {
            Logger.LogDebug("GetApplications(): Start obtaining HyPAS applications via SNMP");

            List<ApplicationValue> applications = new List<ApplicationValue>();
            if (IsAuthenticated())
            {
                applications = _applicationOperator.GetApplicationList();
            }
            else
            {
                Logger.LogWarning("GetApplications(): Not authenticated");
            }

            // The null-conditional Count keeps this log line from throwing if the operator returns
            // null. That null is then passed on to the caller.
            Logger.LogDebug($"GetApplications(): Operation finished. Found {applications?.Count} applications");

            return applications;
        }

        /// <summary>
        /// Install check. NO_RESULT with Reason.NONE means the package may proceed, and FAILED
        /// blocks it.
        /// </summary>
        protected override HyPasResult ValidateInstallPackage(PackageInfo packageInfo)
        {
            HyPasResult validationResult = new HyPasResult()
            {
                Result = Result.NO_RESULT,
                Reason = Reason.NONE,
            };

            // Looks up the application entry at position MaximalApplicationCount. Any entry found
            // there is treated as the device having reached its application limit.
            ApplicationValue maxApp = _applicationOperator.GetApplication(_applicationOperator.MaximalApplicationCount);
            if (maxApp != null)
            {
                validationResult.Result = Result.FAILED;
                validationResult.Reason = Reason.MAX_APPLICATION_REACHED;
                return validationResult;
            }
            return validationResult;
        }

        /// <summary>
        /// Upgrade check. An upgrade is allowed only when an application with the same id is
        /// already on the device.
        /// </summary>
        protected override HyPasResult ValidateUpgradePackage(string applicationId)
        {
            HyPasResult validationResult = new HyPasResult()
            {
                Result = Result.NO_RESULT,
                Reason = Reason.NONE,
            };

            ApplicationValue sameApp = _applicationOperator.VerifyApplication(applicationId);
            if (sameApp == null)
            {
                validationResult.Result = Result.FAILED;
                validationResult.Reason = Reason.NOT_INSTALLED;
                return validationResult;
            }
            return validationResult;
        }

        /// <summary>
        /// Legacy controllers hold no resources that need releasing after an operation.
        /// </summary>
        public override void CleanUp()
        {
            // No clean up needed
            return;
        }

        private void LockSecurity()
        {
            Logger.LogDebug($"LockSecurity(): Lock user's table");
            _securityOperator.LockSecurity();
        }

        private void UnlockSecurity()
        {
            Logger.LogDebug($"UnlockSecurity(): Unlock user's table");
            _securityOperator.UnLockSecurity();
        }

        private bool IsSecurityUnlocked()
        {
            Logger.LogDebug("IsSecurityUnlocked() started");
            bool isUnlocked = _securityOperator.IsSecurityUnlocked();
            Logger.LogDebug($"IsSecurityUnlocked() returned \"{isUnlocked}\"");
            return isUnlocked;
        }

        /// <summary>
        /// Treats the ability to unlock the user security table as proof of admin access, and tries
        /// to leave the lock as it was found. For example, if the table was locked beforehand and
        /// the unlock works, it is locked again and true is returned. If it was already unlocked,
        /// it stays unlocked.
        /// </summary>
        private bool IsAuthenticated()
        {
            // Records the state before the unlock. Without this, the method could not tell whether
            // it should re-lock the table afterwards.
            bool isOtherUserLoggedIn = IsSecurityUnlocked();

            Logger.LogDebug($"IsAuthenticated(): isOtherUserLoggedIn=\"{isOtherUserLoggedIn}\"");

            // The outcome of the unlock is judged by querying the state again, not by any return
            // value.
            UnlockSecurity();
            bool result = IsSecurityUnlocked();
  
            Logger.LogDebug($"IsAuthenticated(): result=\"{result}\"");

            // Both operands are plain booleans, so the non-short-circuit operator gives the same
            // result as logical AND here.
            if (!isOtherUserLoggedIn & result)
            {
                Logger.LogDebug($"IsAuthenticated(): Locking security...");
                LockSecurity();
            }

            Logger.LogDebug($"IsAuthenticated() returned \"{result}\"");

            return result;
        }

        /// <summary>
        /// Polls until the device's installed flag equals condition. The uninstall paths pass false
        /// to wait for removal. Returns Success on a match, or UnknownError if the timeout runs out
        /// first.
        /// </summary>
        private HyPasResult IsApplicationInstalled(string applicationId, bool condition)
        {
            Logger.LogDebug($"IsApplicationInstalled(\"{applicationId}\") started. Polling configuration: interval=\"{PollingInterval}\", timeout=\"{PollingTimeout}\"");

            HyPasResult result = new HyPasResult();

            bool isInstalled = false;
            // Uses the same timing as the other polls: checks at 0, interval, 2 times interval,
            // and so on, up to PollingTimeout, with a PollingInterval-second sleep after each
            // miss.
            for(int i=0; i<PollingTimeout; i+=PollingInterval) 
            {
                isInstalled = _applicationOperator.IsApplicationInstalled(applicationId);
                if (isInstalled == condition)
                {
                    break;
                }

               Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
            }

            // Re-tests the final value instead of tracking a flag, so a match on the very last
            // check still counts as success.
            if(isInstalled == condition)
            {
                result.Success();
            }
            else
            {
                result.UnknownError();
            }

            Logger.LogDebug($"IsApplicationInstalled(\"{applicationId}\", \"{condition}\") returned {result}");

            return result;
        }
    }
}
