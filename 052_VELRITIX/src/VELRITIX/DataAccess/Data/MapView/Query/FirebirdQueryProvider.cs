/*
 * Supplies the Firebird insert and upsert text to code that works through QueryProvider.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.MapView.Query
{
    internal class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        internal override string InsertMap => FirebirdQueries.InsertMap;

        internal override string InsertOrUpdateDevice => FirebirdQueries.InsertOrUpdateDevice;
    }
}
