/*
 * Supplies the SQL Server texts for page settings; the select and the login lookup are the same as
 * the Firebird ones, and only the upsert differs.
 */
using AccountQueries;
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql
{
    internal class MsSqlPageSettingsQueries : PageSettingsQueryProviderBase, IMsSqlQueryProviderType
    {
        internal override string SelectFeaturePageSettingsQuery()
        {
            return $@"SELECT *
            FROM ""UsersItemPerPage""
            WHERE ""user_id"" = @user_id AND ""feature_type"" = @feature_type";
        }

        internal override string UpsertFeaturePageSettingsQuery()
        {
            // Works as an upsert in a single batch: the UPDATE runs first, and @@ROWCOUNT holds
            // the number of rows it changed. When that number is zero, meaning no row exists for
            // this user and feature, the INSERT adds one.
            return $@"UPDATE ""UsersItemPerPage""
                SET ""amount_items_per_page"" = @amount_items_per_page
                where ""user_id"" = @user_id and ""feature_type"" = @feature_type
                if @@ROWCOUNT=0
                	INSERT INTO ""UsersItemPerPage""
                    (""user_id"", ""feature_type"", ""amount_items_per_page"")
                    VALUES
                    (@user_id, @feature_type, @amount_items_per_page)";
        }

        internal override string SelectUserIdByLoginQuery()
        {
            return $@"SELECT ""user_id""
            FROM ""User""
            WHERE ""login"" = @login";
        }
    }
}
