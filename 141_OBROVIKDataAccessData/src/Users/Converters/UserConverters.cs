using System;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.DataAccess.Data.Users.Converters
{
    /// <summary>
    /// Reads users and counts from the rows of the "User" queries.
    /// </summary>
    public static class UserConverters
    {
        /// <summary>
        /// True when the query returned a row.
        /// </summary>
        public static bool IsExistFrom(IDataReader reader)
        {
            return reader.Read();
        }

        public static int GetTotalUserCount(IDataReader reader)
        {
            return reader.Read() ? Convert.ToInt32(reader["Count"]) : 0;
        }

        /// <summary>
        /// The user of the next row, or null when there is none.
        /// </summary>
        public static User UserFrom(IDataReader reader)
        {
            return reader.Read() ? ReadUser(reader) : null;
        }

        /// <summary>
        /// The user of the current row.
        /// </summary>
        public static User ReadUser(IDataReader reader)
        {
            return new User
            {
                UserId = reader.GetIntNullable("user_id") ?? 0,
                Login = reader.GetStringNullable("login"),
                Pass = reader.GetStringNullable("password"),
                Role = reader.GetEnum<UserRoles>("role"),
                EmailAddress = reader.GetStringNullable("email_address"),
                FirstName = reader.GetStringNullable("first_name"),
                PhoneNumber = reader.GetStringNullable("phone_number"),
                MobileNumber = reader.GetStringNullable("mobile_number"),
                OrganizationName = reader.GetStringNullable("organization_name"),
                IsUserLocked = reader.GetBooleanNullable("is_locked") ?? false,
                PasswordChangeReason = reader.GetEnum<PasswordChangeReason>("password_change_reason"),
                PasswordExpiration = reader.GetDateTimeNullable("password_expiration"),
            };
        }
    }
}
