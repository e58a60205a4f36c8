/*
 * Unit tests drive UserNotificationsController through Moq mocks of the notifications service and
 * the auth service, then check the type and status code of each action's result. Every test first
 * stubs auth so that any HttpContext yields the login "admin" and that login yields a user with
 * UserId 1. Where an action needs data, the test then stubs a service method before calling the
 * action. SetUp builds fresh mocks and a new controller before every test, so setups never carry
 * over from one test to the next.
 */
using VELRITIX.UnitTests;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.Notifications.Controllers;
using OBROVIK.Service.Notifications.Services.Abstract;
using OBROVIK.UnitTests.Core.Factories;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.Utility.DomainModel.Users;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.NotificationsService.Controllers;

[TestFixture]
public class UserNotificationsControllerTests
{
    private Mock<ILogger<UserNotificationsController>> _loggerMock;
    private Mock<IUserNotificationsService> _notificationsServiceMock;
    /// <summary>
    /// Controller under test, rebuilt in SetUp with the two mock objects below.
    /// </summary>
    private UserNotificationsController _notificationController;
    private Mock<IAuthService> _authServiceMock;

    [SetUp]
    public void SetUp()
    {
        _notificationsServiceMock = new Mock<IUserNotificationsService>();
        _loggerMock = new Mock<ILogger<UserNotificationsController>>();
        _authServiceMock = new Mock<IAuthService>();

        // The controller receives only the service and auth mocks, so these two are the only
        // collaborators the tests can shape.
        _notificationController = new UserNotificationsController(_notificationsServiceMock.Object, _authServiceMock.Object);
        // The wrapper instance is not kept; only the controller passed in is used afterwards.
        new MockControllerContext(_notificationController);
    }

    [TearDown]
    public void TearDown()
    {
        // Clearing these references is not needed for isolation, because SetUp replaces every
        // field before the next test.
        _notificationsServiceMock = null;
        _loggerMock = null;
        _notificationController = null;
    }

