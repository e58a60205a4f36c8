/*
 * Builds a database manager from the settings' database type. Undefined or unsupported types throw
 * InvalidOperationException, and Firebird gets the VELRITIX Firebird manager. MsSQLDB gets the
 * MSSQL manager, except when the name is S1DB. The Firebird manager's gateway flag comes from
 * GatewayServiceActivator.IsGateway over the FeatureSet property, which is read on each such call.
 */
using System;
using OBROVIK.DataAccess.DbManager;
using OBROVIK.DataAccess.DbManager.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.DataAccess.DbManager;

/// <summary>
/// Creates VELRITIX-specific database manager instances.
/// </summary>
public class VelritixDatabaseManagerFactory : IDatabaseManagerFactory
{
    /// <summary>
    /// The program's feature set; the NetGW gateway's database holds the NetGW project too.
    /// </summary>
    public OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet FeatureSet { get; set; }

    #region IDatabaseManagerFactory

    /// <inheritdoc />
    public virtual IDatabaseManager CreateManager(DatabaseSettings dbSettings)
    {
        // The database name is checked only for MsSQLDB. For example, type MsSQLDB with name S1DB
        // yields a Firebird manager that also registers the NetGW project on a gateway. Any other
        // name yields the MSSQL manager, which registers only the VELRITIX project.
        return dbSettings.DatabaseType switch
        {
            DatabaseType.Undefined  => throw new InvalidOperationException("The database manager could not be created for the undefined database type."),
            DatabaseType.Firebird   => new VelritixFirebirdDatabaseManager(dbSettings, NetGW.Service.Gateway.Activation.GatewayServiceActivator.IsGateway(FeatureSet)),
            DatabaseType.MsSQLDB    => dbSettings.DatabaseName switch
            {
                DatabaseName.S1DB   => new VelritixFirebirdDatabaseManager(dbSettings, NetGW.Service.Gateway.Activation.GatewayServiceActivator.IsGateway(FeatureSet)),
                _                   => new VelritixMsSqlDatabaseManager(dbSettings)
            },
            _ => throw new InvalidOperationException($"The database manager could not be created for the unsupported database type: {dbSettings.DatabaseType}")
        };
    }

    #endregion IDatabaseManagerFactory
}
