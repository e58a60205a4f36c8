using System;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController
{
    /// <summary>
    /// Creates the controller and the query providers that match the configured database.
    /// </summary>
    public static class DatabaseFactory
    {
        /// <summary>
        /// True when the settings point at a Firebird database. Firebird and embedded settings
        /// are Firebird, and so are settings whose database name is a Firebird one even with the
        /// MS SQL type (the same choice the database manager factories make).
        /// </summary>
        public static bool IsFirebird(DatabaseSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings), "The database settings are not set.");
            }

            if (settings.DatabaseType == DatabaseType.Undefined)
            {
                throw new InvalidOperationException("The database type is undefined.");
            }

            return settings.DatabaseType == DatabaseType.Firebird
                   || settings.DatabaseType == DatabaseType.Embedded
                   || settings.DatabaseName == DatabaseName.Firebird
                   || settings.DatabaseName == DatabaseName.S1DB;
        }

        /// <summary>
        /// Opens a controller on the database of the settings.
        /// </summary>
        public static IDbController CreateController(DatabaseSettings settings, string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new InvalidOperationException("The database connection string is not set.");
            }

            return IsFirebird(settings)
                ? new FirebirdDbController(connectionString)
                : new MsSqlDbController(connectionString);
        }

        /// <summary>
        /// Creates the query provider for the dialect of the settings.
        /// </summary>
        public static TProvider CreateQueryProvider<TProvider, TMsSqlProvider, TFirebirdProvider>(DatabaseSettings settings)
            where TMsSqlProvider : TProvider, IMsSqlQueryProviderType
            where TFirebirdProvider : TProvider, IFirebirdQueryProviderType
        {
            var type = IsFirebird(settings) ? typeof(TFirebirdProvider) : typeof(TMsSqlProvider);
            return (TProvider)Activator.CreateInstance(type, true);
        }
    }
}
