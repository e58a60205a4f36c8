/*
 * Chooses the engine-specific database manager from the settings' DatabaseType. Firebird gives the
 * Firebird manager, and MSSQL gives the MS SQL manager unless DatabaseName says Firebird.
 * Undefined or any other value throws InvalidOperationException.
 */
using OBROVIK.DataAccess.DbManager.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;

namespace OBROVIK.DataAccess.DbManager
{
    public class DatabaseManagerFactory : IDatabaseManagerFactory
    {
        public virtual IDatabaseManager CreateManager(DatabaseSettings dbSettings)
        {
            switch (dbSettings.DatabaseType)
            {
                case DatabaseType.Undefined:
                    throw new InvalidOperationException($"The database manager could not be created for the undefined database type.");

                case DatabaseType.Firebird:
                    return new ObrovikFirebirdDatabaseManager(dbSettings);

                case DatabaseType.MSSQL:
                    switch (dbSettings.DatabaseName)
                    {
                        case DatabaseName.Firebird: return new ObrovikFirebirdDatabaseManager(dbSettings);
                        default: return new ObrovikMsSqlDatabaseManager(dbSettings);
                    }

                default:
                    throw new InvalidOperationException($"The database manager could not be created for the unsupported database type: {dbSettings.DatabaseType}");
            }
        }
    }
}
