/*
 * Gives MS SQL Server its user insert, which hands back the new "user_id" with OUTPUT INSERTED
 * placed before VALUES; every other statement comes from QueryProvider.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Users.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string CreateNew => $@"INSERT INTO ""User"" {InsertColumns} OUTPUT INSERTED.""user_id"" VALUES {InsertValues}";
    }
}
