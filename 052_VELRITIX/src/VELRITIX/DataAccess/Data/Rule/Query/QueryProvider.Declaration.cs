using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Rule.Query
{
    /// <summary>
    /// Database-neutral set of statement texts; each derived provider supplies the dialect-specific
    /// SQL.
    /// </summary>
    public abstract partial class QueryProvider : IQueryProviderType
    {
        #region query

        #endregion
    }
}
