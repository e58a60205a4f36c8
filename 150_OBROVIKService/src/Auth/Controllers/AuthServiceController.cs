using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.Service.Auth.Controllers
{
    /// <summary>
    /// The sign-in of users: the login, which starts the session (cookies access_token and
    /// csrf_token), and the signed-in user's information.
    /// </summary>
    [Route("authentication-service")]
    public class AuthServiceController : Controller
    {
        private readonly IAuthService _authService;
        private readonly ISystemSecurityService _systemSecurityService;
        private readonly IAuditLogManager _auditLogManager;
        private readonly ILogger<AuthServiceController> _logger;

        public AuthServiceController(IAuthService authService, ISystemSecurityService systemSecurityService,
            IAuditLogManager auditLogManager, ILogger<AuthServiceController> logger)
        {
            _authService = authService;
            _systemSecurityService = systemSecurityService;
            _auditLogManager = auditLogManager;
            _logger = logger;
        }

        /// <summary>
        /// Signs a user in. A required password change (policy changed, password expired) is
        /// answered with LoginCancelled until the login comes with a new password. While no user
        /// is stored, a caller on this machine makes the first administrator: its login is
        /// answered with LoginCancelled (isFirstLogin) until it comes with a new password, which
        /// becomes the administrator's password.
        /// </summary>
        /// <response code="200">Signed in (result Success).</response>
        /// <response code="401">Not signed in; the result says why.</response>
        [HttpPost]
        [Route("login")]
        [AllowAnonymous]
        [IgnoreAntiforgeryToken]
        [Produces(typeof(LoginRequestResult))]
        [Versions("v0.9")]
        public IActionResult Login([FromBody] LoginRequest request)
        {
            if (string.IsNullOrWhiteSpace(request?.Login))
            {
                return BadRequest("LBL-LOGIN-IS-EMPTY");
            }

            var result = new LoginRequestResult { Login = request.Login, IsFirstLogin = _authService.IsFirstLogin() };
            var isLocalCaller = _authService.CheckIfLocalCaller(HttpContext);
            var user = _authService.GetUser(request.Login);

            if (user == null && result.IsFirstLogin && isLocalCaller)
            {
                return CreateFirstUser(request, result);
            }

            // Callers on this machine are not held off or locked out, so an administrator there
            // can always sign in.
            if (!isLocalCaller && _authService.CheckConseclusiveLogins(request.Login))
            {
                return Answer(result, UILoginResult.TooManyAttempts);
            }

            if (user == null || !_authService.ValidateUser(request.Login, request.Password))
            {
                var locked = user != null && !isLocalCaller && _authService.LockUserIfNecessary(user);
                _logger.LogWarning($"Login(): {request.Login} refused{(locked ? ", account locked" : string.Empty)}");
                return Answer(result, locked ? UILoginResult.UserLocked : UILoginResult.AccessDenied);
            }

            if (user.IsUserLocked)
            {
                return Answer(result, UILoginResult.UserLocked);
            }

            result.PasswordChangeReason = _authService.ChangePasswordRequiredBy(user);
            if (result.PasswordChangeReason != PasswordChangeReason.NoChanges)
            {
                if (string.IsNullOrEmpty(request.NewPassword))
                {
                    return Answer(result, UILoginResult.LoginCancelled);
                }

                try
                {
                    _authService.ChangePassword(new ChangePasswordRequest { Login = request.Login, OldPassword = request.Password, NewPassword = request.NewPassword });
                }
                catch (UserPasswordValidationException ex)
                {
                    _logger.LogWarning($"Login(): new password of {request.Login} refused: {ex.Message}");
                    return Answer(result, UILoginResult.PasswordPolicyNotSatisfied);
                }

                _auditLogManager.WriteEvent(request.Login, AuditEventType.EditUser, AuditOutcome.Success, request.Login);
            }

            return SignIn(user, result);
        }

        /// <summary>
        /// The signed-in user (without the password).
        /// </summary>
        /// <response code="401">Nobody is signed in.</response>
        /// <response code="404">The signed-in login has no stored user.</response>
        [HttpGet]
        [Route("user-information")]
        [Authorize]
        [Produces(typeof(User))]
        [Versions("v0.9")]
        public IActionResult UserInformation()
        {
            var login = _authService.GetUserLogin(HttpContext);
            if (string.IsNullOrEmpty(login))
            {
                return Unauthorized();
            }

            var user = _authService.GetUserByLogin(login);
            if (user == null)
            {
                return NotFound(login);
            }

            user.Pass = null;
            return Ok(user);
        }

        private IActionResult CreateFirstUser(LoginRequest request, LoginRequestResult result)
        {
            if (string.IsNullOrEmpty(request.NewPassword))
            {
                return Answer(result, UILoginResult.LoginCancelled);
            }

            User user;
            try
            {
                user = _authService.CreateFirstUser(new ChangePasswordRequest { Login = request.Login, NewPassword = request.NewPassword });
            }
            catch (UserPasswordValidationException ex)
            {
                _logger.LogWarning($"Login(): password of the first user refused: {ex.Message}");
                return Answer(result, UILoginResult.PasswordPolicyNotSatisfied);
            }

            if (user == null)
            {
                return Answer(result, UILoginResult.AccessDenied);
            }

            _auditLogManager.WriteEvent(request.Login, AuditEventType.CreateUser, AuditOutcome.Success, request.Login);
            return SignIn(user, result);
        }

        private IActionResult SignIn(User user, LoginRequestResult result)
        {
            _authService.SignIn(HttpContext, user);
            _logger.LogInformation($"Login(): {user.Login} signed in");
            return Answer(result, UILoginResult.Success);
        }

        private static IActionResult Answer(LoginRequestResult result, UILoginResult value)
        {
            result.Result = value;
            return new ObjectResult(result) { StatusCode = value == UILoginResult.Success ? 200 : 401 };
        }
    }
}
