/*
 * Gives Firebird its user insert, which hands back the new "user_id" with a RETURNING clause;
 * every other statement comes from QueryProvider.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Users.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string CreateNew => $@"INSERT INTO ""User"" {InsertColumns} VALUES {InsertValues} RETURNING ""user_id""";
    }
}
