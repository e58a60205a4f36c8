/*
 * Supplies the SQL Server insert and upsert text through QueryProvider.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.MapView.Query
{
    internal class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        internal override string InsertMap => MsSqlQueries.InsertMap;

        internal override string InsertOrUpdateDevice => MsSqlQueries.InsertOrUpdateDevice;
    }
}
