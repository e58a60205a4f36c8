/*
 * Exposes HTTP endpoints, for administrators only, to list, read, create, update, delete and
 * unlock users. Each endpoint calls the injected user service and turns its result into a status
 * code, with label strings as error messages. Create, update and delete follow one order: validate
 * the input, call the service, clear the cached set of existing logins in the shared memory cache,
 * then write an audit event under the caller's login. Update and Delete also clear stored login
 * tokens for the logins they affect.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Users.Service;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AspNetCore.Filter;
using OBROVIK.Utility.DomainModel.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using System;
using System.Collections.Generic;

namespace OBROVIK.Service.Users.Controllers
{
    /// <summary>
    /// This controller handles all user related functions.
    /// </summary>
    [Authorize]
    [RoleAuthorization(UserRoles.Administrator)]
    [ApplicationRoute(typeof(UsersServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(UsersServiceController))]
    public sealed class UsersServiceController : Controller
    {
        /// <summary>
        /// UsersServiceController version.
        /// </summary>
        private const int Version = 1;
        /// <summary>
        /// The service, audit manager and logger are set once in the constructor and only read
        /// after that.
        /// </summary>
        private IUserService _userService;
        private IAuditLogManager _auditLogSessionManager;
        private ILogger<UsersServiceController> _logger;
        /// <summary>
        /// This cache is passed to UserService.ClearCachedExistingUserLogins after each create,
        /// update or delete, which clears the cached set of existing logins.
        /// </summary>
        private readonly IMemoryCache _memoryCache;

        /// <summary>
        /// UsersServiceController ctor.
        /// </summary>
        /// <param name="userService">access to the user model.</param>
        /// <param name="auditLogSessionManager">Access to the audit log.</param>
        /// <param name="logger">Logs</param>
        /// <param name="memoryCache">In memory cache instance</param>
        public UsersServiceController(IUserService userService, IAuditLogManager auditLogSessionManager, ILogger<UsersServiceController> logger, IMemoryCache memoryCache)
        {
            _userService = userService;
            _auditLogSessionManager = auditLogSessionManager;
            _logger = logger;
            _memoryCache = memoryCache;
        }

        /// <summary>
        /// Get user list.
        /// </summary>
        [HttpGet]
        [Route("user-list")]
        [Produces(typeof(IEnumerable<User>))]
        [Versions("v0.9")]
        public IActionResult GetUsers()
        {
            var userList = _userService.GetUsers();

            // A null list from the service is answered with 404, not with an empty list.
            if(userList == null)
            {
                return new NotFoundResult();
            }

            return new ObjectResult(userList);
        }

        /// <summary>
        /// Get user info.
        /// </summary>
        /// <param name="userId">UserId</param>
        [HttpGet]
        [Route("user/{userId}")]
        [Produces(typeof(User))]
        [Versions("v0.9")]
        public IActionResult GetUser(int userId)
        {
            var user = _userService.GetUserById(userId);

            // A missing id gives 404 and a log entry, but no error text in the body.
            if(user == null)
            {
                _logger.LogError("GetUser(): Invalid parameters; User can't be null");
                return new NotFoundResult();
            }
            return new ObjectResult(user);
        }

        /// <summary>
        /// Create a new user.
        /// </summary>
        /// <param name="user">User</param>
        [HttpPut]
        [Route("create")]
        [Produces(typeof(int))]
        [Versions("v0.9")]
        [AddAndDeleteObrovikUsersAccess]
        public IActionResult CreateUser([FromBody]User user)
        {
            // The checks run in this order and stop at the first failure: null body, user limit
            // reached, duplicate login, undefined role.
            if (user == null)
            {
                _logger.LogError("CreateUser(): Invalid parameters; User can't be null");
                return BadRequest("LBL-USER-IS-NULL");
            }
            else if (_userService.IsMaxUserCountReached())
            {
                return BadRequest("LBL-MAX-USER-COUNT-REACHED");
            }
            else if (_userService.IsUserExist(user.Login))
            {
                return BadRequest("LBL-USER-WITH-SAME-NAME-EXIST");
            }
            else if (!Enum.IsDefined(typeof(UserRoles), user.Role))
            {
                // Enum.IsDefined rejects any number that no declared UserRoles member has, for
                // example a role sent as 99 when no member has that value.
                return BadRequest("LBL-ERROR-INVALID-ROLE");
            }
            else
            {
                int userId = 0;
                try
                {
                    userId = _userService.CreateUser(user);
                    // This line is reached only when CreateUser returns without throwing, so a
                    // failed create leaves the cache as it was.
                    UserService.ClearCachedExistingUserLogins(_memoryCache);
                }
                catch (UserPasswordValidationException ex)
                {
                    _logger.LogError($"CreateUser(): {ex}");
                    // The exception message goes to the client as the body. Any other exception is
                    // turned into a generic label below and is not logged here.
                    return BadRequest(ex.Message);
                }
                catch (Exception)
                {
                    return BadRequest("LBL-USER-INTERNAL-SERVER-ERROR");
                }
                // The caller's login is read from the request's claims principal and used as the
                // actor of the audit event.
                string userLogin = RequestUserService.GetUserLogin(HttpContext.User);
                // A returned id of 0 is audited as a failure, but the endpoint still answers 200
                // with that id.
                _auditLogSessionManager.WriteEvent(userLogin, AuditEventType.CreateUser, userId != 0 ? AuditOutcome.Success : AuditOutcome.Failure, new[] { user.Login });
                return new ObjectResult(userId);
            }
        }

        /// <summary>
        /// Update a existing user.
        /// </summary>
        /// <param name="user">User</param>
        [HttpPost]
        [Route("update")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [Versions("v0.9")]
        public IActionResult Update([FromBody] User user)
        {
            // The stored user is read before the update so that its old login and role can be
            // compared with the new ones afterwards.
            User userInDb = _userService.GetUserById(user.UserId);
            // Any non-null password in the body counts as a change, even one equal to the stored
            // password.
            bool isPasswordChanged = user.Pass != null;
            // This is false when no user has the id, because there is no stored role to compare
            // with.
            bool isRoleChanged = userInDb != null && user.Role != userInDb.Role;
            if (userInDb == null)
            {
                return new ObjectResult(new { Message = "LBL-USER-ID-NOT-EXIST", UserId = user.UserId }) { StatusCode = 400 };
            }
            else if (!user.Login.Equals(userInDb.Login))
            {
                // Duplicates are checked only when the login differs from the stored one, so
                // keeping your own login does not match yourself.
                if (_userService.IsUserExist(user.Login))
                {
                    return BadRequest("LBL-USER-WITH-SAME-NAME-EXIST");
                }
            }
            // Unlike CreateUser, the role is checked only after the login checks.
            if (!Enum.IsDefined(typeof(UserRoles), user.Role))
            {
                return BadRequest("LBL-ERROR-INVALID-ROLE");
            }

            bool isUserUpdated;
            try
            {
                isUserUpdated = _userService.UpdateUser(user);
            }
            catch (UserPasswordValidationException ex)
            {
                _logger.LogError($"Update(): {ex}");
                return BadRequest(ex.Message);
            }

            // The cache is cleared whether UpdateUser returned true or false, and only a password
            // validation exception skips this step.
            UserService.ClearCachedExistingUserLogins(_memoryCache);

            string userLogin = RequestUserService.GetUserLogin(HttpContext.User);
            _auditLogSessionManager.WriteEvent(userLogin, AuditEventType.EditUser, isUserUpdated ? AuditOutcome.Success :AuditOutcome.Failure, new[] { user.Login });
            if (isUserUpdated == true)
            {
                // Tokens are cleared only when the update succeeded and the password, role or
                // login changed.
                if (isPasswordChanged || isRoleChanged || user.Login != userInDb.Login)
                {
                    // The third argument is true only when role and login are both unchanged.
                    // Example: changing only the password passes true, while changing the role
                    // passes false.
                    RequestUserService.ClearLoggedInTokensForUser(HttpContext, user.Login, !isRoleChanged && user.Login == userInDb.Login);
                    if (user.Login != userInDb.Login)
                    {
                        // On a rename, tokens stored under the old login are cleared as well as
                        // those under the new one.
                        RequestUserService.ClearLoggedInTokensForUser(HttpContext, userInDb.Login);
                        // When the user with id 1 is renamed, the current request's own session is
                        // also logged out.
                        if (user.UserId == 1 && userInDb.UserId == 1)
                        {
                            RequestUserService.LogOut(HttpContext);
                        }
                    }
                }
            }
            return new OkResult();
        }

        /// <summary>
        /// Delete users
        /// </summary>
        /// <param name="userIds">Id of users to be deleted.</param>
        [HttpDelete]
        [Route("delete")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [Versions("v0.9")]
        [AddAndDeleteObrovikUsersAccess]
        public IActionResult Delete([FromQuery] int[] userIds)
        {
            // DeleteUsers returns the users it removed. Requested ids that are not in that list
            // get no audit entry and no token clearing.
            var userBaseList = _userService.DeleteUsers(userIds);

            string userLogin = RequestUserService.GetUserLogin(HttpContext.User);
            // One audit session holds one DeleteUser event for each removed user and is disposed
            // when the using block ends.
            using (var session = _auditLogSessionManager.CreateAuditLogSession(userLogin))
            {
                // The loop goes over the requested ids, so audit events follow request order. Find
                // scans the whole returned list for each id.
                foreach (int userIdToBeDeleted in userIds)
                {
                    var userBase = userBaseList.Find(o => o.UserId == userIdToBeDeleted);
                    if (userBase != null)
                    {
                        session.Write(AuditEventType.DeleteUser, AuditOutcome.Success, new[] { userBase.Login });
                        RequestUserService.ClearLoggedInTokensForUser(HttpContext, userBase.Login);
                    }
                }
                // The cache is cleared once, after all deletions, even when no user was removed.
                UserService.ClearCachedExistingUserLogins(_memoryCache);
            }
            // The answer is 200 even when none of the ids matched a user.
            return new OkResult();
        }

        /// <summary>
        /// Unlocked user, which have many invalid pass attempt.
        /// </summary>
        /// <param name="userId">UserIds</param>
        [HttpPut]
        [Route("unlock")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [Versions("v0.9")]
        [AddAndDeleteObrovikUsersAccess]
        public IActionResult UnlockUsers([FromQuery] int[] userId)
        {
            try
            {
                // The service call and the auditing share one try block, so an exception from
                // either gives the same generic 400 and no 200.
                var result = _userService.UnlockUsers(userId);
                string userLogin = RequestUserService.GetUserLogin(HttpContext.User);
                using (var session = _auditLogSessionManager.CreateAuditLogSession(userLogin))
                {
                    foreach (int userIdToBeDeleted in userId)
                    {
                        // Only ids that the service returned produce an UnlockUserAccount event.
                        // Other ids are skipped without a sign.
                        var user = result.Find(o => o.UserId == userIdToBeDeleted);
                        if (user != null)
                        {
                            session.Write(AuditEventType.UnlockUserAccount, AuditOutcome.Success, new[] { user.Login });
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return BadRequest("LBL-USER-INTERNAL-SERVER-ERROR");
            }
            return new OkResult();
        }

        /// <summary>
        /// Is max user count reached.
        /// </summary>
        [HttpGet]
        [Route("max-user-count-reached")]
        [Produces(typeof(bool))]
        [Versions("v0.9")]
        [AddAndDeleteObrovikUsersAccess]
        public IActionResult IsMaxUserCountReached() => Ok(_userService.IsMaxUserCountReached());

        /// <summary>
        /// Is User exist.
        /// </summary>
        [HttpPost]
        [Route("exist")]
        [Produces(typeof(bool))]
        [Versions("v3.2")]        
        public IActionResult IsUserExist([FromBody] IsUserExistRequest request) => request == null ? BadRequest("IsUserExistRequest is empty") : Ok(_userService.IsUserExist(request.UserName, request.UserId));
    }
}
