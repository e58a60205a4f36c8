/*
 * Declares the two statements whose syntax differs between providers.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.MapView.Query
{
    internal abstract class QueryProvider : IQueryProviderType
    {
        internal abstract string InsertMap { get; }
        internal abstract string InsertOrUpdateDevice { get; }
    }
}
