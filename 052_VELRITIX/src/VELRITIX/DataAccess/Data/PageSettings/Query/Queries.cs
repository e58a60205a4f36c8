namespace VELRITIX.DataAccess.Data.PageSettings.Query
{
    /// <summary>
    /// Class which contains a series of queries which are used to interact 
    /// with the database in order to save and read the user's items per page
    /// configuration
    /// </summary>
    public static class Queries
    {
        /// <summary>
        /// Firebird form: MATCHING on the user_id and feature_type pair makes this one atomic
        /// statement, so a user keeps a single page-size row per feature even on repeated saves.
        /// </summary>
        internal const string UpsertItemsPerPage = @"UPDATE OR INSERT INTO ""UsersItemPerPage"" (""user_id"", ""feature_type"", ""amount_items_per_page"")
                VALUES (@user_id, @feature_type, @amount_items_per_page)
                MATCHING (""user_id"", ""feature_type"")";

        internal const string UpdateOrInsertItemsPerPage = @"UPDATE ""UsersItemPerPage""
                SET ""amount_items_per_page"" = @amount_items_per_page
                where ""user_id"" = @user_id and ""feature_type"" = @feature_type
                if @@ROWCOUNT=0
                	INSERT INTO ""UsersItemPerPage""
                    (""user_id"", ""feature_type"", ""amount_items_per_page"")
                    VALUES
                    (@user_id, @feature_type, @amount_items_per_page)";

        /// <summary>
        /// Returns every column, so adding a column to UsersItemPerPage changes the shape that
        /// callers read.
        /// </summary>
        internal const string SelectItemsPerPage = @"SELECT *
            FROM ""UsersItemPerPage""
            WHERE ""user_id"" = @user_id AND ""feature_type"" = @feature_type";

        /// <summary>
        /// Gives no rows for an unknown login, which callers must handle before keying a page-size
        /// row.
        /// </summary>
        internal const string SelectUserIdByLogin = @"SELECT ""user_id""
            FROM ""User""
            WHERE ""login"" = @login";
    }
}
