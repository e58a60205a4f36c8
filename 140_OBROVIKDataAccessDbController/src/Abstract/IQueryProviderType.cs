namespace OBROVIK.DataAccess.DbController.Abstract
{
    /// <summary>
    /// Marks a class that supplies the SQL text of one data access class for one database dialect.
    /// </summary>
    public interface IQueryProviderType
    {
    }
}
