using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;

namespace OBROVIK.DataAccess.DbManager;

/// <summary>
/// This class manages the implementation of OBROVIK (Firebird) database processing.
/// It use implementation of FirebirdDatabaseManager.
/// It uses customized resource manager to take the scripts from OBROVIK-specific directory.
/// </summary>
public class ObrovikFirebirdDatabaseManager : FirebirdDatabaseManager
{
    private const string OBROVIK = "OBROVIK";

    private static readonly EmbeddedResourceManager ObrovikResourceManager = new(typeof(ObrovikFirebirdDatabaseManager).Assembly);

    /// <summary>
    /// Initializes a new instance of the <see cref="ObrovikFirebirdDatabaseManager"/> class.
    /// </summary>
    /// <param name="dbSettings">The database settings</param>
    public ObrovikFirebirdDatabaseManager(DatabaseSettings dbSettings) : base(dbSettings)
    {
        // The OBROVIK project is registered with this assembly's resources, so its scripts are
        // read from its own embedded directory.
        RegisterProject(OBROVIK, ObrovikResourceManager);
    }
}
