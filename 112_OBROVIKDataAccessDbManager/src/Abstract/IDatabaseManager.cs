using OBROVIK.Utility.DomainModel.Connection;

namespace OBROVIK.DataAccess.DbManager.Abstract;

/// <summary>
/// Defines the methods and properties for manage different databases.
/// </summary>
public interface IDatabaseManager
{
    /// <summary>
    /// Shows if the database currently exists.
    /// </summary>
    bool IsDatabaseExist { get; }
        
    /// <summary>
    /// Prepares the database: creates it if needed, updates database to current version if needed.
    /// </summary>
    void PrepareDatabase();

    /// <summary>
    /// Gets the connection string.
    /// </summary>
    /// <returns>Database connection string.</returns>
    string GetConnectionString();

    /// <summary>
    /// Tests the connection to the database.
    /// </summary>
    /// <returns>Structure which describes if connection is successful.</returns>
    ConnectionTestResult CheckConnection();
    /// <summary>
    /// Gets the database version. 
    /// </summary>
    /// <returns>The database version.</returns>
    DbVersion GetDatabaseVersion();

    /// <summary>
    /// Stops using the database.
    /// </summary>
    void StopUsingDb();
        
    /// <summary>
    /// Logs the connection string.
    /// </summary>
    void LogConnectionString();
    
    /// <summary>
    /// Migrates the Firebird 2.5 database to Firebird 3.
    /// </summary>
    void MigrateDBtoFB3();
        
    /// <summary>
    /// Gets the ODS version.
    /// </summary>
    /// <returns>The ODS version of the database.</returns>
    int GetOdsVersion();
}
