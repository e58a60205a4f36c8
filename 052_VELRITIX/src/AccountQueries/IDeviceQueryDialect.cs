/*
 * Extends the query-provider type contract with a call that returns a dialect name.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AccountQueries
{
    internal interface IDeviceQueryDialect : IQueryProviderType
    {
        string DialectName();
    }
}
