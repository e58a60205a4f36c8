/*
 * Builds the parameter arrays that the user queries bind, each parameter created through the given
 * controller so it fits that controller's database. The full column set is built once in
 * CreateUserDbParams. The update set reuses it, drops the password and adds the id, so both stay
 * in step when a column is added.
 */
using System;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.DataAccess.Data.Users
{
    /// <summary>
    /// Parameters of the "User" queries; names match the placeholders of Query.QueryProvider.
    /// </summary>
    public static class UserHelpers
    {
        /// <summary>
        /// Single "login" parameter, used by UsersDataAccess.Get(string) to look a user up by
        /// login.
        /// </summary>
        public static IDbDataParameter[] CreateLoginDbParams(IDbController controller, string login)
        {
            return new[] { controller.CreateParameter("login", login) };
        }

        /// <summary>
        /// Single "userId" parameter, shared by the select-by-id and delete queries.
        /// </summary>
        public static IDbDataParameter[] CreateUserIdDbParams(IDbController controller, int userId)
        {
            return new[] { controller.CreateParameter("userId", userId) };
        }

        /// <summary>
        /// Every column of the user but the id; "password" is the stored value as the caller
        /// gives it.
        /// </summary>
        public static IDbDataParameter[] CreateUserDbParams(IDbController controller, User user)
        {
            // Nullable values become DBNull.Value, so a missing value is stored as NULL. The enums
            // Role and PasswordChangeReason are sent as their int values.
            return new[]
            {
                controller.CreateParameter("login", user.Login),
                controller.CreateParameter("password", (object)user.Pass ?? DBNull.Value),
                controller.CreateParameter("role", (int)user.Role),
                controller.CreateParameter("emailAddress", (object)user.EmailAddress ?? DBNull.Value),
                controller.CreateParameter("firstName", (object)user.FirstName ?? DBNull.Value),
                controller.CreateParameter("phoneNumber", (object)user.PhoneNumber ?? DBNull.Value),
                controller.CreateParameter("mobileNumber", (object)user.MobileNumber ?? DBNull.Value),
                controller.CreateParameter("organizationName", (object)user.OrganizationName ?? DBNull.Value),
                controller.CreateParameter("isLocked", user.IsUserLocked),
                controller.CreateParameter("passwordChangeReason", (int)user.PasswordChangeReason),
                controller.CreateParameter("passwordExpiration", (object)user.PasswordExpiration ?? DBNull.Value),
            };
        }

        /// <summary>
        /// The parameters of <see cref="CreateUserDbParams"/> without the password, plus the id.
        /// </summary>
        public static IDbDataParameter[] CreateUpdateUserDbParams(IDbController controller, User user)
        {
            var parameters = new List<IDbDataParameter>(CreateUserDbParams(controller, user));
            // The name is compared with any leading '@' trimmed, so the password is removed
            // whether or not the controller prefixes parameter names. UsersDataAccess.Edit writes
            // the password in a separate query, and only when one is given.
            parameters.RemoveAll(p => p.ParameterName.TrimStart('@') == "password");
            // The id picks the row to update; it is the only parameter that CreateUserDbParams
            // does not hold.
            parameters.Add(controller.CreateParameter("userId", user.UserId));
            return parameters.ToArray();
        }
    }
}
