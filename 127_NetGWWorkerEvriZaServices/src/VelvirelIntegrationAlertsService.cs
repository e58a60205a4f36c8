/*
 * Builds a device's current alert report and posts it to the remote integration service. Post
 * loads the device's status, current alerts with counters, consumable levels and life counters,
 * clears life counters when IsJalrovikDevice is false, and hands everything to CreateAlertRequest.
 * That method fills toner levels, toner-empty events and a list of detected errors.
 * ConstructDetectedErrors adds pseudo status alerts for offline devices or devices without alerts,
 * maps real alerts through one of two static identifier tables (AddAlerts or AddAlertsCompetitor),
 * then keeps only the codes in the notification setting. The request goes out through the
 * inherited client, and Post turns every outcome, exceptions included, into an
 * OperationStatusInfo.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.DistinguishableLogging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Utility.Communication.Helpers;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using NetGW.Utility.DomainModel.VelvirelIntegration;
using NetGW.Worker.EvriZa.Services.Abstract;
using NetGW.Worker.EvriZa.Services.Conf;
using OBROVIK.Utility.Common.Security.Logger;
using IDeviceAlertDataAccess = VELRITIX.DataAccess.Data.Abstract.IDeviceAlertDataAccess;

namespace NetGW.Worker.EvriZa.Services
{
    // ReSharper disable once InconsistentNaming
    internal class VelvirelIntegrationAlertsService : BaseVelvirelIntegrationService, IVelvirelIntegrationAlertsService
    {
        /// <summary>
        /// Resolved from the container on first access, so the logger is fetched only when a method
        /// first logs.
        /// </summary>
        private readonly Lazy<ILogger<VelvirelIntegrationAlertsService>> _lazyLogger = IoC.Instance().GetLazy<ILogger<VelvirelIntegrationAlertsService>>();
        private ILogger<VelvirelIntegrationAlertsService> _logger => _lazyLogger.Value;

        /// <summary>
        /// Resolved from the container when the instance is constructed. Post uses it to read the
        /// current alerts together with their counters.
        /// </summary>
        private IDeviceAlertDataAccess _obrovikDeviceAlertDataAccess =
            IoC.Instance().Get<IDeviceAlertDataAccess>();

        private NetGW.DataAccess.Data.Abstract.IDeviceDataAccess _gwDeviceDataAccess = IoC.Instance().Get<NetGW.DataAccess.Data.Abstract.IDeviceDataAccess>();
        /// <summary>
        /// Supplies statuses, consumables, life counters and device properties. Its
        /// IsJalrovikDevice test decides both the counter clearing in Post and which mapping path
        /// ConstructDetectedErrors takes.
        /// </summary>
        private VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess _obrovikDeviceDataAccess = IoC.Instance().Get<VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess>();

        /// <summary>
        /// Identifier table searched by AddAlerts, together with the device's colour capability. It
        /// is loaded once, when the type is first used, and every instance shares it.
        /// </summary>
        private static readonly ConcurrentBag<AlertStatusIdentifierModel> _alerts =
            AlertStatusIdentifierLoader.Load();

        /// <summary>
        /// Identifier table searched by AddAlertsCompetitor, also loaded once and shared. Its
        /// entries carry StatusId, SubCode, Detail, Category and Type parts, which are concatenated
        /// into the status identifier. Category and SubCode may hold "*", which the default mapping
        /// case fills in from the alert's severity.
        /// </summary>
        private static readonly ConcurrentBag<AlertStatusIdentifierCompetitorModel> _alertsCompetitor =
            AlertStatusIdentifierLoader.LoadCompetitor();

        private readonly Lazy<IGatewayDataAccess> _lazyDataAccess =
            IoC.Instance().GetLazy<IGatewayDataAccess>();

        private IGatewayDataAccess _dataAccess => _lazyDataAccess.Value;
        /// <summary>
        /// Pseudo status identifier that ConstructDetectedErrors adds in place of any real alerts
        /// when the device status is Offline.
        /// </summary>
        private const string _offlineStatusId = "9000000100000120";
        /// <summary>
        /// Pseudo status identifier added in two cases: when an online device has nothing but
        /// skipped alerts, and by AddAlertsCompetitor when its unmatched alerts are all
        /// non-critical.
        /// </summary>
        private const string _onlineStatusId = "0002000100000001";
        /// <summary>
        /// Pseudo status identifier that AddAlertsCompetitor adds, typed AlertCritical, when at
        /// least one unmatched alert has CriticalFailure severity.
        /// </summary>
        private const string _otherErrorCritical = "9003900000000020";

        /// <summary>
        /// Returns a specific not-found status for each missing input: status, alerts or
        /// consumables. Success or Failure reflects the post result.
        /// </summary>
        public async Task<OperationStatusInfo> Post(string deviceId,
            NotificationSetting notificationSetting)
        {
            try
            {
                _logger.LogDebug("PostAlerts(" + LogProtector.Hash(deviceId) + ")");

                // GetDeviceStatuses takes a batch of IDs. A device missing from the returned map
                // counts as unknown and ends the call before any alert or consumable lookup.
                var deviceStatuses = _obrovikDeviceDataAccess.GetDeviceStatuses(new[] {deviceId});
                if (!deviceStatuses.ContainsKey(deviceId))
                {
                    _logger.LogDebug("PostAlerts(" + LogProtector.Hash(deviceId)
                                                  + ") OperationStatusInfo.PostAlertsNotFoundInfo");
                    _logger.DistinguishableDordalixLogging("PostAlerts(" + LogProtector.Hash(deviceId)
                                                                    + ") Cannot find alert");
                    return OperationStatusInfo.PostAlertsNotFoundInfo;
                }

                var deviceAlert = _obrovikDeviceAlertDataAccess.GetCurrentDeviceAlertsWithCounters(deviceId);
                var deviceConsumables = _obrovikDeviceDataAccess.GetCurrentDeviceConsumables(deviceId);
                var lifeCounters = _obrovikDeviceDataAccess.GetDeviceLifeCounters(deviceId);

                // Exclude life counters for competitor devices
                if (!_obrovikDeviceDataAccess.IsJalrovikDevice(deviceId))
                {
                    // The counters are cleared in place, so the request carries no lifetime totals
                    // for these devices. The projection below clears the same fields on each alert
                    // object. It is deferred, so it runs again every time the sequence is
                    // enumerated later, for the count in the log, the skip filter and the mapping.
                    lifeCounters.LifeCountTotal = null;
                    lifeCounters.ColorLifeCountTotal = null;

                    deviceAlert = deviceAlert?.Select(a =>
                    {
                        a.LifeCountTotal = null;
                        a.ColorLifeCountTotal = null;
                        return a;
                    });
                }

                // ?.Select leaves a null alert sequence null, so this check still catches a
                // missing alert list after the projection above.
                if (deviceAlert == null)
                {
                    _logger.LogError("alerts is not found " + LogProtector.Hash(deviceId));
                    _logger.DistinguishableDordalixLogging(
                        "PostAlerts alerts is not found " + LogProtector.Hash(deviceId));
                    return OperationStatusInfo.PostAlertsNotFoundInfo;
                }

                // Consumables are needed for the toner levels and for the competitor sub codes, so
                // a null value stops the post with its own status.
                if (deviceConsumables == null)
                {
                    _logger.LogError("toners are not found " + LogProtector.Hash(deviceId));
                    _logger.DistinguishableDordalixLogging(
                        "PostAlerts toners are not found " + LogProtector.Hash(deviceId));
                    return OperationStatusInfo.PostAlertsNotFoundToner;
                }

                var request = CreateAlertRequest(deviceAlert,
                    deviceConsumables, lifeCounters, deviceStatuses[deviceId], deviceId, notificationSetting);
                if (request == null)
                {
                    _logger.LogError("Cannot create request Request is null " + LogProtector.Hash(deviceId));
                    return OperationStatusInfo.PostAlertsNotFoundInfo;
                }

                // The serialized request goes through LogProtector.Protect before it reaches the
                // debug log.
                _logger.LogDebug("PostAlerts(): Device ID = '" + LogProtector.Hash(deviceId)
                                                               + "'. Post device model: "
                                                               + LogProtector.Protect(
                                                                   XMLHelper.Serilize(request)));

                // Sends with the access token and proxy held by the base class. A false result
                // maps to Failure rather than throwing.
                var isOk = await _clinet.PostAlerts(request, deviceId,
                    _settings.AccessTokenRequest, _proxy);

                _logger.LogDebug($@"PostAlerts({LogProtector.Hash(deviceId)}) result={isOk}");

                return isOk ? OperationStatusInfo.Success : OperationStatusInfo.Failure;
            }
            catch (DeviceNotRegisteredException)
            {
                // A device without registration gets its own status, distinct from the generic
                // Failure below.
                return OperationStatusInfo.PostAlertsRegistrationMissing;
            }
            catch (Exception e)
            {
                // Any other exception ends here as Failure. That includes a FormatException from
                // int.Parse on a non-numeric category in AddAlertsCompetitor.
                _logger.SecureLogError(e, $@"Exception occured during posting alerts");
                _logger.DistinguishableDordalixLogging("PostAlert Occurred exception " +
                                                  LogProtector.Hash(deviceId));
                return OperationStatusInfo.Failure;
            }
        }

        /// <summary>
        /// Assembles the request in three independent parts: toner levels from consumables,
        /// toner-empty events from the decoded alert codes, and detected errors from alerts, status
        /// and counters.
        /// </summary>
        private PostAlertRequest CreateAlertRequest(IEnumerable<CurrentDeviceAlertWithCounters> alerts,
            DeviceConsumables consumables, DeviceLifeCounters lifeCounters, DeviceStatus deviceStatus, string deviceId,
            NotificationSetting notificationSetting)
        {
            _logger.LogDebug($@"CreateAlertRequest(deviceId={LogProtector.Hash(deviceId)}, deviceStatus={deviceStatus}), alerts.count={alerts?.Count()}");

            var result = new PostAlertRequest();
            result.AlertDetails = new AlertDetails();
            result.AlertDetails.DeviceId = deviceId;
            // The acquisition time is the moment the request is built, in Unix seconds. The
            // individual alerts keep their own ReceiveTime.
            result.AlertDetails.AcquiredTime = DateTimeUtil.ToUnixTimeInSeconds(DateTime.UtcNow);
            result.AlertDetails.CurrentTonerLevel = ConstructTonerLevel(consumables);
            result.AlertDetails.DetectedEvent = CreateDetectedEvents(alerts);
            result.AlertDetails.DetectedErrors = ConstructDetectedErrors(deviceId, alerts, deviceStatus, lifeCounters,
                consumables, notificationSetting);
            return result;
        }

        /// <summary>
        /// Produces only toner-empty events. All other decoded alerts appear solely in the detected
        /// errors.
        /// </summary>
        private List<EventType> CreateDetectedEvents(IEnumerable<CurrentDeviceAlertWithCounters> alerts)
        {
            var detectedEvents = new List<EventType>();
            var alertsDecoded = alerts.Select(a => a.CodeDecoded).ToList();

            AddTonerEvents(detectedEvents, alertsDecoded);

            return detectedEvents;
        }

        /// <summary>
        /// Adds at most one event per colour, always in the order black, cyan, magenta, yellow,
        /// however often a code repeats. For example, alerts [Cyan, Black, Cyan] give
        /// [ErrorBlackTonerToEmpty, ErrorCyanTonerToEmpty].
        /// </summary>
        private void AddTonerEvents(List<EventType> result, IEnumerable<DecodedAlert> alerts)
        {
            if (alerts.Contains(DecodedAlert.BlackTonerToEmpty))
            {
                result.Add(EventType.ErrorBlackTonerToEmpty);
            }

            if (alerts.Contains(DecodedAlert.CyanTonerToEmpty))
            {
                result.Add(EventType.ErrorCyanTonerToEmpty);
            }

            if (alerts.Contains(DecodedAlert.MagentaTonerToEmpty))
            {
                result.Add(EventType.ErrorMagentaTonerToEmpty);
            }

            if (alerts.Contains(DecodedAlert.YellowTonerToEmpty))
            {
                result.Add(EventType.ErrorYellowTonerToEmpty);
            }
        }

        /// <summary>
        /// Black has no Specified flag, so a missing black level is sent as -1. Cyan, yellow and
        /// magenta are set, and their Specified flags raised, only when a value is present;
        /// otherwise they keep their defaults.
        /// </summary>
        private TonerLevel ConstructTonerLevel(DeviceConsumables consumables)
        {
            var result = new TonerLevel();

            if (consumables.Black.HasValue)
            {
                result.Black = consumables.Black.Value;
            }
            else
            {
                result.Black = -1;
            }

            if (consumables.Cyan.HasValue)
            {
                result.Cyan = consumables.Cyan.Value;
                result.CyanSpecified = true;
            }

            if (consumables.Yellow.HasValue)
            {
                result.Yellow = consumables.Yellow.Value;
                result.YellowSpecified = true;
            }

            if (consumables.Magenta.HasValue)
            {
                result.Magenta = consumables.Magenta.Value;
                result.MagentaSpecified = true;
            }

            return result;
        }

        /// <summary>
        /// Offline devices get only the offline pseudo alert, and their real alerts are ignored.
        /// Online devices may get the online pseudo alert, then their non-skipped alerts mapped by
        /// device kind. Both paths then pass through the notification-setting filter.
        /// </summary>
        private List<AlertInformation> ConstructDetectedErrors(
            string deviceId,
            IEnumerable<CurrentDeviceAlertWithCounters> alerts,
            DeviceStatus deviceStatus,
            DeviceLifeCounters lifeCounters,
            DeviceConsumables consumables,
            NotificationSetting notificationSetting)
        {
            _logger.LogDebug($@"ConstructDetectedErrors(alert.count={alerts?.Count()}, deviceStatus={deviceStatus})");
            var detectedErrors = new List<AlertInformation>();

            if (deviceStatus == DeviceStatus.Offline)
            {
                //// :NOTE: Add pseudo alert status ID for config from VELVIREL
                AddSpecificAlert(detectedErrors, lifeCounters, _offlineStatusId,
                    AlertType.AlertNoError);
            }
            else
            {
                // Alerts whose decoded code is in this gateway set are never mapped into detected
                // errors.
                var skippedAlerts = GatewayConstants.GetAlerts();

                // All is also true for an empty sequence. A device with no alerts, or with only
                // skipped alerts, therefore gets the online pseudo alert, with the device's life
                // counters attached.
                if (alerts.All(a => skippedAlerts.Contains(a.CodeDecoded)))
                {
                    // Add pseudo alert status ID for config from VELVIREL
                    AddSpecificAlert(detectedErrors, lifeCounters, _onlineStatusId,
                        AlertType.AlertNoError);
                }

                // ToList materializes the filtered alerts, so both mapping paths walk a fixed
                // list.
                alerts = alerts.Where(a => !skippedAlerts.Contains(a.CodeDecoded)).ToList();

                if (_obrovikDeviceDataAccess.IsJalrovikDevice(deviceId))
                {
                    // Add alerts
                    var isColorModel = _obrovikDeviceDataAccess.GetDeviceProperties(deviceId).Capability.IsColor;
                    // isColorModel may be null when the capability does not say. It is passed on
                    // to Find unchanged.
                    AddAlerts(detectedErrors, alerts, isColorModel);
                }
                else
                {
                    // Add alerts
                    AddAlertsCompetitor(detectedErrors, alerts, consumables);
                }
            }

            // The count at this point is taken before the notification-setting filter below.
            _logger.LogDebug($@"ConstructDetectedErrors(...) detectedErrors.count={detectedErrors?.Count()}");
            // :NOTE: Filtering alerts from notification setting - in case device is not associated with specific devices.
            if (notificationSetting != null)
            {
                // Get allert codes from notificationSetting
                List<AlertTrigger> alertTriggersList = notificationSetting.AlertTriggerList.AlertTrigger;
                // A trigger with no sub codes adds its StatusId alone; otherwise it adds
                // StatusId+subcode for each sub code. For example, StatusId "A" with sub codes
                // "01" and "02" gives "A01" and "A02". The filter below keeps an error only if its
                // StatusIndentifier contains one of these strings as a substring. An empty list
                // removes every error, pseudo alerts included.
                List<string> alertCodes = new List<string>();

                foreach (AlertTrigger alertTrigger in alertTriggersList)
                {
                    if (alertTrigger.StatusSubCode.Count == 0)
                    {
                        alertCodes.Add(alertTrigger.StatusId);
                    }
                    else
                    {
                        foreach(string subcode in alertTrigger.StatusSubCode)
                        {
                            alertCodes.Add(alertTrigger.StatusId + subcode);
                        }
                    }

                }
                // Filter out all alerts that is not in setting
                detectedErrors = detectedErrors
                    .Where(e => alertCodes
                        .Any(alert => e.AlertDetailInformation.StatusIndentifier
                            .Contains(alert))).ToList();
            }

            return detectedErrors;
        }

        /// <summary>
        /// Maps each alert through the shared table, taking colour capability into account. Alerts
        /// with no match are logged and dropped, with no pseudo alert in their place, unlike the
        /// competitor path.
        /// </summary>
        private void AddAlerts(
            List<AlertInformation> result,
            IEnumerable<CurrentDeviceAlertWithCounters> alerts,
            bool? isColorModel)
        {
            _logger.LogDebug("AddAlertsCompetitor(): Adding alerts for Jalrovik device");

            foreach (var alert in alerts)
            {
                // A null model means the table has no entry for this alert. LogAlert records its
                // fields at Information level and the loop moves on.
                var alertModel = AlertStatusIdentifierFinder.Find(_alerts,
                    alert, isColorModel);
                if (alertModel == null)
                {
                    LogAlert(alert);
                    continue;
                }

                // Null counters become 0. For devices where IsJalrovikDevice is false, Post clears
                // them, so those alerts always send 0.
                var alertDetailInformation = new AlertInformation
                {
                    Time = DateTimeUtil.ToUnixTimeInSeconds(alert.ReceiveTime),
                    LifeCounter = (int?)alert.LifeCountTotal ?? 0,
                    PrintTotalCounter = (int?)alert.TotalTotal ?? 0,
                    ColorLifeCounter = (int?)alert.ColorLifeCountTotal ?? 0,
                    AlertDetailInformation = new AlertDetailInformation(),
                    AlertMIBInformation = new AlertMIBInformation()
                };

                // The raw alert fields are copied as integers alongside the status identifier.
                alertDetailInformation.AlertMIBInformation.AlertCode = (int)alert.Code;
                alertDetailInformation.AlertMIBInformation.AlertGroup = (int)alert.Group;
                alertDetailInformation.AlertMIBInformation.AlertGroupIndex = alert.GroupIndex;
                alertDetailInformation.AlertMIBInformation.AlertLocation = alert.Location;
                alertDetailInformation.AlertMIBInformation.AlertSeverityLevel =
                    (int)alert.SeverityLevel;
                alertDetailInformation.AlertMIBInformation.AlertTrainingLevel =
                    (int)alert.TrainingLevel;

                // Two decoded codes fill placeholders in the model's template:
                // PSEngineerCallServicemanIsRequired and FlashRomWriteError. With a description,
                // the padded description fills the second placeholder; without one, "999999" does.
                // Every other code uses the template as it stands.
                if (!string.IsNullOrEmpty(alert.Description))
                {
                    if (alert.CodeDecoded == DecodedAlert.PSEngineerCallServicemanIsRequired)
                    {
                        // Prefix with 'C' and add description
                        if (!alert.Description.StartsWith("C"))
                        {
                            // The prefix is written back to the alert, so AlertDescription below
                            // also carries it, and the StartsWith check keeps a repeated mapping
                            // of the same object from prefixing twice. For example, description
                            // "123" becomes "C123", and the identifier is Format(template, "0037",
                            // "0C123").
                            alert.Description = "C" + alert.Description;
                        }

                        alertDetailInformation.AlertDetailInformation.StatusIndentifier =
                            string.Format(alertModel.StatusIdentifier, "0037",
                                "0" + alert.Description);
                    }
                    else if (alert.CodeDecoded == DecodedAlert.FlashRomWriteError)
                    {
                        // Prefix with 'F' and add description
                        if (!alert.Description.StartsWith("F"))
                        {
                            // For example, description "7" becomes "F7", and the identifier is
                            // Format(template, "0038", "00F7"). The same write-back and
                            // double-prefix guard apply as for the "C" case.
                            alert.Description = "F" + alert.Description;
                        }

                        alertDetailInformation.AlertDetailInformation.StatusIndentifier =
                            string.Format(alertModel.StatusIdentifier, "0038",
                                "00" + alert.Description);
                    }
                    else
                    {
                        alertDetailInformation.AlertDetailInformation.StatusIndentifier =
                            alertModel.StatusIdentifier;
                    }
                }
                else
                {
                    // A null or empty description gets the fixed "999999" filler in the second
                    // placeholder instead of a description.
                    if (alert.CodeDecoded == DecodedAlert.PSEngineerCallServicemanIsRequired)
                    {
                        // Add default error id
                        alertDetailInformation.AlertDetailInformation.StatusIndentifier =
                            string.Format(alertModel.StatusIdentifier, "0037", "999999");
                    }
                    else if (alert.CodeDecoded == DecodedAlert.FlashRomWriteError)
                    {
                        alertDetailInformation.AlertDetailInformation.StatusIndentifier =
                            string.Format(alertModel.StatusIdentifier, "0038", "999999");
                    }
                    else
                    {
                        alertDetailInformation.AlertDetailInformation.StatusIndentifier =
                            alertModel.StatusIdentifier;
                    }
                }

                // The table's Category value is cast straight to AlertType. Priority is -1 for
                // every mapped alert, as in the pseudo alerts.
                alertDetailInformation.AlertDetailInformation.AlertType =
                    (AlertType)alertModel.Category;
                alertDetailInformation.AlertDetailInformation.AlertDescription =
                    alert.Description;
                alertDetailInformation.AlertDetailInformation.Priority = -1;

                result.Add(alertDetailInformation);
            }
        }

        /// <summary>
        /// Matched alerts become detected errors whose identifier is built from table parts.
        /// Unmatched alerts are not sent one by one; they collapse into at most one pseudo alert
        /// after the loop, critical if any of them was CriticalFailure.
        /// </summary>
        private void AddAlertsCompetitor(
            List<AlertInformation> result,
            IEnumerable<CurrentDeviceAlertWithCounters> alerts,
            DeviceConsumables consumables)
        {
            _logger.LogDebug("AddAlertsCompetitor(): Adding alerts for competitor device");

            // Record whether any unmatched alert was critical or of some other severity. Together
            // they choose the single pseudo alert added after the loop.
            var hasAnyCriticalAlert = false;
            var hasAnyNormalAlert = false;

            // Each colour can be claimed once across the whole loop, shared by both the 1101 and
            // 1104 cases. For example, with Black=0 and Cyan=3, a 1101 alert takes "0001", and a
            // later 1104 alert skips black and takes cyan with "0002".
            var hasBlackToner = false;
            var hasCyanToner = false;
            var hasMagentaToner = false;
            var hasYellowToner = false;

            foreach (var alert in alerts)
            {
                var alertModel = AlertStatusIdentifierFinder.Find(_alertsCompetitor,
                    alert);
                if (alertModel == null)
                {
                    // An unmatched alert only sets one of the severity flags here; it produces no
                    // detected error of its own.
                    LogAlert(alert);

                    // Not supported alert - are there any errors by severity level
                    if (alert.SeverityLevel == AlertSeverityLevel.CriticalFailure)
                    {
                        _logger.LogDebug(
                            $@"AddAlertsCompetitor(): Not supported critical error with code = {alert.Code}");
                        hasAnyCriticalAlert = true;
                    }
                    else
                    {
                        _logger.LogDebug(
                            $@"AddAlertsCompetitor(): Not supported normal error with code = {alert.Code}");
                        hasAnyNormalAlert = true;
                    }
                }
                else
                {
                    AlertDetailInformation alertDetailInformation = null;

                    // Codes 1101 and 1104 get their sub code from the consumable levels. Every
                    // other code goes through the wildcard resolution in the default case.
                    switch (alertModel.Code)
                    {
                        // A sub code is chosen from the first unclaimed colour whose level is
                        // exactly 0, checking black, cyan, magenta, then yellow. A missing level
                        // never matches.
                        case 1101:
                        {
                            var subCode = "*";

                            // Specify sub code
                            if (!hasBlackToner && consumables.Black.HasValue
                                && consumables.Black.Value == 0)
                            {
                                subCode = "0001"; // Black toner
                                hasBlackToner = true;
                            }
                            else if (!hasCyanToner && consumables.Cyan.HasValue
                                                   && consumables.Cyan.Value == 0)
                            {
                                subCode = "0002"; // Cyan toner
                                hasCyanToner = true;
                            }
                            else if (!hasMagentaToner && consumables.Magenta.HasValue
                                                      && consumables.Magenta.Value == 0)
                            {
                                subCode = "0003"; // Magenta toner
                                hasMagentaToner = true;
                            }
                            else if (!hasYellowToner && consumables.Yellow.HasValue
                                                     && consumables.Yellow.Value == 0)
                            {
                                subCode = "0004"; // Yellow toner
                                hasYellowToner = true;
                            }

                            // "*" means no unclaimed empty colour was found. The alert is skipped
                            // with a warning and does not set the pseudo-alert flags.
                            if (subCode == "*")
                            {
                                _logger.LogWarning(
                                    "AddAlertsCompetitor(): Unable to get sub code for 1101 alert");
                                continue;
                            }

                            // The identifier is StatusId + subCode + Detail + Category + Type.
                            // int.Parse throws if Category is not numeric.
                            alertDetailInformation = new AlertDetailInformation
                            {
                                AlertType = (AlertType)int.Parse(alertModel.Category),
                                AlertDescription = alert.Description,
                                Priority = -1,
                                StatusIndentifier = alertModel.StatusId + subCode
                                                    + alertModel.Detail
                                                    + alertModel.Category
                                                    + alertModel.Type
                            };
                            break;
                        }
                        // Same colour search as 1101, except a level matches at 5 or below. For
                        // example, Cyan=4 with black already claimed gives "0002".
                        case 1104:
                        {
                            var subCode = "*";

                            // Specify sub code
                            if (!hasBlackToner && consumables.Black.HasValue
                                && consumables.Black.Value <= 5)
                            {
                                subCode = "0001"; // Black toner
                                hasBlackToner = true;
                            }
                            else if (!hasCyanToner && consumables.Cyan.HasValue
                                                   && consumables.Cyan.Value <= 5)
                            {
                                subCode = "0002"; // Cyan toner
                                hasCyanToner = true;
                            }
                            else if (!hasMagentaToner && consumables.Magenta.HasValue
                                                      && consumables.Magenta.Value <= 5)
                            {
                                subCode = "0003"; // Magenta toner
                                hasMagentaToner = true;
                            }
                            else if (!hasYellowToner && consumables.Yellow.HasValue
                                                     && consumables.Yellow.Value <= 5)
                            {
                                subCode = "0004"; // Yellow toner
                                hasYellowToner = true;
                            }

                            if (subCode == "*")
                            {
                                _logger.LogWarning(
                                    "AddAlertsCompetitor(): Unable to get sub code for 1104 alert");
                                continue;
                            }

                            alertDetailInformation = new AlertDetailInformation
                            {
                                AlertType = (AlertType)int.Parse(alertModel.Category),
                                AlertDescription = alert.Description,
                                Priority = -1,
                                StatusIndentifier = alertModel.StatusId + subCode
                                                    + alertModel.Detail
                                                    + alertModel.Category
                                                    + alertModel.Type
                            };
                            break;
                        }
                        // A "*" Category or SubCode is resolved from severity. Emergency gives
                        // "0"/"0000", CriticalFailure gives "2"/"0002", Warning or Notice gives
                        // "1"/"0001", and any other severity stays "*". For example, Category "*"
                        // and SubCode "*" with CriticalFailure give
                        // StatusId+"0002"+Detail+"2"+Type.
                        default:
                        {
                            // Handle all other alerts contains wildcards
                            var category = alertModel.Category != "*"
                                ? alertModel.Category
                                : alert.SeverityLevel == AlertSeverityLevel.Emergency
                                    ? "0"
                                    : alert.SeverityLevel == AlertSeverityLevel.CriticalFailure
                                        ? "2"
                                        : alert.SeverityLevel == AlertSeverityLevel.Warning ||
                                          alert.SeverityLevel == AlertSeverityLevel.Notice
                                            ? "1"
                                            : "*";
                            var subCode = alertModel.SubCode != "*"
                                ? alertModel.SubCode
                                : alert.SeverityLevel == AlertSeverityLevel.Emergency
                                    ? "0000"
                                    : alert.SeverityLevel == AlertSeverityLevel.CriticalFailure
                                        ? "0002"
                                        : alert.SeverityLevel == AlertSeverityLevel.Warning ||
                                          alert.SeverityLevel == AlertSeverityLevel.Notice
                                            ? "0001"
                                            : "*";

                            // A wildcard left unresolved by the severity mapping means no
                            // identifier can be built. The alert is skipped with a warning.
                            if (category == "*" || subCode == "*")
                            {
                                _logger.LogWarning("AddAlertsCompetitor(): Unable to get category or sub code: category = "
                                                   + category + ", sub code = " + subCode);
                                continue;
                            }

                            // The resolved category serves both as the AlertType and as a part of
                            // the identifier, so the two always agree.
                            alertDetailInformation = new AlertDetailInformation
                            {
                                AlertType = (AlertType)int.Parse(category),
                                AlertDescription = alert.Description,
                                Priority = -1,
                                StatusIndentifier = alertModel.StatusId
                                                    + subCode + alertModel.Detail + category
                                                    + alertModel.Type
                            };
                            break;
                        }
                    }

                    if (alertDetailInformation == null)
                    {
                        _logger.LogWarning("AddAlertsCompetitor(): Detailed information is null");
                        continue;
                    }

                    // Same raw alert fields as in AddAlerts, copied alongside the table-based
                    // identifier.
                    var alertMIBInformation = new AlertMIBInformation
                    {
                        AlertCode = (int)alert.Code,
                        AlertGroup = (int)alert.Group,
                        AlertGroupIndex = alert.GroupIndex,
                        AlertLocation = alert.Location,
                        AlertSeverityLevel = (int)alert.SeverityLevel,
                        AlertTrainingLevel = (int)alert.TrainingLevel
                    };

                    // Null counters become 0, as in AddAlerts.
                    var alertInformation = new AlertInformation
                    {
                        Time = DateTimeUtil.ToUnixTimeInSeconds(alert.ReceiveTime),
                        LifeCounter = (int?)alert.LifeCountTotal ?? 0,
                        PrintTotalCounter = (int?)alert.TotalTotal ?? 0,
                        ColorLifeCounter = (int?)alert.ColorLifeCountTotal ?? 0,
                        AlertDetailInformation = alertDetailInformation,
                        AlertMIBInformation = alertMIBInformation
                    };

                    result.Add(alertInformation);
                }
            }

            // Not supported alerts - add a pseudo alert
            if (hasAnyCriticalAlert || hasAnyNormalAlert)
            {
                // No life counters are passed, so this pseudo alert carries zero counters and the
                // current time. A critical unmatched alert outranks any number of normal ones.
                AddSpecificAlert(result, null,
                    hasAnyCriticalAlert
                        ? _otherErrorCritical
                        : _onlineStatusId,
                    hasAnyCriticalAlert ? AlertType.AlertCritical : AlertType.AlertNoError);
            }
        }

        /// <summary>
        /// Pseudo alerts carry no MIB information and no description. They are stamped with the
        /// current time, so they never take an alert's ReceiveTime.
        /// </summary>
        private void AddSpecificAlert(List<AlertInformation> result, DeviceLifeCounters lifeCounters,
            string statusIdent,
            AlertType alertType)
        {
            var detectedError2 = new AlertInformation();
            detectedError2.Time = DateTimeUtil.ToUnixTimeInSeconds(DateTime.UtcNow);
            detectedError2.AlertDetailInformation = new AlertDetailInformation
                { AlertType = alertType, StatusIndentifier = statusIdent, Priority = -1 };
            // With null counters the counter fields keep their defaults. AddAlertsCompetitor
            // relies on this when it passes null.
            if (lifeCounters != null)
            {
                detectedError2.LifeCounter = (int?)lifeCounters.LifeCountTotal ?? 0;
                detectedError2.ColorLifeCounter = (int?)lifeCounters.ColorLifeCountTotal ?? 0;
                detectedError2.PrintTotalCounter = (int?)lifeCounters.TotalTotal ?? 0;
            }

            result.Add(detectedError2);
        }

        /// <summary>
        /// Records the fields Find matches on as structured log parameters at Information level, so
        /// unmatched alerts show up without debug logging.
        /// </summary>
        private void LogAlert(CurrentDeviceAlert alert)
        {
            _logger.LogInformation(
                "Cannot find alert in the confifuration xml." +
                " alertXml SeverityLevel={0}, TrainingLevel={1}, Group={2}, Location={3}, Code={4}",
                alert.SeverityLevel,
                alert.TrainingLevel,
                alert.Group,
                alert.Location,
                alert.Code);
        }
    }
}
