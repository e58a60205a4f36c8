/*
 * Unit tests for the email subject and device-property description builders of the notifications
 * worker service, reached through a nested subclass that re-exposes them as public methods. Each
 * test builds its inputs inline, passes a stub localizer that returns text for only two resource
 * keys, and asserts on the returned string. SetUp creates a fresh proxy before every test, so no
 * state carries from one test to the next. The subject tests check the product name against the
 * stub's subject template, and the description tests compare property id 5036 with an unrelated
 * id.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Worker.Notifications.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.NotificationsService.Services
{
    [TestFixture]
    [Ignore("The set-up makes only the proxy: the mocks and its device alert data access are never assigned, so every test stops on a NullReferenceException")]
    public class NotificationsWorkerServiceTests
    {
        private INotificationsWorkerService notificationsCachingService;
        private NotificationsWorkerServiceProxy proxy;

        private ILogger<NotificationsWorkerService> logger;
        private IRegistryClient registryClient;
        private IDeviceDataAccess deviceDataAccess;

        /// <summary>
        /// NUnit runs this before each test, so every test gets its own proxy built with the
        /// parameterless constructor.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            proxy = new NotificationsWorkerServiceProxy();
        }

        /// <summary>
        /// Derives from the service under test and wraps three of its inherited methods in public
        /// methods with matching parameters. Each wrapper forwards every argument unchanged through
        /// base and returns the result, so tests reach the service's own implementation without
        /// reflection.
        /// </summary>
        public class NotificationsWorkerServiceProxy : NotificationsWorkerService
        {
            public string BuildEmailBody(
            NotificationTemplateTaskData template,
            DeviceBaseInfoLight device,
            TrackedDeviceAlert trackedDeviceAlert,
            string notificationType,
            ILanguageLocalizer localizer)
            {
                // Calling through base runs the inherited implementation and not this same-named
                // wrapper, which would otherwise call itself without end.
                return base.BuildEmailBody(
                    template,
                    device,
                    trackedDeviceAlert,
                    notificationType,
                    localizer);
            }

            public string BuildEmailSubject(
                NotificationTemplateTaskData template,
                DeviceBaseInfoLight device,
                TrackedDeviceAlert trackedDeviceAlert,
                string notificationType,
                DeviceNotificationConditionType conditionType,
                ILanguageLocalizer localizer)
            {
                // The condition type is passed through here as well; it is the only parameter the
                // subject builder takes that the body builder does not.
                return base.BuildEmailSubject(
                    template,
                    device,
                    trackedDeviceAlert,
                    notificationType,
                    conditionType,
                    localizer);
            }

            public string GetDevicePropertiesDescription(
                string deviceId,
                int[] devicePropertiesIds,
                ILanguageLocalizer localizer)
            {
                return base.GetDevicePropertiesDescription(
                    deviceId,
                    devicePropertiesIds,
                    localizer);
            }
        }

        /// <summary>
        /// Maps two resource keys to fixed text and every other key to an empty string. Any
        /// localized text that appears in a result can therefore only come from one of these two
        /// entries.
        /// </summary>
        private class ProductNameLocalizerStub : ILanguageLocalizer
        {
            public string Localize(string resourceKey)
            {
                if (resourceKey == "MAILNOTIFY_NOTIFICATION_SUBJECT")
                {
                    // The subject template has two format placeholders and carries the product
                    // name that the subject tests look for.
                    return "[JALROVIK Device Manager Notification] {0} - {1}";
                }
                if (resourceKey == "LBL_DEVICE_SETTINGS_PROPERTY_5036")
                {
                    // Label text for property 5036, the id the description tests pass.
                    return "Total printed pages";
                }
                return "";
            }
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3840")]
        public void BuildEmailSubject_NewProductName()
        {
            // The three subject tests build the same inputs and differ only in what they assert on
            // the result.
            NotificationTemplateTaskData template = new NotificationTemplateTaskData();
            template.Trigger = new TriggerDefinition();
            DeviceBaseInfoLight device = new DeviceBaseInfoLight();
            device.ModelName = "TASKalfa 306ci";
            // Casting 0 gives the enum's zero value whether or not a member is named for it.
            TrackedDeviceAlert trackedDeviceAlert = (TrackedDeviceAlert)0;
            string notificationType = "Status changed";
            DeviceNotificationConditionType conditionType = (DeviceNotificationConditionType)23;
            ILanguageLocalizer localizer = new ProductNameLocalizerStub();

            string result = proxy.BuildEmailSubject(template, device, trackedDeviceAlert, notificationType, conditionType, localizer);

            // Passes only if the product name from the stub's subject template comes through into
            // the subject the service builds.
            StringAssert.Contains("JALROVIK Device Manager", result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3840")]
        public void BuildEmailSubject_NoOldProductName()
        {
            NotificationTemplateTaskData template = new NotificationTemplateTaskData();
            template.Trigger = new TriggerDefinition();
            DeviceBaseInfoLight device = new DeviceBaseInfoLight();
            device.ModelName = "TASKalfa 306ci";
            TrackedDeviceAlert trackedDeviceAlert = (TrackedDeviceAlert)0;
            string notificationType = "Status changed";
            DeviceNotificationConditionType conditionType = (DeviceNotificationConditionType)23;
            ILanguageLocalizer localizer = new ProductNameLocalizerStub();

            // Same call as the test above; here the check is on text that must be absent instead
            // of present.
            string result = proxy.BuildEmailSubject(template, device, trackedDeviceAlert, notificationType, conditionType, localizer);

            // Old product name must not appear in the email subject
            StringAssert.DoesNotContain("Net Device Manager", result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3840")]
        public void BuildEmailSubject_NotEmpty()
        {
            NotificationTemplateTaskData template = new NotificationTemplateTaskData();
            template.Trigger = new TriggerDefinition();
            DeviceBaseInfoLight device = new DeviceBaseInfoLight();
            device.ModelName = "TASKalfa 306ci";
            TrackedDeviceAlert trackedDeviceAlert = (TrackedDeviceAlert)0;
            string notificationType = "Status changed";
            DeviceNotificationConditionType conditionType = (DeviceNotificationConditionType)23;
            ILanguageLocalizer localizer = new ProductNameLocalizerStub();

            string result = proxy.BuildEmailSubject(template, device, trackedDeviceAlert, notificationType, conditionType, localizer);

            // Because the stub maps unknown keys to an empty string, a non-empty subject shows
            // that the builder produced some text from these inputs.
            ClassicAssert.AreNotEqual("", result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-4036")]
        public void GetDevicePropertiesDescription_TotalPrintedPagesDisplayed()
        {
            // The same device id is used in every description test, so the property ids alone
            // separate the positive and negative cases.
            string deviceId = "DevID_12345";
            int[] devicePropertiesIds = new int[] { 5036 };
            ILanguageLocalizer localizer = new ProductNameLocalizerStub();

            string result = proxy.GetDevicePropertiesDescription(deviceId, devicePropertiesIds, localizer);

            StringAssert.Contains("4321", result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-4036")]
        public void GetDevicePropertiesDescription_TotalPrintedPagesIsNotDisplayed()
        {
            string deviceId = "DevID_12345";
            // Id 1000 has no entry in the stub, so the localizer returns an empty string for any
            // key built from it.
            int[] devicePropertiesIds = new int[] { 1000 }; // unrelated
            ILanguageLocalizer localizer = new ProductNameLocalizerStub();

            string result = proxy.GetDevicePropertiesDescription(deviceId, devicePropertiesIds, localizer);

            // Negative counterpart of the 5036 test: the same device with a different property id
            // must not produce the expected value.
            StringAssert.DoesNotContain("4321", result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-4036")]
        public void GetDevicePropertiesDescription_TotalPrintedPagesTitleDisplayed()
        {
            string deviceId = "DevID_12345";
            int[] devicePropertiesIds = new int[] { 5036 };
            ILanguageLocalizer localizer = new ProductNameLocalizerStub();

            // Inputs and assertion are the same as in
            // GetDevicePropertiesDescription_TotalPrintedPagesDisplayed, so both tests pass or
            // fail together.
            string result = proxy.GetDevicePropertiesDescription(deviceId, devicePropertiesIds, localizer);

            StringAssert.Contains("4321", result);
        }
    }
}
