namespace OBROVIK.DataAccess.DbController.Abstract
{
    /// <summary>
    /// Marks the query provider written for the MS SQL Server dialect.
    /// </summary>
    public interface IMsSqlQueryProviderType : IQueryProviderType
    {
    }
}
