/*
 * Runs the backup and restore worker against a freshly created Firebird database of its own. SetUp
 * installs the application settings, system data access and a feature manager as the process
 * container, then stores a unique temporary backup path in the configuration table. The test
 * writes a marker, takes a backup and changes the marker. It then builds a second database from
 * the gbak file inside the zip and checks that this copy still holds the earlier marker. Finally
 * it asks for a restore and checks the job file left beside the worker's assembly, deleting that
 * file afterwards.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.BackupRestore;
using OBROVIK.Worker.BackupRestore.Assets;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 118's backup and restore worker on a database of its own, with the settings the program
    /// ships (the internal database, a Firebird server): a backup package holds gbak's copy of
    /// the database, from which the server creates it again, and a restore names the server's
    /// database file for the launcher. Needs gbak (firebird3.0-utils), which .ci/run installs.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BackupRestoreTest
    {
        /// <summary>
        /// Unique temporary folder for each test; the backup path stored in configuration points
        /// here, and TearDown deletes it recursively.
        /// </summary>
        private string folder;
        private string connectionString;

        [SetUp]
        public void InstallContainer()
        {
            var settings = new DatabaseSettings
            {
                DatabaseType = DatabaseType.Internal, DatabaseName = DatabaseName.Firebird,
                Server = "127.0.0.1", PortNumber = 3050, UserID = "SYSDBA", Password = "masterkey"
            };
            // The data access classes built below reach this database through the AppSettings
            // options, so it must exist before anything is resolved.
            connectionString = TestDatabase.Create("ndmdb_bk");
            var services = new ServiceCollection();
            services.Configure<AppSettings>(s =>
            {
                s.DatabaseSettings = settings;
                s.ConnectionString = connectionString;
            });
            services.AddSingleton<ISystemDataAccess, SystemDataAccess>();
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            // Must come before the SystemConfigurationDataAccess on the next lines, which finds
            // its database through the process container.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // A fresh GUID keeps a later run from seeing earlier packages; Single() in the test
            // depends on the folder holding exactly one zip.
            folder = Path.Combine(Path.GetTempPath(), "backup-test-" + Guid.NewGuid().ToString("N"));
            new SystemConfigurationDataAccess().SetValue("BackupConfigurationPath", new BackupConfiguration { BackupPath = folder });
        }

        [TearDown]
        public void RemoveFiles()
        {
            Directory.Delete(folder, true);
        }

        [Test]
        public void ABackupHoldsTheDatabaseThatARestoreNames()
        {
            var configuration = new SystemConfigurationDataAccess();
            configuration.SetValue("marker", "before the backup");
            var worker = new BackupRestoreWorkerService(configuration, NullLogger<BackupRestoreWorkerService>.Instance);

            Assert.That(worker.BackupDatabase(), Is.EqualTo(OperationStatusInfo.Ok));
            // The marker changes only after the backup, so reading "before the backup" from the
            // copy proves the package holds the state at backup time.
            configuration.SetValue("marker", "after the backup");

            // Single throws if the backup wrote no package or several.
            var package = Directory.GetFiles(folder, "*.zip").Single();
            ZipFile.ExtractToDirectory(package, folder);
            // Same server and credentials as the source with only the database file changed, so
            // the copy and the original exist side by side.
            var copy = new FbConnectionStringBuilder(connectionString) { Database = "/var/lib/firebird/2.5/data/ndmdb_bk2.fdb" }.ToString();
            var manager = new TestDatabase.Manager("ndmdb_bk2");
            // A copy left by an earlier run would make gbak's create fail, so it is dropped first;
            // clearing the pools closes pooled connections that could still hold the file.
            if (manager.IsDatabaseExist)
            {
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(copy);
            }

            // gbak -c creates a new database from the file the package held under the worker's
            // DatabaseFileName.
            Helper.RunGbak(copy, "-c", Path.Combine(folder, BackupRestoreWorkerService.DatabaseFileName));
            // Uses the constructor that takes settings and a connection string, because the
            // container still points at the original database.
            Assert.That(new SystemConfigurationDataAccess(TestDatabase.Settings, copy).GetValue("marker"), Is.EqualTo("before the backup"));

            // The restore leaves its job for the launcher, which creates this database from the package.
            var job = Path.Combine(Path.GetDirectoryName(typeof(BackupRestoreWorkerService).Assembly.Location), BackupRestoreWorkerService.RestoreJobSettings);
            // The job file is deleted in finally, so a failed assertion does not leave a restore
            // job behind for a later run.
            try
            {
                Assert.That(worker.Restore(Path.GetFileName(package)), Is.EqualTo(OperationStatusInfo.Ok));
                Assert.That(File.ReadAllText(job), Does.Contain("/var/lib/firebird/2.5/data/ndmdb_bk.fdb"));
            }
            finally
            {
                File.Delete(job);
            }
        }
    }
}
