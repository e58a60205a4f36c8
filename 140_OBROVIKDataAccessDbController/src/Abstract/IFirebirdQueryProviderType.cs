namespace OBROVIK.DataAccess.DbController.Abstract
{
    /// <summary>
    /// Marks the query provider written for the Firebird dialect.
    /// </summary>
    public interface IFirebirdQueryProviderType : IQueryProviderType
    {
    }
}
