/*
 * Sends notification emails about a device event and, when asked, also stores an inbox
 * notification for it. SendEmail is the entry point. It checks the template, loads the device's
 * base info and works out a tracked alert and a condition type from the trigger. It then calls
 * CreateNotification if the template is marked for the inbox, and finally builds a localized
 * subject and an HTML body from an embedded template. The body's placeholders are filled by a
 * callback that fetches extra device data as it needs it: event text, toner predictions, selected
 * properties, panel messages and current alerts. Errors while creating the inbox entry or sending
 * the mail are logged and swallowed, so SendEmail still returns Ok after them.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using System;
using System.Linq;
using OBROVIK.Utility.Common.Extentions;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.Utility.Ioc;
using System.Net;
using System.Reflection;
using System.Text;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Common.Configurations.Settings;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.Identity;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.RuleManager.Params.Interaction;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.Notifications.Services;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Resources;
using IDeviceDataAccess = VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess;
using IDeviceRegistrationDataAccess = VELRITIX.DataAccess.Data.Abstract.IDeviceRegistrationDataAccess;
using IDeviceAlertDataAccess = VELRITIX.DataAccess.Data.Abstract.IDeviceAlertDataAccess;

namespace OBROVIK.Worker.Notifications.Services
{
    /// <summary>
    /// All fields are lazy service handles or static templates, so calls on one instance share only
    /// these resolved services and keep no state of their own between calls.
    /// </summary>
    public class NotificationsWorkerService : INotificationsWorkerService
    {
        /// <summary>
        /// Each wrapper is obtained from the container when the instance is built, and each service
        /// is read through Value only at the point where it is used.
        /// </summary>
        private readonly Lazy<ILogger<NotificationsWorkerService>> _log =
            IoC.Instance().GetLazy<ILogger<NotificationsWorkerService>>();

        private readonly Lazy<IEmailSender> _emailSender = IoC.Instance().GetLazy<IEmailSender>();
        private readonly Lazy<IRegistryClient> _registryClient = IoC.Instance().GetLazy<IRegistryClient>();

        private readonly Lazy<IResourceManager> _resourceManager =
            IoC.Instance().GetLazy<IResourceManager>();

        private readonly Lazy<INotificationDataAccess> _dataAccess =
            IoC.Instance().GetLazy<INotificationDataAccess>();

        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess =
            IoC.Instance().GetLazy<IDeviceDataAccess>();

        private readonly Lazy<IDeviceRegistrationDataAccess> _deviceRegistrationDataAccess =
            IoC.Instance().GetLazy<IDeviceRegistrationDataAccess>();

        private readonly Lazy<ILocalizer> _lazyLocalizer =
            IoC.Instance().GetLazy<ILocalizer>();

        /// <summary>
        /// Read only through the alertDataAccess property below, which the subject, body and
        /// importance lookups all use.
        /// </summary>
        private readonly Lazy<IDeviceAlertDataAccess> lazyAlertDataAccess =
            IoC.Instance().GetLazy<IDeviceAlertDataAccess>();

        /// <summary>
        /// Both templates are loaded once, when the type is initialized. The alert template is
        /// chosen only for DeviceAlert triggers; every other event, including DeviceAlertGone, uses
        /// the general template.
        /// </summary>
        private static readonly string EmailTemplate = LoadResource("Resources.NotificationTemplate.html");
        private static readonly string AlertEmailTemplate = LoadResource("Resources.NotificationTemplateAlert.html");
        private IDeviceAlertDataAccess alertDataAccess => lazyAlertDataAccess.Value;

        /// <summary>
        /// Resource names are resolved against the assembly that holds this class, so the HTML
        /// templates must be embedded in that same assembly.
        /// </summary>
        private static string LoadResource(string name)
        {
            return OBROVIK.Utility.Common.Email.Utils.LoadResource(typeof(NotificationsWorkerService).GetTypeInfo().Assembly, name);
        }

        /// <summary>
        /// Returns InvalidMessage for a null template and DeviceForNotificationNotFound when the
        /// device lookup is null or empty. In every other case it returns Ok, even when the email
        /// could not be built or sent, because those failures are only logged.
        /// </summary>
        public OperationStatusInfo SendEmail(NotificationTemplateTaskData template, string deviceId)
        {
            if (template == null)
            {
                _log.Value.LogError($"Notification emails weren`t sent for device [{LogProtector.Hash(deviceId)}]. Message is invalid.");
                return OperationStatusInfo.InvalidMessage;
            }

            // The lookup takes an array of ids, but only the first entry of the result is used.
            var deviceBaseInfo = _deviceDataAccess.Value.GetDeviceBaseInfoLight(new[] { deviceId });

            if (deviceBaseInfo == null || deviceBaseInfo.Count == 0)
            {
                _log.Value.LogError($"Notification emails weren`t sent. Device [{LogProtector.Hash(deviceId)}] not found.");
                return OperationStatusInfo.DeviceForNotificationNotFound;
            }

            var deviceBaseInfoLight = deviceBaseInfo[0];

            // These defaults stay in place unless a branch below replaces them. For triggers based
            // on a property, trackedAlert always keeps this default value.
            var trackedAlert = TrackedDeviceAlert.PageCounterThresholdReached;
            var conditionType = DeviceNotificationConditionType.PageCounterThresholdReached;

            // This flag later decides whether the inbox entry's importance is taken from the
            // device's live alert severity.
            var isAlertEmail = (template.Trigger.TriggerEvent == TriggerEventType.DeviceAlert)
                || (template.Trigger.TriggerEvent == TriggerEventType.DeviceAlertGone);
            // For error-state and alert events with a non-blank value, TriggerValue must name a
            // TrackedDeviceAlert member, and that same name must also exist in
            // DeviceNotificationConditionType. If either parse fails, the exception is not caught
            // here and leaves SendEmail.
            if ((template.Trigger.TriggerEvent == TriggerEventType.DeviceErrorState
                 || template.Trigger.TriggerEvent == TriggerEventType.DeviceErrorStateGone || isAlertEmail)
                && !string.IsNullOrWhiteSpace(template.Trigger.TriggerValue))
            {
                trackedAlert = (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), template.Trigger.TriggerValue);
                conditionType = (DeviceNotificationConditionType)Enum.Parse(typeof(DeviceNotificationConditionType), trackedAlert.ToString());
            }
            else if (template.Trigger.PropertyName != TrackedProperty.Black && template.Trigger.PropertyName != TrackedProperty.TonerLevelPrediction)
            {
                conditionType =
                    (DeviceNotificationConditionType)
                    Enum.Parse(typeof(DeviceNotificationConditionType), template.Trigger.PropertyName.ToString());
            }

            // The inbox entry is written before the email is built. If it fails, the error is
            // logged and the email is still attempted.
            if (template.IsInbox)
            {
                try
                {
                    CreateNotification(template, deviceBaseInfoLight, conditionType, trackedAlert, isAlertEmail);
                }
                catch (Exception ex)
                {
                    _log.Value.LogError($"Failed to create device notifications for users, device [{LogProtector.Hash(deviceId)}]: {ex}");
                }
            }
            try
            {
                // The localizer is picked by the current culture of the worker thread, which sets
                // the language of both subject and body. The type key is the upper-cased event
                // name, so CounterChange becomes MAILNOTIFY_NOTIFICATION_TYPE_COUNTERCHANGE.
                var localizer = _lazyLocalizer.Value.Get(System.Globalization.CultureInfo.CurrentCulture.Name);
                var notificationType = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_" + template.Trigger.TriggerEvent.ToString().ToUpperInvariant());
                var subject = BuildEmailSubject(template, deviceBaseInfoLight, trackedAlert, notificationType, conditionType, localizer);
                var body = BuildEmailBody(template, deviceBaseInfoLight, trackedAlert, notificationType, localizer);

                // All recipients go into a single message rather than one message each.
                var model = new EmailModel
                {
                    SendToAddresses = template.Recipients.ToArray(),
                    Subject = subject,
                    Body = body,
                    IsBodyHtml = true
                };
                _log.Value.LogDebug($"Sending email messages to {model.SendToAddresses.Length} recepients. Subject - {model.Subject}");
                _emailSender.Value.Send(model);
                _log.Value.LogDebug($"Email messages to {model.SendToAddresses.Length} recepients with subject - {model.Subject} were sent");
            }
            catch (Exception ex)
            {
                // Errors from the localizer, the registry call, the DNS lookup, the template or
                // the sender all end up here and are only logged.
                _log.Value.LogError($"Failed to send email for device [{LogProtector.Hash(deviceId)}]: {ex}");
            }

            return OperationStatusInfo.Ok;
        }

        /// <summary>
        /// Builds one DeviceNotification from the device's base info and the trigger, then stores
        /// it with AddNotification. The message is a resource key with one argument that is also
        /// flagged as a resource key, so the reader's side resolves both texts. For example, a
        /// condition type X gives the argument LBL-NOTIFICATION_X.
        /// </summary>
        private void CreateNotification(NotificationTemplateTaskData template, DeviceBaseInfoLight device, DeviceNotificationConditionType conditionType, TrackedDeviceAlert trackedAlert, bool isAlertNotification)
        {
            var dataAccess = _dataAccess.Value;

            var notification = new DeviceNotification();
            // Only alert notifications query the device's current alerts; every other notification
            // is marked Info.
            notification.Importance = GetNotificationImportance(trackedAlert, device.DeviceId, isAlertNotification);
            notification.DeviceId = device.DeviceId;
            notification.ModelName = device.ModelName;
            notification.SerialNumber = device.SerialNumber;
            notification.DeviceIpAddress = device.IpAddress;
            notification.EventType = template.Trigger.TriggerEvent;
            notification.SubEventType = conditionType;
            notification.Title = template.Name;
            notification.Message = "LBL-NOTIFICATION_DEVICE_CONDITION_DETAILS";
            notification.MessageArgs = new[]
            {
                new MessageArg()
                {
                    Value = "LBL-NOTIFICATION_" + conditionType.ToString().ToUpper(),
                    IsResourceKey = true
                }
            };
            dataAccess.AddNotification(notification);
        }

        /// <summary>
        /// DeviceAlert triggers get a four-part subject built from the live alert severity. Every
        /// other event, including DeviceAlertGone, gets the plain subject made of the notification
        /// type and the model name.
        /// </summary>
        protected string BuildEmailSubject(NotificationTemplateTaskData template, DeviceBaseInfoLight device,
            TrackedDeviceAlert trackedDeviceAlert, string notificationType, DeviceNotificationConditionType conditionType, ILanguageLocalizer localizer)
        {
            if (template.Trigger.TriggerEvent == TriggerEventType.DeviceAlert)
            {
                // get actual device's alert state
                var alerts = alertDataAccess.Get(device.DeviceId, 15);

                // Each stored alert is converted to a tracked alert, and the first one that
                // matches supplies the severity. If none matches, the severity stays Warning. A
                // matching alert must be a CurrentDeviceAlert for the cast to succeed.
                var converter = new AlertConverter();

                AlertSeverityLevel severity = AlertSeverityLevel.Warning;

                foreach (DeviceAlert alert in alerts)
                {
                    var trackedDeviceAlert1 = converter.ConvertToTrackedDeviceAlert(alert);
                    if (trackedDeviceAlert1 == trackedDeviceAlert)
                    {
                        severity = ((CurrentDeviceAlert)alert).SeverityLevel;
                        break;
                    }
                }

                // The format arguments are, in order, the notification type, the localized
                // severity, the localized condition label and the model name. A severity of
                // Warning, for example, looks up MAILNOTIFY_NOTIFICATION_ALERTSEVERITY_WARNING.
                return
                         string.Format(
                            localizer.Localize("MAILNOTIFY_NOTIFICATION_SUBJECT_ALERTDETECTED"),
                            notificationType,
                            localizer.Localize("MAILNOTIFY_NOTIFICATION_ALERTSEVERITY_" + severity.ToString().ToUpper()),
                            localizer.Localize("LBL-NOTIFICATION_" + conditionType.ToString().ToUpper()),
                            device.ModelName);
            }
            return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_SUBJECT"), notificationType, device.ModelName);
        }

        /// <summary>
        /// The device link uses the scheme and port of the device-management service endpoint from
        /// the registry, and the host name that DNS gives for that endpoint's host. Both
        /// asynchronous calls are waited on with Result, which blocks this thread, and any failure
        /// comes back wrapped in an AggregateException.
        /// </summary>
        protected string BuildEmailBody(NotificationTemplateTaskData template, DeviceBaseInfoLight device, TrackedDeviceAlert trackedDeviceAlert, string notificationType, ILanguageLocalizer localizer)
        {
            var deviceUri =
                _registryClient.Value.GetService(ServiceName.DmcaDeviceManagement).Result.ServiceEndpoint;
            var deviceHostEntry = Dns.GetHostEntryAsync(deviceUri.Host).Result;

            // The link points to the general properties page of this device, keyed by its
            // DeviceId.
            var devicePageUrl = $"{deviceUri.Scheme}://{deviceHostEntry.HostName}:{deviceUri.Port}/#/main/properties/{device.DeviceId}/general";

            // The wait time in seconds falls back to 0 when either level of the parameters is
            // null. It is used both for the minutes shown and for backdating the date.
            var seconds = template.Trigger.TriggerParams?.time?.time ?? 0;

            // The callback maps each placeholder key to its text. Keys it does not list are passed
            // to the localizer, so templates can embed plain resource keys. Serial, model, panel
            // and alert texts are HTML-encoded; the localized strings and the notification type
            // are inserted as they are.
            return OBROVIK.Utility.Common.Email.Utils.TemplateReplace(template.Trigger.TriggerEvent == TriggerEventType.DeviceAlert ? AlertEmailTemplate : EmailTemplate, key =>
            {
                switch (key)
                {
                    case "DEVICE_URL":
                        return devicePageUrl;

                    case "SERIAL_NUMBER":
                        return WebUtility.HtmlEncode(device.SerialNumber);

                    case "MODEL_NAME":
                        return WebUtility.HtmlEncode(device.ModelName);

                    case "NOTIFICATION_TYPE":
                        return notificationType;

                    case "NOTIFICATION_EVENT":

                        return GetEventEntryDescription(device.DeviceId, template, trackedDeviceAlert, localizer);

                    case "TRIGGER_SETTING":
                        // Prediction triggers have no occurrence or wait setting, so this
                        // placeholder is left empty for them.
                        if (template.Trigger.TriggerEvent == TriggerEventType.ConsumablesStatusPrediction)
                        {
                            return "";
                        }
                        else
                        {
                            switch (template.Trigger.TriggerSetting)
                            {
                                case TriggerSettings.OnlyOnce:
                                    return localizer.Localize("MAILNOTIFY_NOTIFICATION_OCCURRED");

                                case TriggerSettings.MultipleTimes:
                                    // This reads the occurrence count without a null check, so
                                    // MultipleTimes triggers must carry occurrence parameters.
                                    return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_OCCURRED_TIMES"), template.Trigger.TriggerParams.occurence.occurrence);

                                case TriggerSettings.WaitTime:
                                    // Shown in minutes: a wait of 300 seconds is shown as 5.
                                    return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_REMAINS_UNRESOLVED"), seconds / 60);

                                default:
                                    return localizer.Localize(key);
                            }
                        }

                    case "DATE":
                        // For wait-time triggers the date is moved back by the wait, so it roughly
                        // marks when the condition began. For example, a 600-second wait shows a
                        // time ten minutes before now. Either way the local time is formatted by
                        // the current culture.
                        switch (template.Trigger.TriggerSetting)
                        {
                            case TriggerSettings.WaitTime:
                                {
                                    var dt = DateTime.Now;
                                    dt = dt.AddSeconds(-seconds);
                                    return dt.ToString();
                                }

                            default:
                                return DateTime.Now.ToString();
                        }
                    case "DEVICE_PROPERTIES":
                        return GetDevicePropertiesDescription(device.DeviceId, template.DeviceProperties, localizer);

                    case "OPERATION_PANEL":
                        var operationPanelBuilder = new StringBuilder();
                        // The properties are loaded each time this placeholder appears. Each panel
                        // message gets its own line starting with a br tag, and no messages gives
                        // an empty string.
                        var deviceProperties = _deviceDataAccess.Value.GetDeviceProperties(device.DeviceId);
                        if (deviceProperties != null && deviceProperties.PanelMessages != null && deviceProperties.PanelMessages.Count() > 0)
                        {
                            foreach (string operationPanelMessage in deviceProperties.PanelMessages)
                            {
                                operationPanelBuilder.AppendLine("<br>" + WebUtility.HtmlEncode(operationPanelMessage));
                            }
                        }
                        return operationPanelBuilder.ToString();
                    case "CURRENT_ERRORS":
                        var errorBuilder = new StringBuilder();
                        // Each current alert is wrapped with the device's brand name and listed
                        // from 1 upward. A message that is not yet localized is treated as a
                        // resource key, its parameter is formatted into it, and a localized advice
                        // line follows. Two alerts give items 1 and 2, each with its advice line.
                        var brandName = _deviceRegistrationDataAccess.Value.GetDeviceBrandName(device.DeviceId);
                        var alerts = alertDataAccess.GetFullCurrentDeviceAlerts(device.DeviceId)?.Select(a => new DeviceAlertViewModel(a, brandName)).ToList();

                        if (alerts != null)
                        {
                            for (int i = 0; i < alerts.Count; i++)
                            {
                                var alert = alerts[i];
                                string alerMessage = alert.IsLocalizedMessage ? alert.AlertMessage : localizer.Localize(alert.AlertMessage);

                                if (alert.AlertMessageParameter != null)
                                {
                                    alerMessage = string.Format(alerMessage, alert.AlertMessageParameter);
                                }

                                var advice = localizer.Localize(alert.TroubleshootingMessage);

                                errorBuilder.AppendLine($"<br>{i + 1}. {WebUtility.HtmlEncode(alerMessage)}");
                                errorBuilder.AppendLine("<br>" + localizer.Localize("MAILNOTIFY_NOTIFICATION_ADVICE") + ": " + advice);
                            }
                        }

                        return errorBuilder.ToString();

                    default:
                        return localizer.Localize(key);
                }
            });
        }

        /// <summary>
        /// Error-state and alert events are described by their tracked alert's resource key.
        /// Counter, firmware and toner changes join the property description, a localized action
        /// word and the encoded trigger value. Prediction triggers hand off to
        /// GetPredictionDescription, and every other event, including the Gone events, gets an
        /// empty string.
        /// </summary>
        private string GetEventEntryDescription(string deviceId, NotificationTemplateTaskData template,
            TrackedDeviceAlert trackedDeviceAlert, ILanguageLocalizer localizer)
        {
            string result = string.Empty;
            string value = template.Trigger.TriggerValue;
            string descriptionTemplate = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_" + template.Trigger.PropertyName.ToString().ToUpperInvariant());

            switch (template.Trigger.TriggerEvent)
            {
                case TriggerEventType.DeviceErrorState:
                case TriggerEventType.DeviceAlert:
                    string alertExtended = trackedDeviceAlert.ToString().ToUpperInvariant();
                    return localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_" + alertExtended);

                case TriggerEventType.CounterChange:
                    string counterString = localizer.Localize("MAILNOTIFY_NOTIFICATION_ACTION_COUNTER");
                    return $"{descriptionTemplate} {counterString} {WebUtility.HtmlEncode(value)}";

                case TriggerEventType.FirmwareChange:
                    string firmwareString = localizer.Localize("MAILNOTIFY_NOTIFICATION_ACTION_FIRMWARE");
                    return $"{descriptionTemplate} {firmwareString} {WebUtility.HtmlEncode(value)}";

                case TriggerEventType.TonerChange:
                    string TonerString = localizer.Localize("MAILNOTIFY_NOTIFICATION_ACTION_TONER");
                    return $"{descriptionTemplate} {TonerString} {WebUtility.HtmlEncode(value)}";
                case TriggerEventType.ConsumablesStatusPrediction:
                    return GetPredictionDescription(deviceId, template.Trigger.PropertyName, template.Trigger.TriggerValue, localizer);
                default:
                    return result;
            }
        }

        /// <summary>
        /// Loads the latest toner data once per call. A single-colour prediction property gives one
        /// line, and any other property lists several colours as br-separated lines that each show
        /// the predicted day and then the level.
        /// </summary>
        private string GetPredictionDescription(string deviceId, TrackedProperty property, string trigerValue, ILanguageLocalizer localizer)
        {
            var consumables = _deviceDataAccess.Value.GetLastDeviceToners(deviceId);
            switch (property)
            {
                case TrackedProperty.BlackLevelPrediction:
                    return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACKTONERLEVELPREDICTION"), consumables.BlackExchangePredictedDay, consumables.Black);
                case TrackedProperty.CyanLevelPrediction:
                    return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYANTONERLEVELPREDICTION"), consumables.CyanExchangePredictedDay, consumables.Cyan);
                case TrackedProperty.YellowLevelPrediction:
                    return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOWTONERLEVELPREDICTION"), consumables.YellowExchangePredictedDay, consumables.Yellow);
                case TrackedProperty.MagentaLevelPrediction:
                    return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTATONERLEVELPREDICTION"), consumables.MagentaExchangePredictedDay, consumables.Magenta);
                default:
                    int percentage;
                    var builder = new StringBuilder("<br>");
                    string tonerLevelPrediction;
                    // A trigger value that is missing or not a number lists all four colours
                    // without any filtering.
                    if (!int.TryParse(trigerValue, out percentage))
                    {
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACKTONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.BlackExchangePredictedDay, consumables.Black);
                        builder.Append("<br>");
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYANTONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.CyanExchangePredictedDay, consumables.Cyan);
                        builder.Append("<br>");
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOWTONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.YellowExchangePredictedDay, consumables.Yellow);
                        builder.Append("<br>");
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTATONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.MagentaExchangePredictedDay, consumables.Magenta);
                        return builder.ToString();
                    }
                    // Each colour is added only when its compared value is strictly below the
                    // parsed threshold. For example, with a threshold of 20, a colour predicted
                    // for day 15 is listed and one for day 20 is not.
                    if (consumables.BlackExchangePredictedDay < percentage)
                    {
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACKTONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.BlackExchangePredictedDay, consumables.Black);
                        builder.Append("<br>");
                    }
                    if (consumables.CyanExchangePredictedDay < percentage)
                    {
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYANTONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.CyanExchangePredictedDay, consumables.Cyan);
                        builder.Append("<br>");
                    }
                    if (consumables.YellowExchangePredictedDay < percentage)
                    {
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOWTONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.YellowExchangePredictedDay, consumables.Yellow);
                        builder.Append("<br>");
                    }
                    if (consumables.MagentaExchangePredictedDay < percentage)
                    {
                        tonerLevelPrediction = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTATONERLEVELPREDICTION");
                        builder.AppendFormat(tonerLevelPrediction, consumables.MagentaExchangePredictedDay, consumables.Magenta);
                    }
                    // The last colour added is not followed by a br tag. When no colour passes its
                    // check, the result is just the opening br.
                    return builder.ToString();
            }
        }

        /// <summary>
        /// A null or empty id list returns an empty string without loading any properties.
        /// Otherwise it builds one paragraph with a br-prefixed line per id, keeping the given
        /// order and repeating duplicates. Id 5012, for example, gives the label
        /// LBL_DEVICE_SETTINGS_PROPERTY_5012 followed by the encoded serial number. An id with no
        /// case still gets its label, with an empty value.
        /// </summary>
        protected string GetDevicePropertiesDescription(string deviceId, int[] devicePropertiesIds, ILanguageLocalizer localizer)
        {
            if (devicePropertiesIds == null || devicePropertiesIds.Length == 0) return "";
            var builder = new StringBuilder("<p>");
            var properties = _deviceDataAccess.Value.GetDeviceProperties(deviceId);

            foreach (var devicePropertiesId in devicePropertiesIds)
            {
                var propertyValue = string.Empty;
                switch (devicePropertiesId)
                {
                    // Both ids show the model name.
                    case 4001:
                    case 5003:
                        propertyValue = properties.BaseInfo.ModelName;
                        break;

                    case 5002:
                        propertyValue = properties.BaseInfo.SysLocation;
                        break;

                    case 5010:
                        // The total memory is divided by 1024, so 2048 is shown as 2. A null total
                        // gives an empty value.
                        var memory = properties.Memory.TotalMemory / 1024;
                        propertyValue = memory?.ToString() ?? string.Empty;
                        break;

                    case 5012:
                        propertyValue = properties.BaseInfo.SerialNumber;
                        break;

                    case 5013:
                        propertyValue = properties.BaseInfo.AssetNumber;
                        break;

                    case 5015:
                        propertyValue = properties.Firmware.EngineFirmware;
                        break;

                    case 5014:
                        propertyValue = properties.Firmware.SystemFirmware;
                        break;

                    case 5016:
                        propertyValue = properties.BaseInfo.MacAddress;
                        break;

                    case 5020:
                        propertyValue = properties.Firmware.FaxSystemFirmware;
                        break;

                    case 5021:
                        propertyValue = properties.BaseInfo.HostName;
                        break;

                    case 5040:
                        propertyValue = properties.BaseInfo.EquipmentId;
                        break;

                    case 5041:
                        propertyValue = properties.BaseInfo.BrandName;
                        break;

                    case 5042:
                        propertyValue = properties.BaseInfo.Description;
                        break;

                    case 5070:
                        propertyValue = properties.BaseInfo.IpAddress;
                        break;

                    case 5036:
                        // The counters are queried each time this id appears in the list. A null
                        // total gives an empty value.
                        var counters = _deviceDataAccess.Value.GetDeviceCounters(deviceId);
                        var total = counters.TotalTotal;

                        propertyValue = total == null ? "" : total.ToString();
                        break;
                }

                builder.AppendLine("<br>" + localizer.Localize($"LBL_DEVICE_SETTINGS_PROPERTY_{devicePropertiesId}") + ": " +
                                   WebUtility.HtmlEncode(propertyValue));
            }

            builder.Append("</p>");
            return builder.ToString();
        }

        /// <summary>
        /// Non-alert notifications are Info without querying the alerts. Otherwise it matches the
        /// device's current alerts the same way as the subject does, but an alert with no match
        /// leaves the severity at None.
        /// </summary>
        private NotificationImportance GetNotificationImportance(TrackedDeviceAlert trackedDeviceAlert, string deviceId, bool isAlertNotification)
        {
            if (!isAlertNotification)
            {
                return NotificationImportance.Info;
            }

            // get actual device's alert state
            var alerts = alertDataAccess.Get(deviceId, 15);

            var converter = new AlertConverter();

            AlertSeverityLevel severity = AlertSeverityLevel.None;

            foreach (DeviceAlert alert in alerts)
            {
                var trackedDeviceAlert1 = converter.ConvertToTrackedDeviceAlert(alert);
                if (trackedDeviceAlert1 == trackedDeviceAlert)
                {
                    severity = ((CurrentDeviceAlert)alert).SeverityLevel;
                    break;
                }
            }

            // ActionRequired maps to High, and CriticalError and Error map to Medium. Warning,
            // None and any other level map to Info.
            switch (severity)
            {
                case AlertSeverityLevel.ActionRequired:
                    return NotificationImportance.High;

                case AlertSeverityLevel.CriticalError:
                case AlertSeverityLevel.Error:
                    return NotificationImportance.Medium;

                default:
                    return NotificationImportance.Info;
            }
        }
    }
}
