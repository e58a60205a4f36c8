/*
 * Builds and sends notification e-mails for one device, and optionally a stored inbox
 * notification, from a notification template task. SendEmail first looks up the device and works
 * out the tracked alert and condition subtype from the template's trigger. If the template asks
 * for one, it stores an inbox notification. It then builds a localized subject and an HTML body
 * and hands them to the e-mail sender. The body comes from one of two HTML templates; each
 * placeholder key is resolved on demand by a callback that reads current alerts, properties,
 * toners and counters from the data-access services. Failures while storing the inbox notification
 * or sending the mail are logged, not returned.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.Communication;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Email.Enum;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using VELRITIX.Utility.DomainModel.Notifications.Service;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.Service;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.Tasks.Base;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Tasks.Base;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using EventAlert = VELRITIX.Utility.DomainModel.Device.Alerts.Enum.AlertCode;
using ServiceName = OBROVIK.Utility.DomainModel.Service.ServiceName;

namespace VELRITIX.Worker.Notifications.Services;

public class NotificationsWorkerService : INotificationsWorkerService
{
    /// <summary>
    /// Every dependency is a Lazy taken from the IoC container, so nothing is resolved until its
    /// first .Value access inside a call; the container must be set up before any method that reads
    /// these fields runs.
    /// </summary>
    private readonly Lazy<ILogger<NotificationsWorkerService>> _logger = IoC.Instance().GetLazy<ILogger<NotificationsWorkerService>>();
    private readonly Lazy<IEmailSender> _emailSender = IoC.Instance().GetLazy <IEmailSender>();
    private readonly Lazy<IRegistryClient> _registryClient = IoC.Instance().GetLazy<IRegistryClient>();
    private readonly Lazy<INotificationDataAccess> _notificationDataAccess = IoC.Instance().GetLazy<INotificationDataAccess>();
    private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
    private readonly Lazy<IDeviceRegistrationDataAccess> _deviceRegistrationDataAccess = IoC.Instance().GetLazy<IDeviceRegistrationDataAccess>();
    private readonly Lazy<ILocalizer> _localizer = IoC.Instance().GetLazy<ILocalizer>();
    private readonly Lazy<IDeviceAlertDataAccess> _deviceAlertDataAccess = IoC.Instance().GetLazy<IDeviceAlertDataAccess>();
    private readonly Lazy<IResourceManager> _resourcesManager = IoC.Instance().GetLazy<IResourceManager>();
    /// <summary>
    /// Shortcut for the alert data access; it resolves the same lazy instance as
    /// _deviceAlertDataAccess.Value, which some methods use directly.
    /// </summary>
    private IDeviceAlertDataAccess DeviceAlertDataAccess => _deviceAlertDataAccess.Value;

    /// <summary>
    /// Both HTML templates are static, so they are read once when the type is first used and shared
    /// by every instance; the plain one serves every trigger except AlertSeverity.
    /// </summary>
    private static readonly string NotificationTemplate = LoadTemplate("Resources.NotificationTemplate.html");
    private static readonly string NotificationTemplateAlert = LoadTemplate("Resources.NotificationTemplateAlert.html");

    /// <summary>
    /// default ctor
    /// </summary>
    public NotificationsWorkerService()
    {
    }

    /// <summary>
    /// Reads a named resource from the assembly that holds this class, so the template files must
    /// ship inside that assembly under these names.
    /// </summary>
    private static string LoadTemplate(string resourceName)
    {
        return Utils.LoadResource(typeof(NotificationsWorkerService).GetTypeInfo().Assembly, resourceName);
    }

    /// <summary>
    /// sending notification email (and inbox notification) for the device
    /// </summary>
    /// <param name="template">notification template</param>
    /// <param name="deviceId">device id</param>
    /// <returns>action result</returns>
    public OperationStatusInfo SendEmail(NotificationTemplateTaskData template, string deviceId)
    {
        // A null template ends the call before any device lookup, so no inbox entry or e-mail is
        // produced.
        if (template == null)
        {
            // The device id passes through LogProtector.Hash before being logged, here and in
            // every other log line of this class.
            _logger.Value.LogError("Notification emails weren`t sent for device [" + LogProtector.Hash(deviceId) + "]. Message is invalid.");
            // 600 - NotificationMessageIsInvalid
            return OperationStatusInfo.NotificationMessageIsInvalid;
        }

        // The lookup takes an array of ids; only one is passed, and only the first result is used
        // below.
        var devices = _deviceDataAccess.Value.GetDeviceBaseInfoLight(new[] { deviceId });
        if (devices == null || devices.Count == 0)
        {
            _logger.Value.LogError("Notification emails weren`t sent. Device [" + LogProtector.Hash(deviceId) + "] not found.");
            // 601 - NotificationDeviceNotFound
            return OperationStatusInfo.NotificationDeviceNotFound;
        }

        var device = devices[0];
        // Both values start as Unknown and stay that way for triggers that match neither branch
        // below, such as a property trigger on Other or Alert.
        var trackedDeviceAlert = TrackedDeviceAlert.Unknown;
        var subType = DeviceNotificationConditionType.Unknown;

        // AlertSeverity and AlertSeverityV4 count as severity triggers; this flag later decides
        // whether GetNotificationImportance looks up a severity at all.
        var isAlertSeverity = template.Trigger.TriggerEvent == TriggerEventType.AlertSeverity
                           || template.Trigger.TriggerEvent == TriggerEventType.AlertSeverityV4;
        if ((template.Trigger.TriggerEvent == TriggerEventType.Alert ||
             template.Trigger.TriggerEvent == TriggerEventType.AlertV4 ||
             isAlertSeverity)
             && !string.IsNullOrWhiteSpace(template.Trigger.TriggerValue))
        {
            // Enum.Parse throws if the trigger value names no TrackedDeviceAlert member. That
            // exception is not caught here, so it leaves SendEmail before anything is stored or
            // sent.
            trackedDeviceAlert = (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), template.Trigger.TriggerValue);
            // The alert's member name is parsed again as a DeviceNotificationConditionType, so
            // every tracked alert that can appear here needs a condition-type member with the same
            // name.
            subType = (DeviceNotificationConditionType)Enum.Parse(typeof(DeviceNotificationConditionType), trackedDeviceAlert.ToString());
        }
        else if (template.Trigger.PropertyName != TrackedProperty.Other
                 && template.Trigger.PropertyName != TrackedProperty.Alert)
        {
            // Property triggers map by name too: the TrackedProperty member name must exist in
            // DeviceNotificationConditionType, or Enum.Parse throws outside any try block.
            subType = (DeviceNotificationConditionType)Enum.Parse(typeof(DeviceNotificationConditionType), template.Trigger.PropertyName.ToString());
        }

        // The inbox notification is written before the e-mail is built, and in its own try block,
        // so a failure here does not stop the e-mail.
        if (template.IsInbox)
        {
            try
            {
                CreateDeviceInboxNotification(template, device, subType, trackedDeviceAlert, isAlertSeverity);
            }
            catch (Exception e)
            {
                _logger.Value.LogError($@"Failed to create device notifications for users, device [{LogProtector.Hash(deviceId)}]: {e}");
            }
        }
        try
        {
            // Texts are localized for the culture of the current thread, not for the recipients.
            var localizer = _localizer.Value.Get(System.Globalization.CultureInfo.CurrentCulture.Name);
            // The type label key is built from the trigger event name in upper case; for example,
            // trigger event BlackCounterLimit becomes
            // MAILNOTIFY_NOTIFICATION_TYPE_BLACKCOUNTERLIMIT.
            var notificationType = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_" + template.Trigger.TriggerEvent.ToString().ToUpperInvariant());
            var subject = BuildEmailSubject(template, device, trackedDeviceAlert, notificationType, subType, localizer);
            var body = BuildEmailBody(template, device, trackedDeviceAlert, notificationType, localizer);

            // Recipients are required, because ToArray on a null list would throw and be caught
            // below; ReplyTo may be null and then stays null.
            var emailModel = new EmailModel
            {
                SendToAddresses = template.Recipients.ToArray(),
                ReplyToAddresses = template.ReplyTo?.ToArray(),
                Subject = subject,
                Body = body,
                IsBodyHtml = true
            };

            _logger.Value.LogDebug($"Sending email messages to {emailModel.SendToAddresses.Length} recepients. Subject - {emailModel.Subject}");
            // Any exception from building or sending is logged by the catch below, and the method
            // still reports NoError.
            _emailSender.Value.Send(emailModel, null);
            _logger.Value.LogDebug($"Email messages to {emailModel.SendToAddresses.Length} recepients with subject - {emailModel.Subject} were sent");
        }
        catch (Exception e)
        {
            _logger.Value.LogError($"Failed to send email for device [{LogProtector.Hash(deviceId)}]: {e}");
        }

        // Reached whether or not the inbox entry or the e-mail succeeded; only a null template or
        // a missing device yield other statuses.
        return OperationStatusInfo.NoError;
    }

    /// <summary>
    /// Stores one DeviceNotification for the device. Account-counter triggers get a detailed
    /// message with six positional arguments; every other trigger gets a generic condition message
    /// with one argument.
    /// </summary>
    private void CreateDeviceInboxNotification(NotificationTemplateTaskData template, DeviceBaseInfoLight device, DeviceNotificationConditionType subType, TrackedDeviceAlert trackedDeviceAlert, bool isAlertSeverity)
    {
        if (template.Trigger.TriggerEvent == TriggerEventType.AccountCounterLimit)
        {
            // The light device record has no host name, so the full base info is read; if it is
            // null, no inbox notification is stored for this trigger.
            var deviceBaseInfo = _deviceDataAccess.Value.GetDeviceBaseInfo(device.DeviceId);
            if (deviceBaseInfo != null)
            {
                var notificationDataAccess = _notificationDataAccess.Value;
                // MessageArgs are positional, so their order has to match the placeholders of the
                // LBL-NOTIFICATION_ACCOUNT_COUNTER_DETAILS resource: model, IP, host name, account
                // name, account id, then the condition label.
                var deviceNotification = new DeviceNotification()
                {
                    Importance = GetNotificationImportance(trackedDeviceAlert, device.DeviceId, isAlertSeverity),
                    DeviceId = device.DeviceId,
                    ModelName = device.ModelName,
                    SerialNumber = device.SerialNumber,
                    DeviceIpAddress = device.IpAddress,
                    EventType = template.Trigger.TriggerEvent,
                    SubEventType = subType,
                    Title = template.Name,
                    Message = "LBL-NOTIFICATION_ACCOUNT_COUNTER_DETAILS",
                    MessageArgs = new MessageArg[]
                    {
                        new MessageArg { Value = device.ModelName },
                        new MessageArg { Value = device.IpAddress },
                        new MessageArg { Value = deviceBaseInfo.HostName },
                        new MessageArg { Value = template.AccountName },
                        new MessageArg { Value = template.AccountId },
                        new MessageArg { Value = "LBL-NOTIFICATION_" + subType.ToString().ToUpper(), IsResourceKey = true }
                    }
               };

                // This is the only write for the account-counter branch; nothing is stored if
                // deviceBaseInfo was null.
                notificationDataAccess.AddNotification(deviceNotification);
            }
        }
        else
        {
            // Every trigger other than AccountCounterLimit takes this branch, including triggers
            // whose subtype stayed Unknown, which then yields the key LBL-NOTIFICATION_UNKNOWN.
            var notificationDataAccess = _notificationDataAccess.Value;
            // The single argument is marked IsResourceKey, so the condition label is a resource
            // key built from the subtype name in upper case rather than literal text.
            var deviceNotification = new DeviceNotification()
            {
                Importance = GetNotificationImportance(trackedDeviceAlert, device.DeviceId, isAlertSeverity),
                DeviceId = device.DeviceId,
                ModelName = device.ModelName,
                SerialNumber = device.SerialNumber,
                DeviceIpAddress = device.IpAddress,
                EventType = template.Trigger.TriggerEvent,
                SubEventType = subType,
                Title = template.Name,
                Message = "LBL-NOTIFICATION_DEVICE_CONDITION_DETAILS",
                MessageArgs = new MessageArg[]
                {
                    new MessageArg { Value = "LBL-NOTIFICATION_" + subType.ToString().ToUpper(), IsResourceKey = true }
                }
            };

            // Errors from this call propagate to the try block in SendEmail, which logs them.
            notificationDataAccess.AddNotification(deviceNotification);
        }
    }

    /// <summary>
    /// Only the AlertSeverity trigger (not AlertSeverityV4) gets the alert-detected subject with a
    /// severity and condition label; every other trigger gets the plain subject of type and model
    /// name.
    /// </summary>
    protected string BuildEmailSubject(NotificationTemplateTaskData template, DeviceBaseInfoLight device, TrackedDeviceAlert trackedDeviceAlert,
                                       string notificationType, DeviceNotificationConditionType conditionType, ILanguageLocalizer localizer)
    {
        if (template.Trigger.TriggerEvent == TriggerEventType.AlertSeverity)
        {
            // Reads the device's alerts with the argument 15 and takes the severity of the first
            // one that converts to the tracked alert; if none matches, the severity stays Info.
            var currentAlerts = DeviceAlertDataAccess.Get(device.DeviceId, 15);
            var alertConverter = new AlertConverter();
            var severity = AlertSeverityLevel.Info;
            foreach (var deviceAlert in currentAlerts)
            {
                if (alertConverter.ConvertToTrackedDeviceAlert(deviceAlert) == trackedDeviceAlert)
                {
                    // The cast assumes every returned alert is a CurrentDeviceAlert; any other
                    // type would throw an InvalidCastException, which SendEmail catches and logs.
                    severity = ((CurrentDeviceAlert)deviceAlert).SeverityLevel;
                    break;
                }
            }

            // Format arguments are, in order: type label, severity label such as
            // MAILNOTIFY_NOTIFICATION_ALERTSEVERITY_INFO, condition label, model name; the subject
            // resource must use placeholders {0} to {3}.
            return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_SUBJECT_ALERTDETECTED"), notificationType, localizer.Localize("MAILNOTIFY_NOTIFICATION_ALERTSEVERITY_" + severity.ToString().ToUpper()), localizer.Localize("LBL-NOTIFICATION_" + conditionType.ToString().ToUpper()), device.ModelName);
        }
        // The plain subject resource takes {0} type label and {1} model name.
        return string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_SUBJECT"), notificationType, device.ModelName);
    }

    /// <summary>
    /// Fills the chosen HTML template by letting Utils.TemplateReplace call back with each
    /// placeholder key; each case below returns that key's replacement text, and unknown keys fall
    /// back to their localized text.
    /// </summary>
    protected string BuildEmailBody(NotificationTemplateTaskData template, DeviceBaseInfoLight device, TrackedDeviceAlert trackedDeviceAlert, string notificationType, ILanguageLocalizer localizer)
    {
        // The link host is taken from the registry's WebApi endpoint and replaced by the name DNS
        // returns for it; both calls block on .Result, and a failure throws to SendEmail's catch,
        // so no mail is sent.
        var serviceEndpoint = _registryClient.Value.GetService(ServiceName.WebApi).Result.ServiceEndpoint;
        var hostEntry = Dns.GetHostEntryAsync(serviceEndpoint.Host).Result;
        var deviceUrl = $"{serviceEndpoint.Scheme}://{hostEntry.HostName}:{serviceEndpoint.Port}/#/main/properties/{device.DeviceId}/general";
        // A missing time parameter gives 0 seconds, so an Unresolved trigger then reports 0
        // minutes and the current time.
        long timeStampSeconds = template.Trigger.TriggerParams?.time?.time ?? 0;

        return Utils.TemplateReplace(
            template.Trigger.TriggerEvent == TriggerEventType.AlertSeverity ?
            NotificationTemplateAlert :
            NotificationTemplate,
            (key) => {
                switch (key)
                {
                    case "DEVICE_URL":
                        return deviceUrl;
                    case "SERIAL_NUMBER":
                        // Device text is HTML-encoded here, while localized strings and the URL
                        // are inserted as they are.
                        return WebUtility.HtmlEncode(device.SerialNumber);
                    case "MODEL_NAME":
                        return WebUtility.HtmlEncode(device.ModelName);
                    case "NOTIFICATION_TYPE":
                        return notificationType;
                    case "NOTIFICATION_EVENT":
                        return BuildEventDescription(device.DeviceId, template, trackedDeviceAlert, localizer);
                    case "TRIGGER_SETTING":
                        // Toner-prediction triggers show no trigger setting, because their event
                        // description already carries the figures.
                        if (template.Trigger.TriggerEvent == TriggerEventType.TonerLevelPrediction)
                            return "";

                        string value = string.Empty;
                        switch (template.Trigger.TriggerSetting)
                        {
                            case TriggerSettings.Once:
                                value = localizer.Localize("MAILNOTIFY_NOTIFICATION_OCCURRED");
                                break;

                            case TriggerSettings.Times:
                                // Occurrences is read without a null check, so a Times trigger
                                // needs TriggerParams.occurence set.
                                value = string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_OCCURRED_TIMES"), template.Trigger.TriggerParams.occurence.occurrence);
                                break;

                            case TriggerSettings.Unresolved:
                                // Seconds become whole minutes by integer division; for example,
                                // 900 seconds gives 15 and 150 seconds gives 2.
                                value = string.Format(localizer.Localize("MAILNOTIFY_NOTIFICATION_REMAINS_UNRESOLVED"), timeStampSeconds / 60);
                                break;

                            default:
                                // Any other setting localizes the literal key TRIGGER_SETTING.
                                value = localizer.Localize(key);
                                break;
                        }

                        // For PrinterInError, the sub-summary of the first current alert coded
                        // ExceptionDetected or OutputTrayOverload that has one is appended after a
                        // dash.
                        if (trackedDeviceAlert == TrackedDeviceAlert.PrinterInError)
                        {
                            var alerts = _deviceAlertDataAccess.Value.GetCurrentDeviceAlerts(device.DeviceId);
                            var alert = alerts.FirstOrDefault(a => (a.Code == EventAlert.ExceptionDetected || a.Code == EventAlert.OutputTrayOverload) && a.SubSummary != null);
                            if (alert?.SubSummary != null)
                            {
                                value += $@" - {localizer.Localize($"SUB_SUMMARY_{alert.SubSummary.Value}")}";
                            }
                        }

                        return value;
                    case "DATE":
                        // For Unresolved triggers, the date shown is when the condition began: now
                        // minus the trigger time in seconds, in local time with the default
                        // format.
                        if (template.Trigger.TriggerSetting == TriggerSettings.Unresolved)
                        {
                            return DateTime.Now.AddSeconds(-timeStampSeconds).ToString();
                        }
                        return DateTime.Now.ToString();
                    case "DEVICE_PROPERTIES":
                        return GetDevicePropertiesDescription(device.DeviceId, template.DeviceProperties, localizer);
                    case "OPERATION_PANEL":
                        StringBuilder messages = new StringBuilder();
                        var props = _deviceDataAccess.Value.GetDeviceProperties(device.DeviceId);
                        // Each panel message goes on its own line after a <br>, HTML-encoded; no
                        // messages or no properties give an empty string.
                        if (props != null && props.PanelMessages != null && props.PanelMessages.Count() > 0)
                        {
                            foreach (var message in props.PanelMessages)
                            {
                                messages.AppendLine($"<br>{WebUtility.HtmlEncode(Convert.ToString(message))}");
                            }
                        }
                        return messages.ToString();
                    case "CURRENT_ERRORS":
                        var brandName = _deviceRegistrationDataAccess.Value.GetDeviceBrandName(device.DeviceId);
                        // Each alert is wrapped in a view model with the device's brand name; a
                        // null alert list yields an empty string, while an empty list yields an
                        // empty StringBuilder result.
                        var alertList = DeviceAlertDataAccess.GetFullCurrentDeviceAlerts(device.DeviceId)?
                                                      .Select(a => new DeviceAlertViewModel(a, brandName))
                                                      .ToList();
                        if (alertList != null)
                        {
                            var sb = new StringBuilder();

                            for (int i = 0; i < alertList.Count; i++)
                            {
                                var d = alertList[i];
                                // Messages marked as already localized are only HTML-encoded; the
                                // others are treated as resource keys and localized.
                                string message = d.IsLocalizedMessage ? WebUtility.HtmlEncode(d.AlertMessage) : localizer.Localize(d.AlertMessage);
                                if (d.AlertMessageParameter != null)
                                {
                                    // A present parameter is substituted into the message's
                                    // {0}-style placeholders.
                                    message = string.Format(message, d.AlertMessageParameter);
                                }
                                if (d.SubSummary != null)
                                {
                                    var subSummaryKey = $"SUB_SUMMARY_{d.SubSummary.Value}";
                                    var subSummaryValue = localizer.Localize(subSummaryKey);
                                    // The sub-summary is appended only when localizing its key
                                    // returns text different from the key itself.
                                    if (subSummaryKey != subSummaryValue)
                                    {
                                        message += $@" - {subSummaryValue}";
                                    }
                                }
                                var advice = localizer.Localize(d.TroubleshootingMessage);
                                // Entries are numbered from 1, and each is followed by its
                                // localized troubleshooting advice on the next line.
                                sb.AppendLine($"<br>{i+1}. {message}");
                                sb.AppendLine($"<br>{localizer.Localize("MAILNOTIFY_NOTIFICATION_ADVICE")}: {advice}");
                            }

                            return sb.ToString();
                        }
                        return string.Empty;
                    case "ACCOUNT_DETAILS":
                        // No counter names means no account section at all, not even account id
                        // and name.
                        if (template.AccountCounterNames == null || template.AccountCounterNames.Count() == 0)
                            return string.Empty;

                        StringBuilder builder = new StringBuilder();
                        builder.Append("</p>");

                        builder.AppendLine($"<b>{localizer.Localize("MAILNOTIFY_NOTIFICATION_ACCOUNT_ID")}:</b> {WebUtility.HtmlEncode(Convert.ToString(template.AccountId))}");
                        builder.AppendLine($"<br><b>{localizer.Localize("MAILNOTIFY_NOTIFICATION_ACCOUNT_NAME")}:</b> {WebUtility.HtmlEncode(Convert.ToString(template.AccountName))}");
                        builder.Append("</p>");

                        // The status, value and limit arrays are indexed in parallel with
                        // AccountCounterNames, so each must have at least as many items or an
                        // IndexOutOfRangeException is thrown.
                        for (int i = 0; i < template.AccountCounterNames.Count(); i++)
                        {
                            // Status text "4" selects the counter-limit label; any other status
                            // selects the warning-level label.
                            string status = template.AccountCounterStatus[i] == "4" ? "LBL-NOTIFICATION_COUNTERLIMIT" : "LBL-NOTIFICATION_WARNINGLEVEL";

                            builder.Append("</p>");
                            // The counter name is localized through the wizard key prefix, while
                            // the counter value and limit are written as they are, without
                            // encoding.
                            builder.AppendLine($"<br><b>{localizer.Localize("MAILNOTIFY_NOTIFICATION_COUNTER_NAME")}:</b> {localizer.Localize("LBL_WIZARD-NOTIFICATION-ACC-COUNTER_" + template.AccountCounterNames[i])}");
                            builder.AppendLine($"<br><b>{localizer.Localize("MAILNOTIFY_NOTIFICATION_COUNTER_VALUE")}:</b> {template.AccountCounterValues[i]}");
                            builder.AppendLine($"<br><b>{localizer.Localize("MAILNOTIFY_NOTIFICATION_COUNTER_LIMIT")}:</b> {template.AccountCounterLimits[i]}");
                            builder.AppendLine($"<br><b>{localizer.Localize("MAILNOTIFY_NOTIFICATION_COUNTER_STATUS")}:</b> {localizer.Localize(status)}");
                            builder.Append("</p>");
                        }

                        return builder.ToString();

                    default:
                        return localizer.Localize(key);
                }
            });
    }

    /// <summary>
    /// Builds the text behind the NOTIFICATION_EVENT placeholder. Alert triggers name the tracked
    /// alert, counter, firmware and toner-limit triggers combine the property label, an action
    /// label and the trigger value, and toner prediction is delegated; other events, including the
    /// V4 variants, give an empty string.
    /// </summary>
    private string BuildEventDescription(string deviceId, NotificationTemplateTaskData template,
                                         TrackedDeviceAlert alert, ILanguageLocalizer localizer)
    {
        string eventDesccription = string.Empty;
        var triggerValue = template.Trigger.TriggerValue;
        // Computed for every event, but used only by the counter, firmware and toner-limit cases;
        // for example, property BlackCartridgeRemain gives key
        // MAILNOTIFY_NOTIFICATION_TYPE_BLACKCARTRIDGEREMAIN.
        var type = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_" + template.Trigger.PropertyName.ToString().ToUpperInvariant());

        switch (template.Trigger.TriggerEvent)
        {
            case TriggerEventType.Alert:
            case TriggerEventType.AlertSeverity:
                var alertKey = alert.ToString().ToUpperInvariant();
                return localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_" + alertKey);
            case TriggerEventType.BlackCounterLimit:
                var action_black_counter = localizer.Localize("MAILNOTIFY_NOTIFICATION_ACTION_COUNTER");
                // For example, type label L, action label A and trigger value 5000 give "L A
                // 5000".
                return $"{type} {action_black_counter} {triggerValue}";
            case TriggerEventType.DeviceFirmware:
                var action_firmware = localizer.Localize("MAILNOTIFY_NOTIFICATION_ACTION_FIRMWARE");
                return $"{type} {action_firmware} {triggerValue}";
            case TriggerEventType.TonerLevelLimit:
                var action_toner = localizer.Localize("MAILNOTIFY_NOTIFICATION_ACTION_TONER");
                return $"{type} {action_toner} {triggerValue}";
            case TriggerEventType.TonerLevelPrediction:
                return GetTonerLevelPredictionDescription(deviceId, template.Trigger.PropertyName, template.Trigger.TriggerValue, localizer);
            case TriggerEventType.AccountCounterLimit:
                return localizer.Localize("MAILNOTIFY_NOTIFICATION_ACTION_ACCOUNTCOUNTER");
            default:
                break;
        }

        return eventDesccription;
    }

    /// <summary>
    /// Describes predicted toner replacement from the device's latest toner record. A specific
    /// cartridge property gives that cartridge's line, and any other property lists cartridges for
    /// the day threshold in the trigger value. Each resource is formatted with {0} predicted day
    /// and {1} level.
    /// </summary>
    private string GetTonerLevelPredictionDescription(string deviceId,
                                                                      TrackedProperty propertyName,
                                                                      string triggerValue,
                                                                      ILanguageLocalizer localizer)
    {
        // The toner record is used without a null check, so a device with no toner data throws
        // here; SendEmail's catch logs it.
        var tonerInfo = _deviceDataAccess.Value.GetLastDeviceToners(deviceId);

        switch (propertyName)
        {
            case TrackedProperty.BlackCartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACKTONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.BlackExchangePredictedDay, tonerInfo.Black);
                }
            case TrackedProperty.CyanCartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYANTONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.CyanExchangePredictedDay, tonerInfo.Cyan);
                }
            case TrackedProperty.YellowCartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOWTONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.YellowExchangePredictedDay, tonerInfo.Yellow);
                }
            case TrackedProperty.MagentaCartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTATONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.MagentaExchangePredictedDay, tonerInfo.Magenta);
                }
            case TrackedProperty.Black2CartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACK2TONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.Black2ExchangePredictedDay, tonerInfo.Black2);
                }
            case TrackedProperty.Cyan2CartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYAN2TONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.Cyan2ExchangePredictedDay, tonerInfo.Cyan2);
                }
            case TrackedProperty.Yellow2CartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOW2TONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.Yellow2ExchangePredictedDay, tonerInfo.Yellow2);
                }
            case TrackedProperty.Magenta2CartridgeRemain:
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTA2TONERLEVELPREDICTION");
                    return string.Format(message, tonerInfo.Magenta2ExchangePredictedDay, tonerInfo.Magenta2);
                }
            default:
                // The fallback output starts with <br> and separates lines with <br>; the same
                // eight cartridges appear in a fixed order.
                StringBuilder anyResult = new StringBuilder("<br>");
                int anyDays;

                // A trigger value that is not an integer, for example empty text, lists all eight
                // cartridges regardless of their predicted day.
                if (!int.TryParse(triggerValue, out anyDays))
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACKTONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.BlackExchangePredictedDay, tonerInfo.Black);
                    anyResult.Append("<br>");

                    message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYANTONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.CyanExchangePredictedDay, tonerInfo.Cyan);
                    anyResult.Append("<br>");

                    message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOWTONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.YellowExchangePredictedDay, tonerInfo.Yellow);
                    anyResult.Append("<br>");

                    message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTATONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.MagentaExchangePredictedDay, tonerInfo.Magenta);
                    anyResult.Append("<br>");

                    message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACK2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Black2ExchangePredictedDay, tonerInfo.Black2);
                    anyResult.Append("<br>");

                    message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYAN2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Cyan2ExchangePredictedDay, tonerInfo.Cyan2);
                    anyResult.Append("<br>");

                    message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOW2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Yellow2ExchangePredictedDay, tonerInfo.Yellow2);
                    anyResult.Append("<br>");

                    message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTA2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Magenta2ExchangePredictedDay, tonerInfo.Magenta2);

                    return anyResult.ToString();
                }

                // With an integer threshold, only cartridges whose predicted day is strictly less
                // are listed; for example, with threshold 10, black at 7 is listed, while cyan at
                // 10 and yellow at 12 are not.
                if (tonerInfo.BlackExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACKTONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.BlackExchangePredictedDay, tonerInfo.Black);
                    anyResult.Append("<br>");
                }

                if (tonerInfo.CyanExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYANTONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.CyanExchangePredictedDay, tonerInfo.Cyan);
                    anyResult.Append("<br>");
                }

                if (tonerInfo.YellowExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOWTONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.YellowExchangePredictedDay, tonerInfo.Yellow);
                    anyResult.Append("<br>");
                }

                if (tonerInfo.MagentaExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTATONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.MagentaExchangePredictedDay, tonerInfo.Magenta);
                    anyResult.Append("<br>");
                }

                if (tonerInfo.Black2ExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_BLACK2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Black2ExchangePredictedDay, tonerInfo.Black2);
                    anyResult.Append("<br>");
                }

                if (tonerInfo.Cyan2ExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_CYAN2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Cyan2ExchangePredictedDay, tonerInfo.Cyan2);
                    anyResult.Append("<br>");
                }

                if (tonerInfo.Yellow2ExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_YELLOW2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Yellow2ExchangePredictedDay, tonerInfo.Yellow2);
                    anyResult.Append("<br>");
                }

                if (tonerInfo.Magenta2ExchangePredictedDay < anyDays)
                {
                    string message = localizer.Localize("MAILNOTIFY_NOTIFICATION_TYPE_MAGENTA2TONERLEVELPREDICTION");
                    anyResult.AppendFormat(message, tonerInfo.Magenta2ExchangePredictedDay, tonerInfo.Magenta2);
                }

                // If no cartridge falls below the threshold, the result is just the leading <br>.
                return anyResult.ToString();
        }
    }

    /// <summary>
    /// Renders the chosen property ids as one HTML paragraph of localized name and encoded value
    /// lines, from a single property read; a null or empty id list gives an empty string.
    /// </summary>
    protected string GetDevicePropertiesDescription(string deviceId, int[] devicePropertiesIds, ILanguageLocalizer localizer)
    {
        if (devicePropertiesIds == null || devicePropertiesIds.Length == 0)
        {
            return "";
        }

        StringBuilder result = new StringBuilder("<p>");

        // Properties are read once for all ids and used without a null check, as are BaseInfo and
        // Firmware, so a missing record throws to the caller.
        var props = _deviceDataAccess.Value.GetDeviceProperties(deviceId);
        foreach (var id in devicePropertiesIds)
        {
            string value = null;
            string name = null;
            // An id not listed below leaves name and value null, which still emits a line whose
            // label key is the bare prefix and whose value is empty.
            switch (id)
            {
                case 4001:      // Model Name
                    name = "DISPLAY_NAME";
                    value = props.BaseInfo.ModelName;
                    break;
                case 5002:      // SysLocation
                    name = "SYS_LOCATION";
                    value = props.BaseInfo.SysLocation;
                    break;
                case 5003:      // ModelName
                    name = "MODEL_NAME";
                    value = props.BaseInfo.ModelName;
                    break;
                case 5010:      // Memory
                    name = "MEMORY";
                    // The total memory is divided by 1024 before formatting; for example, 2048
                    // becomes 2. A missing value gives an empty string.
                    value = props.Memory?.TotalMemory != null ? (props.Memory.TotalMemory.Value / 1024).ToString() : "";
                    break;
                case 5012:      // SerialNumber
                    name = "SERIAL_NUMBER";
                    value = props.BaseInfo.SerialNumber;
                    break;
                case 5013:      // Asset number
                    name = "ASSET_NUMBER";
                    value = props.BaseInfo.AssetNumber;
                    break;
                case 5015:      // EngineFirmware
                    name = "ENGINE_FIRMWARE";
                    value = props.Firmware.EngineFirmware;
                    break;
                case 5014:      // SystemFirmware
                    name = "SYSTEM_FIRMWARE";
                    value = props.Firmware.SystemFirmware;
                    break;
                case 5016:      // MacAddress
                    name = "MAC_ADDRESS";
                    value = props.BaseInfo.MacAddress;
                    break;
                case 5020:      // FaxSystemFirmware
                    name = "FAX_FIRMWARE";
                    value = props.Firmware.FaxSystemFirmware;
                    break;
                case 5021:      // HostName
                    name = "HOST_NAME";
                    value = props.BaseInfo.HostName;
                    break;
                case 5040:      // EquipmentId
                    name = "EQUIPMENT_ID";
                    value = props.BaseInfo.EquipmentId;
                    break;
                case 5041:      // BrandName
                    name = "BRAND_NAME";
                    value = props.BaseInfo.BrandName;
                    break;
                case 5042:      // Description
                    name = "DESCRIPTION";
                    value = props.BaseInfo.Description;
                    break;
                case 5070:      // ipAddress
                    name = "IP_ADDRESS";
                    value = props.BaseInfo.IpAddress;
                    break;
                case 5036:      // TOTAL_PRINTED_PAGES
                    name = "TOTAL_PRINTED_PAGES";
                    // The page total comes from a separate counter read for each time this id
                    // appears in the list; a null total gives an empty string.
                    long? totalPrintedPages = _deviceDataAccess.Value.GetDeviceCounters(deviceId).TotalTotal;
                    value = totalPrintedPages != null ? totalPrintedPages.Value.ToString() : "";
                    break;
            }

            // Each line is prefixed with <br> inside the paragraph; HtmlEncode of a null value
            // yields null, which interpolates as empty text.
            result.AppendLine($"<br>{localizer.Localize("LBL_WIZARD-NOTIFICATION-DEV-PROP_" + name)}: {WebUtility.HtmlEncode(value)}");
        }

        result.Append("</p>");
        return result.ToString();
    }

    /// <summary>
    /// Maps the device's current severity for the tracked alert to an inbox importance.
    /// Non-severity triggers are Unknown without any data access.
    /// </summary>
    private NotificationImportance GetNotificationImportance(TrackedDeviceAlert trackedDeviceAlert, string deviceId, bool isAlertSeverity)
    {
        if (!isAlertSeverity)
        {
            return NotificationImportance.Unknown;
        }

        // Same lookup as BuildEmailSubject, but a missing match leaves Unknown here instead of
        // Info, so subject and importance can disagree when no alert matches.
        var currentAlerts = DeviceAlertDataAccess.Get(deviceId, 15);
        var alertConverter = new AlertConverter();
        var severity = AlertSeverityLevel.Unknown;
        foreach (var deviceAlert in currentAlerts)
        {
            if (alertConverter.ConvertToTrackedDeviceAlert(deviceAlert) == trackedDeviceAlert)
            {
                severity = ((CurrentDeviceAlert)deviceAlert).SeverityLevel;
                break;
            }
        }

        // Urgent and Critical both map to Critical importance; any other level, including no
        // match, gives Unknown.
        switch (severity)
        {
            case AlertSeverityLevel.Info:
                return NotificationImportance.Info;
            case AlertSeverityLevel.Urgent:
            case AlertSeverityLevel.Critical:
                return NotificationImportance.Critical;
            default:
                return NotificationImportance.Unknown;
        }
    }
}