    [Test]
    public void GetUserHeaderNotifications_OnDefault()
    {
        var notification = new Notification(NotificationCategory.All) { Id = 1 };
        var notifications = new List<Notification> { notification };
        var page = new NotificationsPage<Notification>(notifications, 1);

        // This two-step chain turns any HttpContext into the login "admin", and then turns that
        // login into user 1.
        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });
        // The final argument must be exactly 0 for this setup to match. Moq's default loose mock
        // returns null on a non-matching call, so the response would then lack the page.
        _notificationsServiceMock.Setup(x => x.GetLastUnreadNotifications(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<string>(), 0)).Returns(page);

        HeaderNotificationsResponse response = _notificationController.GetUserHeaderNotifications();

        ClassicAssert.NotNull(response);
        // Id 1 from the stubbed page must come through unchanged into the header response.
        ClassicAssert.AreEqual(response.Notifications[0].Id, notification.Id);
    }

    [TestCase(NotificationCategory.System)]
    [TestCase(NotificationCategory.User)]
    public void GetUserNotifications_OnDefault(NotificationCategory category)
    {
        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        // Each branch stubs the service for only its own category and wraps a one-item page in a
        // NotificationsPageResponse. The final assertion expects TotalCount 1, which is taken from
        // the page built here.
        switch (category)
        {
            case NotificationCategory.System:
                var systemNotification = new SystemNotification { Id = 1 };
                var systemNotifications = new List<SystemNotification> { systemNotification };
                var systemPage = new NotificationsPage<SystemNotification>(systemNotifications, 1);
                // The category argument must match System exactly, and the user id, filter and
                // login are wildcards.
                _notificationsServiceMock.Setup(x => x.GetUserNotifications(NotificationCategory.System, It.IsAny<int>(), It.IsAny<NotificationFilter>(), It.IsAny<string>(), 0))
                                         .Returns(new NotificationsPageResponse
                                         {
                                             TotalCount = systemPage.TotalCount,
                                             Notifications = systemPage.Notifications.Select(x => new NotificationSystemResponse(x)).ToList()
                                         });
                break;

            case NotificationCategory.User:
                var userNotification = new UserNotification { Id = 1 };
                var userNotifications = new List<UserNotification> { userNotification };
                var userPage = new NotificationsPage<UserNotification>(userNotifications, 1);
                // Same shape as the System branch, but the items are mapped with
                // NotificationUserResponse.
                _notificationsServiceMock.Setup(x => x.GetUserNotifications(NotificationCategory.User, It.IsAny<int>(), It.IsAny<NotificationFilter>(), It.IsAny<string>(), 0))
                                         .Returns(new NotificationsPageResponse
                                         {
                                             TotalCount = userPage.TotalCount,
                                             Notifications = userPage.Notifications.Select(x => new NotificationUserResponse(x)).ToList()
                                         });
                break;
        }

        // The controller is expected to pass the service's NotificationsPageResponse back inside
        // an OkObjectResult.
        IActionResult result = _notificationController.GetUserNotifications(category);

        ClassicAssert.NotNull(result);

        var actionResult = result as OkObjectResult;

        ClassicAssert.NotNull(actionResult);
        // If Value is not a NotificationsPageResponse, the null-forgiving cast makes this line
        // throw instead of failing a clean assertion.
        ClassicAssert.AreEqual((actionResult.Value as NotificationsPageResponse)!.TotalCount, 1);
    }

    [Test]
    public void GetUserNotifications_OnInvalidCategory()
    {
        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        // NotificationCategory.None must be rejected with 400. The test stubs no service method,
        // so the controller's own check produces the result.
        IActionResult result = _notificationController.GetUserNotifications(NotificationCategory.None);

        ClassicAssert.NotNull(result);

        var actionResult = result as BadRequestObjectResult;
        // If the result is not a BadRequestObjectResult, actionResult is null and this line throws
        // a NullReferenceException.
        int resultCode = actionResult.StatusCode.Value;

        ClassicAssert.AreEqual(resultCode, 400);
    }

    [Test]
    public void GetNotificationDetails_OnDefault()
    {
        var notification = new Notification(NotificationCategory.All) { Id = 42 };

        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });
        // The requested id is 1 but the returned notification has Id 42. The assertion therefore
        // shows that the returned object's id is mapped, not the request's id.
        _notificationsServiceMock.Setup(x => x.GetNotification(1, It.IsAny<int>(), It.IsAny<string>(), 0)).Returns(notification);

        IActionResult result = _notificationController.GetNotificationDetails(1);

        ClassicAssert.NotNull(result);

        var actionResult = result as OkObjectResult;

        ClassicAssert.NotNull(actionResult);
        // The OK body is expected to be a NotificationResponse built from the stubbed
        // Notification.
        ClassicAssert.AreEqual((actionResult.Value as NotificationResponse)!.Id, 42);
    }

    [Test]
    public void GetNotificationDetails_OnNotFoundException()
    {
        // Moq evaluates setups only when a call is made, so stubbing the service before auth has
        // the same effect. The controller is expected to turn this exception into a bare
        // NotFoundResult.
        _notificationsServiceMock.Setup(x => x.GetNotification(1, It.IsAny<int>(), It.IsAny<string>(), 0)).Throws(new NotificationNotFoundException());
        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        IActionResult result = _notificationController.GetNotificationDetails(1);

        ClassicAssert.NotNull(result);

        var actionResult = result as NotFoundResult;

        ClassicAssert.NotNull(actionResult);
        ClassicAssert.AreEqual(actionResult.StatusCode, 404);
    }

    [Test]
    public void CreateUserNotification_OnDefault()
    {
        // No service method is stubbed here. The 200 result therefore depends only on the
        // controller and the loose mock's default behaviour.
        var request = new CreateUserNotificationRequest { Subject = "testS", Message = "testM", Importance = NotificationImportance.Important };

        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        IActionResult result = _notificationController.CreateUserNotification(request);

        ClassicAssert.NotNull(result);

        // A successful create is expected to return an OkObjectResult, which carries a body.
        var actionResult = result as OkObjectResult;

        ClassicAssert.NotNull(actionResult);
        ClassicAssert.AreEqual(actionResult.StatusCode, 200);
    }

    [Test]
    public void CreateUserNotification_OnInvalidRequest()
    {
        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        // A null request must give a BadRequestResult with no body, unlike the
        // BadRequestObjectResult returned for an invalid category.
        IActionResult result = _notificationController.CreateUserNotification(null);

        ClassicAssert.NotNull(result);
        // The `as` cast yields null for any other result type, so a wrong type surfaces as a
        // NullReferenceException.
        ClassicAssert.AreEqual((result as BadRequestResult).StatusCode, 400);
    }

    [Test]
    public void DeleteUserNotification_OnDefault()
    {
        // A single id is enough to pass whatever validation the controller applies to the request.
        var request = new DeleteUserNotificationRequest { NotificationIds = new[] { 1 } };

        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        IActionResult result = _notificationController.DeleteUserNotification(request);

        ClassicAssert.NotNull(result);

        // Delete is expected to return a bodiless OkResult, unlike create's OkObjectResult.
        var actionResult = result as OkResult;

        ClassicAssert.NotNull(actionResult);
        ClassicAssert.AreEqual(actionResult.StatusCode, 200);
    }

    [Test]
    public void DeleteUserNotification_OnInvalidRequest()
    {
        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        IActionResult result = _notificationController.DeleteUserNotification(null);

        ClassicAssert.NotNull(result);
        ClassicAssert.AreEqual((result as BadRequestResult).StatusCode, 400);
    }

    [Test]
    public void UpdateUserNotification_OnReadUpdate()
    {
        // Only Read is set here, and the next test sets only Importance. Together they cover each
        // update field on its own.
        var request = new UpdateUserNotificationRequest { NotificationIds = new[] { 1 }, Read = true };

        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        IActionResult result = _notificationController.UpdateUserNotification(request);

        ClassicAssert.NotNull(result);

        var actionResult = result as OkResult;

        ClassicAssert.NotNull(actionResult);
        ClassicAssert.AreEqual(actionResult.StatusCode, 200);
    }

    [Test]
    public void UpdateUserNotification_OnImportanceUpdate()
    {
        // Importance is set without Read, so the controller must accept a request that changes
        // only importance.
        var request = new UpdateUserNotificationRequest { NotificationIds = new[] { 1 }, Importance = NotificationImportance.Important };

        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        IActionResult result = _notificationController.UpdateUserNotification(request);

        ClassicAssert.NotNull(result);

        var actionResult = result as OkResult;

        ClassicAssert.NotNull(actionResult);
        ClassicAssert.AreEqual(actionResult.StatusCode, 200);
    }

    [Test]
    public void UpdateUserNotification_OnInvalidRequest()
    {
        _authServiceMock.Setup(x => x.GetUserLogin(It.IsAny<HttpContext>())).Returns("admin");
        _authServiceMock.Setup(x => x.GetUserByLogin("admin")).Returns(new User { UserId = 1 });

        // A null update request follows the same 400 BadRequestResult rule as null create and
        // delete requests.
        IActionResult result = _notificationController.UpdateUserNotification(null);

        ClassicAssert.NotNull(result);
        ClassicAssert.AreEqual((result as BadRequestResult).StatusCode, 400);
    }
}
