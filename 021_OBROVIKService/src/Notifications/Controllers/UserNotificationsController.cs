using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.Notifications.Services.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.Utility.DomainModel.Users.Enums;
using VELRITIX.Service.Notifications;

namespace OBROVIK.Service.Notifications.Controllers
{
    /// <summary>
    /// The notifications of the signed-in user's inbox, in the language of the request
    /// (Accept-Language) and with the times moved by timezoneMinutes from UTC; user notifications
    /// are created for every user's inbox and changed or deleted in the signed-in user's.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(NotificationsServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(UserNotificationsController))]
    [RoleAuthorization(UserRoles.User)]
    public class UserNotificationsController : Controller
    {
        /// <summary>
        /// How many unread notifications the header shows.
        /// </summary>
        public const int HeaderNotificationsCount = 5;

        private readonly IUserNotificationsService _service;
        private readonly IAuthService _authService;

        public UserNotificationsController(IUserNotificationsService service, IAuthService authService)
        {
            _service = service;
            _authService = authService;
        }

        /// <summary>
        /// The signed-in user's id; 0 when the signed-in login has no stored user.
        /// </summary>
        private int UserId => _authService.GetUserByLogin(_authService.GetUserLogin(HttpContext))?.UserId ?? 0;

        /// <summary>
        /// The latest unread notifications and the count of all unread ones.
        /// </summary>
        [HttpGet("notifications/header")]
        [Versions("v0.9")]
        public HeaderNotificationsResponse GetUserHeaderNotifications([FromQuery] int timezoneMinutes = 0)
        {
            var page = _service.GetLastUnreadNotifications(HeaderNotificationsCount, UserId, RequestHelper.GetLanguage(Request), timezoneMinutes);
            return new HeaderNotificationsResponse
            {
                UnreadCount = page.TotalCount,
                Notifications = page.Notifications.Select(n => new NotificationResponse(n)).ToList()
            };
        }

        /// <summary>
        /// One page of the notifications of a category (System or User).
        /// </summary>
        /// <response code="400">Another category.</response>
        [HttpGet("notifications")]
        [Produces(typeof(NotificationsPageResponse))]
        [Versions("v0.9")]
        public IActionResult GetUserNotifications([FromQuery] NotificationCategory category, [FromQuery] NotificationFilter filter = null, [FromQuery] int timezoneMinutes = 0)
        {
            var page = _service.GetUserNotifications(category, UserId, filter, RequestHelper.GetLanguage(Request), timezoneMinutes);
            return page == null ? BadRequest($"LBL-NOTIFICATION-CATEGORY-NOT-SUPPORTED: {category}") : Ok(page);
        }

        /// <response code="404">The notification is not in the user's inbox.</response>
        [HttpGet("notifications/{id}")]
        [Produces(typeof(NotificationResponse))]
        [Versions("v0.9")]
        public IActionResult GetNotificationDetails(int id, [FromQuery] int timezoneMinutes = 0)
        {
            try
            {
                return Ok(new NotificationResponse(_service.GetNotification(id, UserId, RequestHelper.GetLanguage(Request), timezoneMinutes)));
            }
            catch (NotificationNotFoundException)
            {
                return NotFound();
            }
        }

        /// <summary>
        /// Creates a user notification; answers its id.
        /// </summary>
        [HttpPost("notifications")]
        [Produces(typeof(int))]
        [Versions("v0.9")]
        public IActionResult CreateUserNotification([FromBody] CreateUserNotificationRequest request)
        {
            if (request == null)
            {
                return BadRequest();
            }

            return Ok(_service.CreateUserNotification(request, UserId));
        }

        [HttpPut("notifications")]
        [Versions("v0.9")]
        public IActionResult UpdateUserNotification([FromBody] UpdateUserNotificationRequest request)
        {
            if (request?.NotificationIds == null)
            {
                return BadRequest();
            }

            _service.UpdateUserNotifications(request, UserId);
            return Ok();
        }

        [HttpDelete("notifications")]
        [Versions("v0.9")]
        public IActionResult DeleteUserNotification([FromBody] DeleteUserNotificationRequest request)
        {
            if (request?.NotificationIds == null)
            {
                return BadRequest();
            }

            _service.DeleteUserNotifications(request, UserId);
            return Ok();
        }
    }
}
