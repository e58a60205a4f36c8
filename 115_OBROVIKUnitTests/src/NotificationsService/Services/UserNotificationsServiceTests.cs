/*
 * Unit tests for UserNotificationsService that build a fresh service over a Moq mock of
 * INotificationDataAccess and a stub localizer, then check the shape of the returned response.
 * Each test arranges the mock to return one item with Id 1 and asserts counts of one or a matching
 * Id, so only the path from data access to response is exercised. Calls whose arguments match no
 * setup get Moq's default values instead.
 */
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Notifications.Services;
using OBROVIK.Service.Notifications.Services.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;

namespace OBROVIK.UnitTests.NotificationsService.Services
{
	[TestFixture]
	public class UserNotificationsServiceTests
	{
		private Mock<INotificationDataAccess> _dataAccessMock;
		private IUserNotificationsService _userNotificationsService;

		/// <summary>
		/// Runs before each test, so every test gets its own mock and no setups carry over from one
		/// test to the next.
		/// </summary>
		[SetUp]
		public void SetUp()
		{
			_dataAccessMock = new Mock<INotificationDataAccess>();
			_userNotificationsService = new UserNotificationsService(_dataAccessMock.Object, new StubLocalizer());
		}

		[Test]
		public void GetLastUnreadNotifications_OnDefault()
		{
			// Arrange
			var notification = new Notification(NotificationCategory.Test) { Id = 1 };
			var notifications = new List<Notification> { notification };
			// Both setups match only the exact arguments shown; if the service passed other
			// values, the mock would return defaults and the count assertions would fail.
			_dataAccessMock.Setup(x => x.GetUnreadNotifications(1, 1)).Returns(notifications);
			_dataAccessMock.Setup(x => x.GetUnreadNotificationsCount(1)).Returns(1);

			// Act
			var response = _userNotificationsService.GetLastUnreadNotifications(1, 1, "en", 0);

			// Assert
			ClassicAssert.AreEqual(1, response.Notifications.Count);
			ClassicAssert.AreEqual(1, response.TotalCount);
		}

		[Test]
		public void GetSystemNotifications_OnDefault()
		{
			// Arrange
			var filter = new NotificationFilter { Search = new NotificationSearchFilter { Column = NotificationSearchColumn.Username, Text = "test" } };
			var systemNotification = new SystemNotification() { Id = 1 };
			var systemNotifications = new List<SystemNotification> { systemNotification };
			// It.IsAny lets this setup match whatever filter object the service passes on, not
			// only the one built above.
			_dataAccessMock.Setup(x => x.GetSystemNotifications(1, It.IsAny<NotificationFilter>())).Returns(systemNotifications);

			// Act
			var response = _userNotificationsService.GetSystemNotifications(1, filter, "en", 0);

			// Assert
			ClassicAssert.AreEqual(1, response.Notifications.Count);
			ClassicAssert.AreEqual(1, response.TotalCount);
		}

		[Test]
		public void GetUserNotifications_OnDefault()
		{
			// Arrange
			var filter = new NotificationFilter { Search = new NotificationSearchFilter { Column = NotificationSearchColumn.Username, Text = "test" } };
			var userNotification = new UserNotification() { Id = 1 };
			var userNotifications = new List<UserNotification> { userNotification };
			// Unlike the unread test, no separate count is arranged here, yet the assertions below
			// expect a TotalCount of 1 from this one-item list.
			_dataAccessMock.Setup(x => x.GetUserNotifications(1, It.IsAny<NotificationFilter>())).Returns(userNotifications);

			// Act
			var response = _userNotificationsService.GetUserNotifications(1, filter);

			// Assert
			ClassicAssert.AreEqual(1, response.Notifications.Count);
			ClassicAssert.AreEqual(1, response.TotalCount);
		}

		[Test]
		public void GetNotification_OnDefault()
		{
			// Arrange
			var notification = new Notification(NotificationCategory.Test) { Id = 1 };
			_dataAccessMock.Setup(x => x.GetNotification(1, 1)).Returns(notification);

			// Act
			var response = _userNotificationsService.GetNotification(1, 1, "en", 0);

			// Assert
			ClassicAssert.AreEqual(notification.Id, response.Id);
		}

		/// <summary>
		/// Localizer stub whose language localizers return each resource key unchanged, whatever
		/// language is asked for, so the tests need no resource files.
		/// </summary>
		class StubLocalizer : ILocalizer
		{
			public ILanguageLocalizer Get(string language)
			{
				return new StubLanguageLocalizer();
			}

			public IReadOnlyCollection<ILanguageLocalizer> GetAllLocalizers()
			{
				return new[] { new StubLanguageLocalizer() };
			}

			private class StubLanguageLocalizer : ILanguageLocalizer
			{
				public string Localize(string resourceKey)
				{
					return resourceKey;
				}
			}
		}
	}
}
