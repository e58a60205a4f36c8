using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Caching.Memory;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Users.Models;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.Common.Validation.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.Users.Service
{
    /// <summary>
    /// The user accounts of the system; passwords are checked against the password policy of the
    /// system configuration before they are stored.
    /// </summary>
    public class UserService : IUserService
    {
        /// <summary>
        /// Memory cache key of the logins of the existing users.
        /// </summary>
        public const string ExistingUserLoginsCacheKey = "ExistingUserLogins";

        private readonly IUsersDataAccess _dataAccess;
        private readonly Lazy<ISystemSecurityService> _systemSecurityService = IoC.Instance().GetLazy<ISystemSecurityService>();

        public UserService(IUsersDataAccess dataAccess)
        {
            _dataAccess = dataAccess;
        }

        /// <summary>
        /// Drops the cached logins, so the next reader loads them again.
        /// </summary>
        public static void ClearCachedExistingUserLogins(IMemoryCache memoryCache)
        {
            memoryCache?.Remove(ExistingUserLoginsCacheKey);
        }

        /// <summary>
        /// Users are handed out without their stored password: one sent back to UpdateUser with it
        /// would count as a password change.
        /// </summary>
        public IEnumerable<User> GetUsers() => _dataAccess.Get()?.Select(WithoutPassword).ToList();

        public User GetUserById(int userId) => WithoutPassword(_dataAccess.Get(userId));

        private static User WithoutPassword(User user)
        {
            if (user != null)
            {
                user.Pass = null;
            }

            return user;
        }

        public int CreateUser(User user)
        {
            ValidatePassword(user.Pass);
            return _dataAccess.Create(user);
        }

        public bool UpdateUser(User user)
        {
            if (_dataAccess.Get(user.UserId) == null)
            {
                return false;
            }

            // A null password leaves the stored one unchanged.
            if (user.Pass != null)
            {
                ValidatePassword(user.Pass);
            }

            return _dataAccess.Edit(user) > 0;
        }

        public List<UserBaseInfo> DeleteUsers(int[] userIds)
        {
            var deleted = new List<UserBaseInfo>();
            foreach (var userId in (userIds ?? new int[0]).Distinct())
            {
                var user = _dataAccess.Get(userId);
                if (user != null && _dataAccess.Delete(userId) > 0)
                {
                    deleted.Add(new UserBaseInfo { UserId = user.UserId, Login = user.Login });
                }
            }

            return deleted;
        }

        public List<UserBaseInfo> UnlockUsers(int[] userIds)
        {
            var unlocked = new List<UserBaseInfo>();
            foreach (var userId in (userIds ?? new int[0]).Distinct())
            {
                var user = _dataAccess.Get(userId);
                if (user == null)
                {
                    continue;
                }

                user.IsUserLocked = false;
                user.Pass = null;
                if (_dataAccess.Edit(user) > 0)
                {
                    unlocked.Add(new UserBaseInfo { UserId = user.UserId, Login = user.Login });
                }
            }

            return unlocked;
        }

        public bool IsMaxUserCountReached() => _dataAccess.IsMaxUserCountReached();

        public bool IsUserExist(string login, int? userId = null)
        {
            var user = _dataAccess.Get(login);
            return user != null && (!userId.HasValue || user.UserId != userId.Value);
        }

        /// <summary>
        /// An empty password is refused; so are characters other than printable ASCII (whatever
        /// the policy), and, when the policy is on, passwords with fewer upper case letters, lower
        /// case letters, digits or symbols than it requires (at least one of each required kind).
        /// </summary>
        private void ValidatePassword(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                throw new UserPasswordValidationException("LBL-USER-PASSWORD-IS-EMPTY");
            }

            if (password.Any(c => c < ' ' || c > '~'))
            {
                throw new PasswordPolicyNotSatisfiedException(PasswordValidationError.UnsupportedCharacters, "LBL-PASSWORD-UNSUPPORTED-CHARACTERS");
            }

            PasswordPolicySettings policy = _systemSecurityService.Value.GetPasswordPolicySettings();
            if (policy == null || !policy.UsePolicy)
            {
                return;
            }

            Check(policy.UpperCaseRequired, policy.MinUpperCaseNumber, password.Count(c => c >= 'A' && c <= 'Z'), PasswordValidationError.MissingUppercase, "LBL-PASSWORD-MISSING-UPPERCASE");
            Check(policy.LowerCaseRequired, policy.MinLowerCaseNumber, password.Count(c => c >= 'a' && c <= 'z'), PasswordValidationError.MissingLowercase, "LBL-PASSWORD-MISSING-LOWERCASE");
            Check(policy.NumberRequired, policy.MinDigitsNumber, password.Count(c => c >= '0' && c <= '9'), PasswordValidationError.MissingNumbers, "LBL-PASSWORD-MISSING-NUMBERS");
            Check(policy.SymbolRequired, policy.MinSymbolsNumber, password.Count(c => !char.IsLetterOrDigit(c)), PasswordValidationError.MissingSymbols, "LBL-PASSWORD-MISSING-SYMBOLS");
        }

        private static void Check(bool required, int minimum, int count, PasswordValidationError error, string message)
        {
            if (required && count < Math.Max(1, minimum))
            {
                throw new PasswordPolicyNotSatisfiedException(error, message);
            }
        }
    }
}
