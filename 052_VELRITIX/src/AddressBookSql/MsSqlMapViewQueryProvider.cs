/*
 * Supplies the SQL Server variant of the map-view statements by returning the shared
 * MapViewSqlText strings unchanged, adding no logic of its own.
 */
using AccountQueries;
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql
{
    internal class MsSqlMapViewQueryProvider : QueryProviderBase, IMsSqlQueryProviderType
    {
        internal override string GetInsertMapSql()
        {
            return MapViewSqlText.InsertMapSql;
        }

        internal override string GetUpsertDeviceCoordinatesSql()
        {
            return MapViewSqlText.UpsertDeviceCoordinatesSql;
        }
    }
}
