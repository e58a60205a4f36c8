using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.DbManager.Abstract;

/// <summary>
/// Provides the method to create an instance of specific implementation of IDatabaseManager.
/// </summary>
public interface IDatabaseManagerFactory
{
    /// <summary>
    /// Creates the database manager instance.
    /// </summary>
    /// <param name="dbSettings">The database settings.</param>
    /// <returns>Instance of concrete implementation of database manager.</returns>
    IDatabaseManager CreateManager(DatabaseSettings dbSettings);
}
