/*
 * Supplies the Firebird statements for reading and saving a user's per-feature page size, and for
 * resolving a login to a user id.
 */
namespace VELRITIX.DataAccess.Data.PageSettings.Query
{
    internal class FirebirdQueryProvider : QueryProvider, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
    {
      internal override string SelectFeaturePageSettings
      {
        get
        {
          return @"SELECT *
            FROM ""UsersItemPerPage""
            WHERE ""user_id"" = @user_id AND ""feature_type"" = @feature_type";
        }
      }

      internal override string InsertFeaturePageSettings
      {
        get
        {
          // UPDATE OR INSERT with MATCHING on user_id and feature_type updates the row for that
          // pair or inserts one, so this statement never adds a second row for the same pair.
          return @"UPDATE OR INSERT INTO ""UsersItemPerPage"" (""user_id"", ""feature_type"", ""amount_items_per_page"")
                VALUES (@user_id, @feature_type, @amount_items_per_page)
                MATCHING (""user_id"", ""feature_type"")";
        }
      }

      internal override string GetUserIdFromLogin
      {
        get
        {
          return @"SELECT ""user_id""
            FROM ""User""
            WHERE ""login"" = @login";
        }
      }
    }
}
