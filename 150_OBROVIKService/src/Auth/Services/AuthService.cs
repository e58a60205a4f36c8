/*
 * Implements IAuthService over two user sources. Accounts in IUsersDataAccess come first, and a
 * login with no stored account is looked up and checked through IAdUserService. Failed logins are
 * counted in a static dictionary that every instance in the process shares and that a restart
 * empties. LockUserIfNecessary adds to it, CheckConseclusiveLogins reads it and SignIn clears it,
 * so the counts only hold when each failed validation is followed by LockUserIfNecessary and each
 * success by SignIn. The data access, user service and logger are resolved from the IoC container
 * on first use.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.Users.Service;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.Auth.Services
{
    /// <summary>
    /// <see cref="IAuthService"/> reading the signed-in user from the request's identity and the
    /// users from the user store (passwords as the users service stores them), else from the
    /// directory (<see cref="IAdUserService"/>). Failed logins in a row are counted per login in
    /// this process: at <see cref="MaxFailedLogins"/> a stored account is locked, and a login
    /// without one is refused for <see cref="FailedLoginsWindow"/>.
    /// </summary>
    public class AuthService : IAuthService
    {
        public const int MaxFailedLogins = 5;
        public static readonly TimeSpan FailedLoginsWindow = TimeSpan.FromMinutes(5);

        /// <summary>
        /// The key is the login, case-insensitive. The value holds the number of failures in a row
        /// and the UTC time of the last one.
        /// </summary>
        private static readonly ConcurrentDictionary<string, (int Count, DateTime Last)> FailedLogins =
            new ConcurrentDictionary<string, (int Count, DateTime Last)>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Guards CreateFirstUser within this process only.
        /// </summary>
        private static readonly object FirstUserLock = new object();

        private readonly IAdUserService _adUserService;
        private readonly Lazy<IUsersDataAccess> _usersDataAccess = IoC.Instance().GetLazy<IUsersDataAccess>();
        private readonly Lazy<IUserService> _userService = IoC.Instance().GetLazy<IUserService>();
        private readonly Lazy<ILogger<AuthService>> _logger = IoC.Instance().GetLazy<ILogger<AuthService>>();

        public AuthService(IAdUserService adUserService)
        {
            _adUserService = adUserService;
        }

        public string GetUserLogin(HttpContext context)
        {
            var user = context?.User;

            if (user?.Identity == null || !user.Identity.IsAuthenticated)
            {
                return null;
            }

            // Uses Identity.Name first, then the first Name or NameIdentifier claim; null when
            // neither exists.
            return user.Identity.Name ?? user.Claims.FirstOrDefault(c => c.Type == ClaimTypes.Name || c.Type == ClaimTypes.NameIdentifier)?.Value;
        }

        public User GetUserByLogin(string login)
        {
            if (string.IsNullOrWhiteSpace(login))
            {
                return null;
            }

            try
            {
                return _usersDataAccess.Value.Get(login);
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown, so callers see the data access exception
                // itself.
                _logger.Value?.LogError($"GetUserByLogin(): {ex.Message}");
                throw;
            }
        }

        public bool CheckIfLocalCaller(HttpContext context)
        {
            return SystemAccessMiddleware.IsLocalCaller(context);
        }

        public bool IsFirstLogin()
        {
            // True while the store holds no user at all; directory users do not count.
            return !_usersDataAccess.Value.Get().Any();
        }

        public User GetUser(string login)
        {
            // The stored account wins; the directory is asked only when no stored account exists.
            return GetUserByLogin(login) ?? _adUserService.GetUser(login);
        }

        public bool CheckConseclusiveLogins(string login)
        {
            // True only for a known login with at least MaxFailedLogins failures, the last under
            // FailedLoginsWindow ago. Five failures with the last 4 minutes ago refuse the login;
            // 5 minutes after the last one it goes through again.
            return login != null && FailedLogins.TryGetValue(login, out var failed)
                && failed.Count >= MaxFailedLogins && DateTime.UtcNow - failed.Last < FailedLoginsWindow;
        }

        public bool ValidateUser(string login, string password)
        {
            var user = GetUserByLogin(login);
            if (user == null)
            {
                return _adUserService.ValidateUser(login, password);
            }

            // An empty password, or an account whose Pass is null as after a lock, never matches.
            // Otherwise the UTF-8 bytes are compared with FixedTimeEquals, which also fails when
            // the lengths differ.
            return !string.IsNullOrEmpty(password) && user.Pass != null
                && CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(password), Encoding.UTF8.GetBytes(user.Pass));
        }

        public bool LockUserIfNecessary(User user)
        {
            var now = DateTime.UtcNow;
            // A failure within FailedLoginsWindow of the previous one adds 1, and a later one
            // starts again at 1. Failures at 0, 2, 4 and 6 minutes count 1, 2, 3, 4, while a gap
            // of 5 minutes resets the count to 1. AddOrUpdate may run the update more than once
            // under contention; only the stored result counts.
            var failed = FailedLogins.AddOrUpdate(user.Login, _ => (1, now),
                (_, last) => (now - last.Last < FailedLoginsWindow ? last.Count + 1 : 1, now));

            // A directory user has no stored account to lock: CheckConseclusiveLogins holds it off.
            if (failed.Count < MaxFailedLogins || user.UserId == 0)
            {
                return false;
            }

            // Once the account is locked the counter is cleared, so from then on the lock, not the
            // counter, keeps the login out.
            FailedLogins.TryRemove(user.Login, out _);
            user.IsUserLocked = true;
            // With Pass cleared, ValidateUser can no longer match this account.
            user.Pass = null;
            _logger.Value?.LogWarning($"LockUserIfNecessary(): {user.Login} locked after {failed.Count} failed logins");
            // True only when the store reports at least one edited row.
            return _usersDataAccess.Value.Edit(user) > 0;
        }

        public PasswordChangeReason ChangePasswordRequiredBy(User user)
        {
            // A stored reason wins; otherwise only the expiry date decides.
            if (user.PasswordChangeReason != PasswordChangeReason.NoChanges)
            {
                return user.PasswordChangeReason;
            }

            // Compares in local time. A null PasswordExpiration compares false, so such a password
            // never expires.
            return user.PasswordExpiration <= DateTime.Now ? PasswordChangeReason.PasswordExpired : PasswordChangeReason.NoChanges;
        }

        public void ChangePassword(ChangePasswordRequest request)
        {
            // Only stored accounts can change password; a directory login throws
            // ArgumentException.
            var user = GetUserByLogin(request.Login) ?? throw new ArgumentException("LBL-USER-ID-NOT-EXIST", nameof(request));
            // A null new password is stored as empty text. The save goes through IUserService,
            // with the reason reset and the expiry removed.
            user.Pass = request.NewPassword ?? string.Empty;
            user.PasswordChangeReason = PasswordChangeReason.NoChanges;
            user.PasswordExpiration = null;
            _userService.Value.UpdateUser(user);
        }

        public User CreateFirstUser(ChangePasswordRequest request)
        {
            // The check and the creation run under one lock, so two first logins at once in this
            // process create one administrator and the other call gets null.
            lock (FirstUserLock)
            {
                if (!IsFirstLogin())
                {
                    return null;
                }

                var user = new User { Login = request.Login, Pass = request.NewPassword ?? string.Empty, Role = UserRoles.Administrator };
                user.UserId = _userService.Value.CreateUser(user);
                return user;
            }
        }

        public void SignIn(HttpContext context, User user)
        {
            // A success clears the failure count before the sign-in.
            FailedLogins.TryRemove(user.Login, out _);
            RequestUserService.SignIn(context, user.Login, user.Role);
        }
    }
}
