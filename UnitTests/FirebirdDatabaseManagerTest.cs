/*
 * Checks that the database manager creates the Firebird database from nothing, and that
 * PrepareDatabase run by a second manager on the existing database keeps both its version and its
 * rows. Any existing database is dropped first, so the creation path always runs. Execute opens a
 * new connection for each statement and returns the statement's scalar result.
 */
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using VELRITIX.DataAccess.DbManager;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The program's database manager against the Firebird server that .ci/run starts on this machine.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class FirebirdDatabaseManagerTest
    {
        /// <summary>
        /// The settings point at a Firebird server on the local machine, port 3050. The second
        /// manager is built from the same settings, so it finds the database the first one made.
        /// </summary>
        private static readonly DatabaseSettings Settings = new DatabaseSettings
        {
            DatabaseType = DatabaseType.Firebird, Server = "127.0.0.1", PortNumber = 3050, UserID = "SYSDBA", Password = "masterkey"
        };

        [Test]
        public void CreatesTheDatabaseAndASecondStartKeepsItsRows()
        {
            var manager = new VelritixDatabaseManagerFactory().CreateManager(Settings);
            if (manager.IsDatabaseExist)
            {
                // ClearAllPools closes pooled connections, which would otherwise keep the database
                // open and make DropDatabase fail.
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(manager.GetConnectionString());
            }

            manager.PrepareDatabase();
            Assert.That(manager.IsDatabaseExist, Is.True);
            var version = manager.GetDatabaseVersion().ToString();
            // This row would be lost if the second PrepareDatabase recreated the database instead
            // of keeping it.
            Execute(manager.GetConnectionString(), "INSERT INTO \"Configuration\" (\"key\", \"value\") VALUES ('test-key', 'kept')");

            var second = new VelritixDatabaseManagerFactory().CreateManager(Settings);
            second.PrepareDatabase();

            Assert.That(second.GetDatabaseVersion().ToString(), Is.EqualTo(version));
            Assert.That(Execute(second.GetConnectionString(), "SELECT \"value\" FROM \"Configuration\" WHERE \"key\" = 'test-key'"), Is.EqualTo("kept"));
            // The system table RDB$RELATIONS holds one row per table, so a count of 1 shows that
            // the DeviceBaseInfo table exists.
            Assert.That(Execute(second.GetConnectionString(), "SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = 'DeviceBaseInfo'"), Is.EqualTo(1));
        }

        private static object Execute(string connectionString, string sql)
        {
            using var connection = new FbConnection(connectionString);
            connection.Open();
            using var command = new FbCommand(sql, connection);
            return command.ExecuteScalar();
        }
    }
}
