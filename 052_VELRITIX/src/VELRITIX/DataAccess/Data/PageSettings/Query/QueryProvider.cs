/*
 * Declares the three page-settings statements that each database dialect's provider must supply.
 */
namespace VELRITIX.DataAccess.Data.PageSettings.Query
{
    internal abstract class QueryProvider: OBROVIK.DataAccess.DbController.Abstract.IQueryProviderType
    {
      internal abstract string SelectFeaturePageSettings { get; }

      internal abstract string InsertFeaturePageSettings { get; }

      internal abstract string GetUserIdFromLogin { get; }
    }
}
