/*
 * Supplies the SQL Server statements for per-feature page sizes, using the same parameter names as
 * the Firebird provider.
 */
using System.Data.SqlClient;

namespace VELRITIX.DataAccess.Data.PageSettings.Query
{
    internal class MsSqlQueryProvider : QueryProvider, OBROVIK.DataAccess.DbController.Abstract.IMsSqlQueryProviderType
    {
      internal override string SelectFeaturePageSettings => @"SELECT *
            FROM ""UsersItemPerPage""
            WHERE ""user_id"" = @user_id AND ""feature_type"" = @feature_type";

      internal override string InsertFeaturePageSettings => @"UPDATE ""UsersItemPerPage""
                SET ""amount_items_per_page"" = @amount_items_per_page
                where ""user_id"" = @user_id and ""feature_type"" = @feature_type
                if @@ROWCOUNT=0
                	INSERT INTO ""UsersItemPerPage""
                    (""user_id"", ""feature_type"", ""amount_items_per_page"")
                    VALUES
                    (@user_id, @feature_type, @amount_items_per_page)";

      internal override string GetUserIdFromLogin => @"SELECT ""user_id""
            FROM ""User""
            WHERE ""login"" = @login";
    }
}
