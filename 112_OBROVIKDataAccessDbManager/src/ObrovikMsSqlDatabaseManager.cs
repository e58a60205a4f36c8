using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;

namespace OBROVIK.DataAccess.DbManager;

/// <summary>
/// This class manages the implementation of OBROVIK (Microsoft SQL Server) database processing.
/// It uses implementation of MsSqlDatabaseManager.
/// It uses customized resource manager to take the scripts from OBROVIK-specific directory.
/// </summary>
public class ObrovikMsSqlDatabaseManager : MsSqlDatabaseManager
{
    private const string OBROVIK = "OBROVIK";

    private static readonly EmbeddedResourceManager ObrovikResourceManager = new(typeof(ObrovikMsSqlDatabaseManager).Assembly);

    /// <summary>
    /// Initializes a new instance of the <see cref="ObrovikMsSqlDatabaseManager"/> class.
    /// </summary>
    /// <param name="dbSettings">The database settings</param>
    public ObrovikMsSqlDatabaseManager(DatabaseSettings dbSettings) : base(dbSettings)
    {
        // The OBROVIK project is registered with this assembly's resources, so its scripts are
        // read from its own embedded directory.
        RegisterProject(OBROVIK, ObrovikResourceManager);
    }
}
