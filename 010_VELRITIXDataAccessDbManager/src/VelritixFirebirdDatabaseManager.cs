using System.Collections.Generic;
using System.Reflection;
using OBROVIK.DataAccess.DbManager;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;

namespace VELRITIX.DataAccess.DbManager;

/// <summary>
/// Database manager to handle database levels and migrations.
/// </summary>
public class VelritixFirebirdDatabaseManager : ObrovikFirebirdDatabaseManager
{
    #region Fields

    /// <summary>
    /// String resource manager for embedded scripts and string resources.
    /// </summary>
    private static readonly EmbeddedResourceManager _resourceManager = new(typeof(VelritixFirebirdDatabaseManager).Assembly);
    /// <summary>
    /// Key under which this assembly's embedded scripts are registered with the shared framework;
    /// the MSSQL manager uses the same value, so both back ends register the same project name.
    /// </summary>
    private const string ProjectName = "VELRITIX";

    #endregion Fields

    #region Database Structure Constructors

    /// <summary>
    /// Instantiates an instance of VELRITIX database manager handling Firebird-based databases.
    /// </summary>
    /// <param name="dbSettings">Database connection related settings.</param>
    /// <param name="netGW">Whether the database is the NetGW gateway's, which
    /// keeps the gateway's tables as a project of its own.</param>
    protected internal VelritixFirebirdDatabaseManager(DatabaseSettings dbSettings, bool netGW = false)
        : base(dbSettings)
    {
        // Runs after the base constructor has finished with the settings, so the scripts are
        // registered before any level or migration work on this instance can use them.
        RegisterProject(ProjectName, _resourceManager);
        if (netGW)
            RegisterProject("NetGW", _resourceManager);
    }

    #endregion Database Structure Constructors

    #region ObrovikFirebirdDatabaseManager

    /// <summary>
    /// Earlier database names to carry over; each read builds a new list, so a change a caller
    /// makes to the returned list does not persist.
    /// </summary>
    protected override List<string> PreviousDatabaseNames =>
    [
        "playground"
    ];

    #endregion ObrovikFirebirdDatabaseManager
}
