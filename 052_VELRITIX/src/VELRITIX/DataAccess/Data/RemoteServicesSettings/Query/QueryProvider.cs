/*
 * Declares the two remote services settings statements that each dialect provider must supply.
 */
using VELRITIX.DataAccess.Data;

namespace VELRITIX.DataAccess.Data.RemoteServicesSettings.Query
{
    internal abstract class QueryProvider : OBROVIK.DataAccess.DbController.Abstract.IQueryProviderType
    {

      internal abstract string SelectSettings { get; }

      internal abstract string InsertOrUpdateSettings { get; }
    }
}
