using System.Collections.Generic;
using System.Reflection;
using OBROVIK.DataAccess.DbManager;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;

namespace VELRITIX.DataAccess.DbManager;

/// <summary>
/// Database manager to handle database levels and migrations.
/// </summary>
public class VelritixMsSqlDatabaseManager : ObrovikMsSqlDatabaseManager
{
    #region Fields

    /// <summary>
    /// String resource manager for embedded scripts and string resources.
    /// </summary>
    private static readonly EmbeddedResourceManager _resourceManager = new(typeof(VelritixMsSqlDatabaseManager).Assembly);
    /// <summary>
    /// Same project key as the Firebird manager, so whichever manager the factory picks, the
    /// scripts are registered under one name.
    /// </summary>
    private const string ProjectName = "VELRITIX";

    #endregion Fields

    #region Database Structure Constructors

    /// <summary>
    /// Instantiates an instance of VELRITIX database manager handling MSSQL-based databases.
    /// </summary>
    /// <param name="dbSettings">Database connection related settings.</param>
    protected internal VelritixMsSqlDatabaseManager(DatabaseSettings dbSettings)
        : base(dbSettings)
    {
        // The static resource manager is shared by every instance, so registering it per instance
        // re-uses one reader over this assembly's embedded resources.
        RegisterProject(ProjectName, _resourceManager);
    }

    #endregion Database Structure Constructors

    #region ObrovikMsSqlDatabaseManager

    /// <summary>
    /// Earlier database names to carry over; each read builds a new list, so nothing a caller adds
    /// or removes is kept.
    /// </summary>
    protected override List<string> PreviousDatabaseNames =>
    [
        "playground"
    ];

    #endregion ObrovikMsSqlDatabaseManager
}
