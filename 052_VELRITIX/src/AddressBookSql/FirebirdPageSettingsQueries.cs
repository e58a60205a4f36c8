/*
 * Supplies the Firebird SQL for page settings. The upsert uses UPDATE OR INSERT with MATCHING, so
 * one statement overwrites the amount when a row for the same user and feature exists and adds a
 * row otherwise.
 */
using AccountQueries;
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql
{
    internal class FirebirdPageSettingsQueries : PageSettingsQueryProviderBase, IFirebirdQueryProviderType
    {
        internal override string SelectFeaturePageSettingsQuery()
        {
            // SELECT * is safe to map because the reader picks columns by name, not by position.
            return $@"SELECT *
            FROM ""UsersItemPerPage""
            WHERE ""user_id"" = @user_id AND ""feature_type"" = @feature_type";
        }

        internal override string UpsertFeaturePageSettingsQuery()
        {
            return $@"UPDATE OR INSERT INTO ""UsersItemPerPage"" (""user_id"", ""feature_type"", ""amount_items_per_page"")
                VALUES (@user_id, @feature_type, @amount_items_per_page)
                MATCHING (""user_id"", ""feature_type"")";
        }

        internal override string SelectUserIdByLoginQuery()
        {
            return $@"SELECT ""user_id""
            FROM ""User""
            WHERE ""login"" = @login";
        }
    }
}
