/*
 * Manages HyPAS applications on legacy devices: it installs or upgrades a package, activates,
 * uninstalls and lists applications through the base controller's device connection. Each
 * operation that changes the device runs in the same order: check for pending cancellation, read
 * the device status and require an installable one, and confirm the admin can unlock the user
 * security table. It then sends a request prepared by DeviceHelper over IPPS and polls the
 * application operator until the device reports the expected state or the polling timeout runs
 * out. The two operators built in the constructor hold the state every method shares: one manages
 * the security table lock and one answers application queries. Most outcomes come back as
 * HyPasResult values rather than exceptions, and progress percentages go through OnProgressChanged
 * as steps complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Operators;
using VELRITIX.AccessDevice.HyPASController.Types;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;

namespace Common
{
    /// <summary>
    /// Legacy-model variant of the base HyPAS controller. It supplies the install, activation and
    /// uninstall steps using SNMP queries and IPPS sends, and it rejects deactivation outright.
    /// </summary>
    internal sealed class HyPasLegacyController : HyPASBaseController
    {
        /// <summary>
        /// Factory used in place of the protected constructor. Only the logger is checked here: a
        /// null logger throws ArgumentException before any device contact. The other arguments go
        /// straight to the constructor and the base class.
        /// </summary>
        public static IHyPASController Create(UserValue adminUser, AdaptorParams adaptorParams,
            string nameSpace, int maxAppId, int maxAppCount, ILogger logger)
        {
            if (logger == null)
            {
                throw new ArgumentException("logger");
            }
            return new HyPasLegacyController(adminUser, adaptorParams, nameSpace, maxAppId, maxAppCount, logger);
        }

        /// <summary>
        /// Wraps the admin user and the MIB dictionary. It is used only to lock, unlock and query
        /// the device's user security table on behalf of IsAuthenticated.
        /// </summary>
        private readonly UserSecurityOp mUserSecurityOperator;
        /// <summary>
        /// Answers every application query (installed, activated, list, lookup). It also carries
        /// MaximalApplicationCount, which steers the package check in InstallOrUpgrade and the
        /// capacity check in ValidateInstallPackage.
        /// </summary>
        private readonly ApplicationOp mApplicationOperator;

        protected HyPasLegacyController(UserValue adminUser, AdaptorParams adaptorParams,
            string nameSpace, int maxAppId, int maxAppCount, ILogger logger)
            : base(nameSpace, adminUser, adaptorParams, maxAppId, maxAppCount, logger)
        {
            try
            {
                // The application count is read from the device through the base class before
                // either operator exists. ApplicationOp receives this value, not the maxAppCount
                // argument.
                var maxAppsCount = GetMaximumApplicationCount();
                mUserSecurityOperator = new UserSecurityOp(adminUser, MibDictionary);
                mApplicationOperator = new ApplicationOp(MibDictionary, adaptorParams, nameSpace, maxAppsCount, logger);
                // Both operators go to InitOperator2 after construction. Any failure in this block
                // is logged and rethrown, so Create never returns a half-built controller.
                InitOperator2(mUserSecurityOperator);
                InitOperator2(mApplicationOperator);
            }
            catch (Exception e)
            {
                Logger.LogError($"HyPASLegacyController() has failed. Exception: {e}");
                throw;
            }
        }

        /// <summary>
        /// Shared path for install and upgrade; isInstall is passed only to
        /// ValidateOperationPackage. Checks run in order and each failure returns a result with its
        /// own reason. Nothing is sent to the device until the package parses, the status allows
        /// it, the admin can authenticate and validation passes.
        /// </summary>
        protected override HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall)
        {
            var result = new HyPasResult();
            Logger.LogDebug($"{nameof(InstallOrUpgrade)}(\"{ippPath}\") started");
            try
            {
                if (IsCancelationPending)
                {
                    Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): operation canceled");
                    result.Cancel();
                    return result;
                }

                // Devices limited to five applications get a different treatment of the package,
                // so this flag feeds GetPackageInfo. A null package info means the bytes could not
                // be read as a package for this device.
                var isMaxApp5 = mApplicationOperator.MaximalApplicationCount == HyPASConstants.MAX_APPLICATION_COUNT_5;
                var packageHelper = new PackageHelper(package);
                var packageInfo = GetPackageInfo(packageHelper, isMaxApp5);

                Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): package helper data: \"{packageHelper}\", package information: {packageInfo}");
                if (packageInfo == null)
                {
                    Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Invalid package");
                    result.PackageError();
                    return result;
                }

                var status = GetDeviceStatus();
                var installableStatus = IsInstallableStatus(status);
                // A null status is handled like a non-installable one, and DeviceStatusError
                // receives the status even when it is null.
                if (status is null || !installableStatus)
                {
                    Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Not installable device status");
                    result.DeviceStatusError(status);
                    return result;
                }

                Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): {nameof(IsInstallableStatus)} = {installableStatus}");
                if (!IsAuthenticated())
                {
                    result.AuthenticationError();
                    return result;
                }

                // A FAILED validation result is returned as it is, keeping the reason set during
                // validation, such as MAX_APPLICATION_REACHED or NOT_INSTALLED from the overrides
                // below.
                var actionError = ValidateOperationPackage(packageInfo, isInstall);
                if (actionError.Result == Result.FAILED)
                {
                    return actionError;
                }

                var address = AdaptorParams.AdaptorSnmpParams.Address;
                var deviceHelper = new DeviceHelper();
                // DeviceHelper wraps the raw package bytes into a request body, which is posted to
                // ippPath at the SNMP adaptor address. A non-zero status code means the send
                // failed, and no polling follows.
                deviceHelper.PrepareInstallData(package, out var data);

                var statusCode = deviceHelper.SentDataToDevice(address, ippPath, data);
                if (statusCode != 0)
                {
                    Logger.LogError($"{nameof(InstallOrUpgrade)}(): {nameof(statusCode)} != 0");
                    result.IppsError();
                }
                else
                {
                    Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): {nameof(statusCode)} = 0");
                    // Only the ID and version are used in polling. Matching on the version means
                    // an upgrade succeeds only once the new version is reported, not while the old
                    // one is still present.
                    var targetApp = new ApplicationValue
                    {
                        ApplicationID = packageInfo.ApplicationID,
                        ApplicationVersion = packageInfo.ApplicationVersion,
                        ApplicationName = packageInfo.ApplicationName
                    };
                    var isInstalled = false;
                    // elapsed counts seconds in steps of PollingInterval, matching the sleep
                    // length. With a timeout of 60 and an interval of 5, the device is checked at
                    // most 12 times, and a sleep also follows the last failed check before the
                    // loop ends.
                    for (var elapsed = 0; elapsed < PollingTimeout; elapsed += PollingInterval)
                    {
                        isInstalled = mApplicationOperator.IsApplicationInstalled(targetApp.ApplicationID, targetApp.ApplicationVersion);
                        if (isInstalled) break;
                        Logger.LogDebug($"{nameof(InstallOrUpgrade)}() in progress...");
                        Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
                    }

                    if (isInstalled)
                    {
                        Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): {nameof(isInstalled)} = true");
                        result.Success();
                    }
                    else
                    {
                        Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): bIsInstalled = false");
                        // The send succeeded but the application with that version never appeared
                        // within the timeout, and this is reported as UnknownError rather than
                        // TimeoutError.
                        result.UnknownError();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Exception: {e}");
                // Only an exception whose message is exactly exc_timeout maps to TimeoutError. Any
                // other exception, including one from package parsing or polling, becomes
                // UnknownError.
                if (e.Message == "exc_timeout")
                {
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }
            Logger.LogDebug($"{nameof(InstallOrUpgrade)}(\"{ippPath}\") returned {result}");
            return result;
        }

        /// <summary>
        /// Activates an installed application by sending an activation code over IPPS. When
        /// isAfterInstall is set, the intermediate progress reports get a condition that evaluates
        /// to false, while the final 100 percent report has no condition. Early returns inside the
        /// try leave before that final report.
        /// </summary>
        public override HyPasResult Activate(string serialNumber, string applicationId, string activationCode,
            ApplicationValue.EState activationType, string sIppPath, bool isAfterInstall)
        {
            // The serial number is hashed for the log, and the activation code value is not
            // written to the log.
            Logger.LogDebug($"{nameof(Activate)}(\"{LogProtector.Hash(serialNumber)}\", \"{applicationId}\", activationCode, \"{sIppPath}\", \"{isAfterInstall}\") started");

            var result = new HyPasResult();
            OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_10, () => !isAfterInstall);

            try
            {
                if (IsCancelationPending)
                {
                    Logger.LogDebug($"{nameof(Activate)}() operation has been canceled");
                    result.Cancel();
                    return result;
                }

                var status = GetDeviceStatus();
                if (status is null || !IsInstallableStatus(status))
                {
                    Logger.LogError($"{nameof(Activate)}() has failed. NOT installable device status");
                    result.DeviceStatusError(status);
                    return result;
                }

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_30, () => !isAfterInstall);
                var authenticated = IsAuthenticated();
                var address = AdaptorParams.AdaptorSnmpParams.Address;
                Logger.LogDebug($"{nameof(Activate)}(): address=\"{address}\", authenticated=\"{authenticated}\"");
                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_50, () => !isAfterInstall);

                if (!authenticated)
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. Authentication error");
                    result.AuthenticationError();
                    return result;
                }

                // VerifyApplication gives null when the application is not on the device, and
                // nothing is sent in that case.
                var application = mApplicationOperator.VerifyApplication(applicationId);
                if (application == null)
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. Application has NOT been installed");
                    result.NotInstalledError();
                    return result;
                }

                // An application that is already activated counts as success without any send, so
                // repeating the call does not touch the device.
                if (application.ApplicationState == ApplicationValue.EState.eActivated)
                {
                    Logger.LogDebug($"{nameof(Activate)}() operation succeed. \"{application.ApplicationName}\" application has been already activated");
                    result.Success();
                    return result;
                }

                // Right after an install, an application in trial mode is reported as UnknownError
                // instead of being activated.
                if (isAfterInstall && application.ApplicationState == ApplicationValue.EState.eTrialMode)
                {
                    Logger.LogError($"{nameof(Activate)}(): {nameof(isAfterInstall)} && applicationValue.ApplicationState = ApplicationValue.EState.eTrialMode");
                    result.UnknownError();
                    return result;
                }

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_70, () => !isAfterInstall);

                var deviceHelper = new DeviceHelper();
                // The activation request carries the serial number, application ID and code, and
                // goes to sIppPath at the same address as an install.
                deviceHelper.PrepareActivateData(serialNumber, applicationId, activationCode, out var data);
                var statusCode = deviceHelper.SentDataToDevice(address, sIppPath, data);

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_90, () => !isAfterInstall);

                if (statusCode != 0)
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. {nameof(statusCode)} != 0");
                    result.IppsError();
                }
                else
                {
                    Logger.LogDebug($"{nameof(Activate)}(): {nameof(statusCode)} = 0");
                    var isActivated = false;
                    var isInstalled = false;
                    // Polling stops early on either of two answers: activated, or no longer
                    // installed. isInstalled starts false and is set through the ref argument on
                    // each check, so if the loop body never runs the outcome below is
                    // NotInstalledError.
                    for (var elapsed = 0; elapsed < PollingTimeout; elapsed += PollingInterval)
                    {
                        isActivated = mApplicationOperator.IsApplicationActivated(applicationId, ref isInstalled);
                        if (isActivated || !isInstalled) break;
                        Logger.LogDebug("Not isActivated yet, keep checking...");
                        Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
                    }

                    if (isActivated)
                    {
                        Logger.LogDebug($"{nameof(Activate)}() operation completed successfully. {nameof(isActivated)} = true");
                        result.Success();
                    }
                    else
                    {
                        // Not activated and not installed means the application disappeared during
                        // activation. Still installed means the timeout ran out, which is reported
                        // as UnknownError.
                        if (!isInstalled)
                        {
                            Logger.LogError($"{nameof(Activate)}() operation has failed. Application has not been installed. {nameof(isInstalled)} = false.");
                            result.NotInstalledError();
                        }
                        else
                        {
                            Logger.LogError($"{nameof(Activate)}() operation has failed. bInstalled = true");
                            result.UnknownError();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Here the exception is logged at debug level, and only the timeout case gets an
                // error log.
                Logger.LogDebug($"Installer: {e}");
                if (e.Message == "exc_timeout")
                {
                    Logger.LogError($"{nameof(Activate)}() has failed. Timeout");
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }

            OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_100);

            Logger.LogDebug($"{nameof(Activate)}(\"{LogProtector.Hash(serialNumber)}\", \"{applicationId}\", activationCode, \"{sIppPath}\", \"{isAfterInstall}\") returned {result}");
            return result;
        }

        /// <summary>
        /// Always throws NotSupportedException for these models, and no device is contacted.
        /// </summary>
        public override HyPasResult Deactivate(string sSerialNumber, string sApplicationId, string sIppPath)
        {
            throw new NotSupportedException($"Legacy models do not support HyPAS deactivation feature");
        }

        /// <summary>
        /// Batch uninstall that returns one result per application ID. The deactivate flag only
        /// marks every entry Success, since these models have no deactivation step. The uninstall
        /// flag decides whether the device is touched at all. Failures before the per-application
        /// loop mark every entry with the same error.
        /// </summary>
        public override Dictionary<string, HyPasResult> Uninstall(string serialNumber,
            IEnumerable<string> applicationIds, string ippPath, bool deactivate, bool uninstall = true)
        {
            var sAppIds = string.Join(",", applicationIds);
            Logger.LogDebug($"{nameof(Uninstall)}(\"{LogProtector.Hash(serialNumber)}\", \"{sAppIds}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") started");
            OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_10);

            // Entries are created before any check, so every ID gets a result. A duplicate ID
            // makes Dictionary.Add throw ArgumentException here, outside the try blocks.
            var results = new Dictionary<string, HyPasResult>();
            foreach (var applicationId in applicationIds)
            {
                results.Add(applicationId, new HyPasResult());
            }

            if (deactivate)
            {
                foreach (var result in results)
                {
                    result.Value.Success();
                }
            }

            // With uninstall false, the method returns only the deactivate marks, or untouched
            // results, after a final 100 percent report.
            if (uninstall)
            {
                try
                {
                    if (IsCancelationPending)
                    {
                        foreach (var result in results)
                        {
                            result.Value.Cancel();
                        }
                        return results;
                    }

                    var address = AdaptorParams.AdaptorSnmpParams.Address;
                    var deviceHelper = new DeviceHelper();
                    var deviceStatus = GetDeviceStatus();
                    Logger.LogDebug($"{nameof(Uninstall)}(): {nameof(deviceStatus)}=\"{deviceStatus}\"");
                    // A null status is handled separately here and gives UnknownError for every
                    // entry, not DeviceStatusError as in the single-application overload.
                    if (deviceStatus == null)
                    {
                        foreach (var res in results)
                        {
                            res.Value.UnknownError();
                        }
                        return results;
                    }

                    OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_20);
                    if (!IsInstallableStatus(deviceStatus))
                    {
                        foreach (var res in results)
                        {
                            res.Value.DeviceStatusError(deviceStatus);
                        }
                        return results;
                    }

                    OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_30);

                    Logger.LogDebug($"{nameof(Uninstall)}(): Status isInstallable");
                    if (!IsAuthenticated())
                    {
                        foreach (var res in results)
                        {
                            res.Value.AuthenticationError();
                        }
                        return results;
                    }

                    Logger.LogDebug($"{nameof(Uninstall)}(): Authentication passed");

                    // Progress from 50 to 100 is split evenly across the IDs with integer
                    // division. For 4 IDs the step is (100 - 50) / 4 = 12, giving 62, 74, 86 and
                    // 98, and the final report after the loop then sets 100.
                    var currentCompleted = HyPASConstants.PROGRESS_PERCENTAGE_50;
                    var progressIncrement = (uint)((HyPASConstants.PROGRESS_PERCENTAGE_100 - currentCompleted) / applicationIds.Count());
                    OnProgressChanged(completed: currentCompleted);
                    // appId tracks the ID being worked on, so the inner catch can mark the right
                    // entry.
                    string appId = null;
                    foreach (var applicationId in applicationIds)
                    {
                        try
                        {
                            appId = applicationId;
                            HyPasResult actionError = results[applicationId];
                            // An ID that is not on the device gets NotInstalledError and the loop
                            // moves on; the other IDs are still processed.
                            if (!mApplicationOperator.IsApplicationInstalled(applicationId))
                            {
                                Logger.LogError($"{nameof(Uninstall)}() has succeed when trying to uninstall application which is not installed on the device");
                                actionError.NotInstalledError();
                                continue;
                            }

                            deviceHelper.PrepareUninstallData(applicationId, out var data);
                            var statusCode = deviceHelper.SentDataToDevice(address, ippPath, data);
                            if (statusCode != 0)
                            {
                                Logger.LogError($"{nameof(Uninstall)}() operation has failed. Fail to send data via IPPS");
                                actionError.IppsError();
                                continue;
                            }

                            // The entry is replaced by the polling result, not updated in place.
                            // The dictionary entry is replaced too, so a failed poll is reported
                            // for that application and the progress step is skipped.
                            actionError = results[applicationId] = IsApplicationInstalled(applicationId, installed: false);
                            if (actionError.Result != Result.SUCCEED)
                            {
                                continue;
                            }

                            // Only successful removals advance progress, and the bound check keeps
                            // the reported value from passing 100.
                            var nextCompleted = currentCompleted + progressIncrement;
                            if (nextCompleted <= HyPASConstants.PROGRESS_PERCENTAGE_100)
                            {
                                currentCompleted = nextCompleted;
                                OnProgressChanged(completed: currentCompleted);
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure for one ID is recorded on that ID only, and the loop
                            // continues with the next.
                            Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {e}");
                            if (e.Message == "exc_timeout")
                            {
                                results[appId].TimeoutError();
                            }
                            else
                            {
                                results[appId].UnknownError();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Reached only by exceptions outside the per-ID try, such as from the status
                    // or authentication checks. Every entry gets the same error, including entries
                    // already finished.
                    Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {e}");
                    if (e.Message == "exc_timeout")
                    {
                        foreach (var result in results)
                        {
                            result.Value.TimeoutError();
                        }
                    }
                    else
                    {
                        foreach (var result in results)
                        {
                            result.Value.UnknownError();
                        }
                    }
                }
            }

            OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_100);
            Logger.LogDebug($"{nameof(Uninstall)}(\"{LogProtector.Hash(serialNumber)}\", \"{sAppIds}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") returned {results}");
            return results;
        }

        /// <summary>
        /// Single-application uninstall with the same order of checks as the batch version. Here a
        /// null status gives DeviceStatusError, and progress moves in fixed steps.
        /// </summary>
        public override HyPasResult Uninstall(string applicationId, string ippPath)
        {
            Logger.LogDebug($"{nameof(Uninstall)}(\"{applicationId}\", \"{ippPath}\") started");
            var result = new HyPasResult();
            OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_10);

            try
            {
                if (IsCancelationPending)
                {
                    result.Cancel();
                    return result;
                }

                var address = AdaptorParams.AdaptorSnmpParams.Address;
                var deviceStatus = GetDeviceStatus();
                Logger.LogDebug($"{nameof(Uninstall)}(): {nameof(deviceStatus)}=\"{deviceStatus}\"");
                if (deviceStatus is null || !IsInstallableStatus(deviceStatus))
                {
                    result.DeviceStatusError(deviceStatus);
                    return result;
                }

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_30);

                Logger.LogDebug($"{nameof(Uninstall)}(): Status isInstallable");
                if (!IsAuthenticated())
                {
                    result.AuthenticationError();
                    return result;
                }

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_50);

                Logger.LogDebug($"{nameof(Uninstall)}(): Athentification passed");
                if (!mApplicationOperator.IsApplicationInstalled(applicationId))
                {
                    Logger.LogError($"{nameof(Uninstall)}() operation has failed. Application has not been installed");
                    result.NotInstalledError();
                    return result;
                }

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_60);

                var deviceHelper = new DeviceHelper();
                deviceHelper.PrepareUninstallData(applicationId, out var data);
                var statusCode = deviceHelper.SentDataToDevice(address, ippPath, data);

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_80);

                if (statusCode != 0)
                {
                    Logger.LogError($"{nameof(Uninstall)}() operation has failed. Fail to send data via IPPS");
                    result.IppsError();
                }
                else
                {
                    // The result is replaced by the polling outcome, and on failure the method
                    // returns at once, skipping the 90 and 100 percent reports. A failed IPPS send
                    // instead keeps IppsError and still makes those reports.
                    result = IsApplicationInstalled(applicationId, installed: false);
                    if (result.Result != Result.SUCCEED)
                    {
                        return result;
                    }
                }

                OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_90);
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {e}");
                if (e.Message == "exc_timeout")
                {
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }

            OnProgressChanged(completed: HyPASConstants.PROGRESS_PERCENTAGE_100);
            Logger.LogDebug($"{nameof(Uninstall)}(\"{applicationId}\", \"{ippPath}\") returned {result}");
            return result;
        }

        /// <summary>
        /// Lists applications only after IsAuthenticated succeeds. Otherwise it returns an empty
        /// list, never null, from this branch.
        /// </summary>
        public override List<ApplicationValue> GetApplications()
        {
            Logger.LogDebug($"{nameof(GetApplications)}(): Start obtaining HyPAS applications via SNMP");

            var result = new List<ApplicationValue>();
            if (IsAuthenticated())
            {
                result = mApplicationOperator.GetApplicationList();
            }
            else
            {
                Logger.LogWarning($"{nameof(GetApplications)}(): Not authenticated");
            }

            // The null-conditional guards the count in case the operator returns null, which is
            // then passed on to the caller.
            Logger.LogDebug($"{nameof(GetApplications)}(): Operation finished. Found {result?.Count} applications");
            return result;
        }

        /// <summary>
        /// Capacity check before an install. The application operator is asked for the entry at
        /// MaximalApplicationCount, and a non-null answer means the device is full. Otherwise the
        /// result is NO_RESULT, which is not FAILED, so InstallOrUpgrade carries on.
        /// </summary>
        protected override HyPasResult ValidateInstallPackage(PackageInfo packageInfo)
        {
            var hyPasResult = new HyPasResult()
            {
                Result = Result.NO_RESULT,
                Reason = Reason.NONE
            };

            var application = mApplicationOperator.GetApplication(mApplicationOperator.MaximalApplicationCount);
            if (application != null)
            {
                hyPasResult.Result = Result.FAILED;
                hyPasResult.Reason = Reason.MAX_APPLICATION_REACHED;
            }

            return hyPasResult;
        }

        /// <summary>
        /// Upgrade precondition: the target must already be installed, otherwise the result is
        /// FAILED with NOT_INSTALLED. A passing check returns NO_RESULT, like the install check.
        /// </summary>
        protected override HyPasResult ValidateUpgradePackage(string applicationId)
        {
            var hyPasResult = new HyPasResult()
            {
                Result = Result.NO_RESULT,
                Reason = Reason.NONE
            };

            var app = mApplicationOperator.VerifyApplication(applicationId);
            if (app == null)
            {
                hyPasResult.Result = Result.FAILED;
                hyPasResult.Reason = Reason.NOT_INSTALLED;
            }

            return hyPasResult;
        }

        /// <summary>
        /// Nothing is released or reset for these models.
        /// </summary>
        public override void CleanUp()
        {
        }

        /// <summary>
        /// Locks the device's user security table again. IsAuthenticated calls it only when the
        /// table was locked before its own unlock attempt.
        /// </summary>
        private void LockSecurity()
        {
            Logger.LogDebug($"{nameof(LockSecurity)}(): Lock user's table");
            mUserSecurityOperator.LockSecurity();
        }

        private void UnlockSecurity()
        {
            Logger.LogDebug($"{nameof(UnlockSecurity)}(): Unlock user's table");
            mUserSecurityOperator.UnLockSecurity();
        }

        private bool IsSecurityUnlocked()
        {
            Logger.LogDebug($"{nameof(IsSecurityUnlocked)}() started");
            var result = mUserSecurityOperator.IsSecurityUnlocked();
            Logger.LogDebug($"{nameof(IsSecurityUnlocked)}() returned \"{result}\"");
            return result;
        }

        /// <summary>
        /// Tests authentication by trying to unlock the user security table with the admin user.
        /// The state before unlocking is read first: an already unlocked table is treated as
        /// another user's login and left unlocked. A table that was locked and then unlocked is
        /// locked again, so the check leaves the device as it found it. The result is the state
        /// after the attempt, so an already unlocked table also counts as authenticated.
        /// </summary>
        private bool IsAuthenticated()
        {
            var isOtherUserLoggedIn = IsSecurityUnlocked();
            Logger.LogDebug($"{nameof(IsAuthenticated)}(): {nameof(isOtherUserLoggedIn)}=\"{isOtherUserLoggedIn}\"");

            UnlockSecurity();
            var result = IsSecurityUnlocked();
            Logger.LogDebug($"{nameof(IsAuthenticated)}(): result=\"{result}\"");

            if (!isOtherUserLoggedIn && result)
            {
                Logger.LogDebug($"{nameof(IsAuthenticated)}(): Locking security...");
                LockSecurity();
            }

            Logger.LogDebug($"{nameof(IsAuthenticated)}() returned \"{result}\"");
            return result;
        }

        /// <summary>
        /// Polls until the installed state equals the wanted value, using the same seconds-based
        /// loop as InstallOrUpgrade. Callers pass installed false after an uninstall send, so
        /// success means the application disappeared. A timeout gives UnknownError, never
        /// TimeoutError, and the final comparison uses the answer from the last poll.
        /// </summary>
        private HyPasResult IsApplicationInstalled(string applicationId, bool installed)
        {
            Logger.LogDebug($"{nameof(IsApplicationInstalled)}(\"{applicationId}\") started. Polling configuration: interval=\"{PollingInterval}\", timeout=\"{PollingTimeout}\"");
            var result = new HyPasResult();
            var isInstalled = false;
            for (var elapsed = 0; elapsed < PollingTimeout; elapsed += PollingInterval)
            {
                isInstalled = mApplicationOperator.IsApplicationInstalled(applicationId);
                if (isInstalled == installed)
                {
                    break;
                }
                Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
            }

            if (isInstalled == installed)
            {
                result.Success();
            }
            else
            {
                result.UnknownError();
            }

            Logger.LogDebug($"{nameof(IsApplicationInstalled)}(\"{applicationId}\", \"{installed}\") returned {result}");
            return result;
        }
    }
}
