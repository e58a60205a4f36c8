/*
 * Unit test for the user notification service's device-notification query, run against a mocked
 * data-access layer and a pass-through localizer. SetUp creates a new mock and a new service
 * before each test. The test feeds one notification through the mock and checks that the service's
 * result reports it both in its list and in its total count.
 */
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Notifications.Services;
using VELRITIX.Service.Notifications.Services.Abstract;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using Moq;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.NotificationsService.Services
{
    [TestFixture]
    public class UserNotificationsServiceTests
    {
        private Mock<INotificationDataAccess> notificationDataAccess;
        private IUserNotificationsService notificationService;

        [SetUp]
        public void SetUp()
        {
            notificationDataAccess = new Mock<INotificationDataAccess>();
            notificationService = new UserNotificationsService(notificationDataAccess.Object, new TestLocalizer());
        }

        [Test]
        public void GetDeviceNotifications_OnDefault()
        {
            var notificationFilter = new NotificationFilter
            {
                Search = new NotificationSearchFilter
                {
                    Column = NotificationSearchColumn.Name,
                    Text = "test",
                },
            };

            var notification = new DeviceNotification { Id = 1 };
            IReadOnlyCollection<DeviceNotification> notificationsList = new List<DeviceNotification>() { notification };

            // Matches userId 1 with any filter, so the search column and text set above do not
            // decide whether this list is returned; the service must pass userId 1 for it to come
            // back.
            notificationDataAccess.Setup(x => x.GetDeviceNotifications(1, It.IsAny<NotificationFilter>()))
                .Returns(notificationsList);

            var result = notificationService.GetDeviceNotifications(userId: 1, notificationFilter, "en", 0);

            ClassicAssert.AreEqual(1, result.Notifications.Count);
            ClassicAssert.AreEqual(1, result.TotalCount);
        }

        /// <summary>
        /// Stub localizer: every language gets a localizer that returns the resource key itself, so
        /// the service's localized text equals its keys and needs no resource files.
        /// </summary>
        private class TestLocalizer : ILocalizer
        {
            public ILanguageLocalizer Get(string language)
            {
                return new TestLanguageLocalizer();
            }

            public IReadOnlyCollection<ILanguageLocalizer> GetAllLocalizers()
            {
                return new[] { new TestLanguageLocalizer() };
            }

            private class TestLanguageLocalizer : ILanguageLocalizer
            {
                public string Localize(string resourceKey)
                {
                    return resourceKey;
                }
            }
        }
    }
}
