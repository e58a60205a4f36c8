/*
 * Declares the two map-view SQL texts that every database-specific query provider must supply.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AccountQueries
{
    internal abstract class QueryProviderBase : IQueryProviderType
    {
        internal abstract string GetInsertMapSql();

        internal abstract string GetUpsertDeviceCoordinatesSql();
    }
}
