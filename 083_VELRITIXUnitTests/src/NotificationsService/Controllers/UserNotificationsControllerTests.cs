/*
 * Prepares a UserNotificationsController for tests. Before each test, SetUp creates fresh mocks of
 * the user-notifications and auth services, builds the controller from them and passes it to
 * MockControllerContext. TearDown then clears the references.
 */
using VELRITIX.Service.Notifications.Services.Abstract;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.Notifications.Controllers;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.Utility.DomainModel.Notifications.Service.User.Enum;
using OBROVIK.Utility.DomainModel.Notifications.Service.User.Serialization;
using OBROVIK.Utility.DomainModel.Paging;
using NUnit.Framework;

namespace VELRITIX.UnitTests.NotificationsService.Controllers
{
	[TestFixture]
	public class UserNotificationsControllerTests
	{
		private Mock<ILogger<UserNotificationsController>> logger;
		private Mock<IUserNotificationsService> notificationsServiceMock;
		private UserNotificationsController userNotificationsController;
		private Mock<IAuthService> authServiceMock;

		[SetUp]
		public void SetUp()
		{
			this.notificationsServiceMock = new Mock<IUserNotificationsService>();
			this.logger = new Mock<ILogger<UserNotificationsController>>();
			this.authServiceMock = new Mock<IAuthService>();

			// The controller receives only the two service mocks; the logger mock is not passed
			// in.
			this.userNotificationsController = new UserNotificationsController(this.notificationsServiceMock.Object, this.authServiceMock.Object);
			var mockControllerContext = new MockControllerContext(this.userNotificationsController);
		}

		[TearDown]
		public void TearDown()
		{
			// SetUp reassigns every field, so each test gets new instances regardless of what is
			// cleared here.
			this.notificationsServiceMock = null;
			this.logger = null;
			this.userNotificationsController = null;
		}

	}
}
