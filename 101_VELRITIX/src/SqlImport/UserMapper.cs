/*
 * Turns parsed fwk_user and fwk_user_role insert rows into User objects with roles. MapUser builds
 * each User, adds it to parseInfo.Users and records its login against its user_id in
 * userMapModels. MapUserRole marks those entries as administrator by user_id. AssignUserRoles then
 * looks the entries up by login and sets each user's Role. The list is instance state, so all
 * three calls must go through the same mapper. MapUser should run for a user before that user's
 * role rows, so both land on one entry, and AssignUserRoles must run last.
 */
using VELRITIX.Worker.ImportMinezo.Service.Models;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;

namespace SqlImport
{
    /// <summary>
    /// Map user records
    /// </summary>
    internal class UserMapper
    {
        internal const string UserTableName = "fwk_user";
        internal const string UserRoleTableName = "fwk_user_role";

        private const string LoginColumnName = "login_name";

        /// <summary>
        /// Helper property
        /// </summary>
        public ILogger<UserMapper> Logger => _logger.Value;

        private readonly Lazy<ILogger<UserMapper>> _logger = IoC.Instance().GetLazy<ILogger<UserMapper>>();

        /// <summary>
        /// Each entry ties a source user_id to its login and to whether any role row named it
        /// administrator.
        /// </summary>
        private List<UserMapModel> userMapModels = new();

        internal void MapUser(InsertStatement record, VELRITIX.Utility.DomainModel.ImportMinezo.ParseInfo parseInfo)
        {
            var user = new User();
            user.Login = record.GetNullableValue<string>(LoginColumnName);

            // Rows without a login are dropped with only a log entry, because login is the key
            // AssignUserRoles matches on.
            if (string.IsNullOrEmpty(user.Login))
            {
                _logger.Value.LogError("MapUser skip user login is null or empty");
                return;
            }

            user.FirstName = record.GetNullableValue<string>("name");
            user.MobileNumber = record.GetNullableValue<string>("cell_phone");
            user.OrganizationName = record.GetNullableValue<string>("company");
            user.Pass = record.GetNullableValue<string>("passwd");
            user.PhoneNumber = record.GetNullableValue<string>("phone");
            user.IsUserLocked = IsUserLocked(record);
            user.EmailAddress = record.GetNullableValue<string>("email1");

            // A missing email is stored as an empty string rather than null.
            if (user.EmailAddress == null)
                user.EmailAddress = string.Empty;

            parseInfo.Users.Add(user);

            // register user's login to user's id for admin fetching
            RegisterUserLogin(user.Login, record);
        }

        internal void MapUserRole(InsertStatement record, VELRITIX.Utility.DomainModel.ImportMinezo.ParseInfo parseInfo)
        {
            var minezoUserId = record.GetNullableValue<string>("user_id");

            // The comparison ignores case, so "Administrator" and "ADMINISTRATOR" both count.
            var isAdministrator = record.GetNullableValue<string>("role_id").ToLower() == "administrator";

            var map = userMapModels.FirstOrDefault(m => m.MinezoUserId == minezoUserId);

            if (map == null)
            {
                userMapModels.Add(new() { MinezoUserId = minezoUserId, IsAdministrator = isAdministrator });
            }
            else
            {
                // Once any role row grants administrator, the user keeps it; a later plain role
                // row never clears the flag.
                map.IsAdministrator = map.IsAdministrator || isAdministrator;
            }
        }

        internal void AssignUserRoles(VELRITIX.Utility.DomainModel.ImportMinezo.ParseInfo parseInfo, List<InsertStatement> records)
        {
            foreach (var user in parseInfo.Users)
            {
                var map = userMapModels.FirstOrDefault(m => m.UserLogin == user.Login);

                // A user with no map entry, or whose entry never got an administrator role row,
                // defaults to UserRoles.User.
                if (map == null || map.IsAdministrator == false)
                {
                    user.Role = UserRoles.User;
                }
                else
                {
                    user.Role = UserRoles.Administrator;
                }
            }
        }

        private bool IsUserLocked(InsertStatement record)
        {
            // bool.TryParse accepts only true or false, in any case. A value such as "1" fails, is
            // logged and leaves result false, so the user is not locked. An empty or missing value
            // also means not locked.
            var islocked = record.GetNullableValue<string>("disabled");

            if (string.IsNullOrEmpty(islocked))
                return false;

            bool result = false;
            if (!bool.TryParse(islocked, out result))
            {
                _logger.Value.LogError("IsUserLocked cannot parse {0}", islocked);
            }
            return result;
        }

        private void RegisterUserLogin(string login, InsertStatement record)
        {
            // Entries are looked up by login here. A new entry also takes the row's user_id, so
            // MapUserRole can find it later.
            var map = userMapModels.FirstOrDefault(m => m.UserLogin == login);

            if (map == null)
            {
                userMapModels.Add(new() { MinezoUserId = record.GetNullableValue<string>("user_id"), UserLogin = login });
            }
            else
            {
                map.UserLogin = login;
            }
        }
    }
}
