using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Users.Query
{
    /// <summary>
    /// SQL of the "User" table. Quoted identifiers serve both dialects; only the insert, which
    /// returns the new id, differs.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        internal const string UserColumns = @"""user_id"", ""login"", ""password"", ""role"", ""email_address"", ""first_name"",
                ""phone_number"", ""mobile_number"", ""organization_name"", ""is_locked"", ""password_change_reason"", ""password_expiration""";

        public string SelectAll => $@"SELECT {UserColumns} FROM ""User"" ORDER BY ""user_id""";

        public string SelectById => $@"SELECT {UserColumns} FROM ""User"" WHERE ""user_id"" = @userId";

        public string SelectObrovikUserByLogin => $@"SELECT {UserColumns} FROM ""User"" WHERE ""login"" = @login";

        public string GetObrovikUserCount => @"SELECT COUNT(1) AS ""Count"" FROM ""User""";

        /// <summary>
        /// Updates everything but the password, which <see cref="UpdatePassword"/> sets.
        /// </summary>
        public string Update => @"UPDATE ""User"" SET
                ""login"" = @login, ""role"" = @role, ""email_address"" = @emailAddress, ""first_name"" = @firstName,
                ""phone_number"" = @phoneNumber, ""mobile_number"" = @mobileNumber, ""organization_name"" = @organizationName,
                ""is_locked"" = @isLocked, ""password_change_reason"" = @passwordChangeReason, ""password_expiration"" = @passwordExpiration
                WHERE ""user_id"" = @userId";

        public string Delete => @"DELETE FROM ""User"" WHERE ""user_id"" = @userId";

        public string UpdatePassword => @"UPDATE ""User"" SET ""password"" = @password WHERE ""user_id"" = @userId";

        /// <summary>
        /// Inserts a user from the parameters of UserHelpers.CreateUserDbParams; the single
        /// result value is the new "user_id".
        /// </summary>
        public abstract string CreateNew { get; }

        internal const string InsertColumns = @"(""login"", ""password"", ""role"", ""email_address"", ""first_name"", ""phone_number"",
                ""mobile_number"", ""organization_name"", ""is_locked"", ""password_change_reason"", ""password_expiration"")";

        internal const string InsertValues = @"(@login, @password, @role, @emailAddress, @firstName, @phoneNumber,
                @mobileNumber, @organizationName, @isLocked, @passwordChangeReason, @passwordExpiration)";
    }
}
