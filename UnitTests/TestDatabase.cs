using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using VELRITIX.DataAccess.DbManager;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// A database of a fixture's own on the Firebird server that .ci/run starts on this machine,
    /// made anew by the program's VELRITIX database manager.
    /// </summary>
    internal static class TestDatabase
    {
        public static readonly DatabaseSettings Settings = new DatabaseSettings
        {
            DatabaseType = DatabaseType.Firebird, Server = "127.0.0.1", PortNumber = 3050, UserID = "SYSDBA", Password = "masterkey"
        };

        /// <summary>
        /// The program's VELRITIX Firebird manager with a database name of the fixture's (with the
        /// NetGW gateway's project when asked).
        /// </summary>
        public sealed class Manager(string name, bool netGW = false) : VelritixFirebirdDatabaseManager(Settings, netGW)
        {
            protected override string DatabaseName => name;

            protected override List<string> PreviousDatabaseNames => null;
        }

        /// <summary>
        /// Drops the database of that name if it exists, creates it with the program's schema and
        /// gives its connection string.
        /// </summary>
        public static string Create(string name, bool netGW = false)
        {
            var manager = new Manager(name, netGW);
            if (manager.IsDatabaseExist)
            {
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(manager.GetConnectionString());
            }

            manager.PrepareDatabase();
            return manager.GetConnectionString();
        }
    }
}
