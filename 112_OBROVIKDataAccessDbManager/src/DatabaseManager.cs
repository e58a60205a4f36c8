/*
 * Prepares a database for use: it finds an existing one, checks that each project's stored version
 * is not ahead of the embedded scripts, and applies pending migration scripts, or it creates a
 * fresh database. An existing one may first be renamed or upgraded from a legacy layout. Derived
 * classes supply the engine-specific parts through abstract members: connections, existence
 * checks, script execution and reading a project's version row. Work is organised per registered
 * project, each with its own key, embedded resources and version row, and projects are processed
 * in registration order. Each migration script and its version update run in one transaction, so a
 * project's version only advances when its script commits.
 */
using Buffers;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbManager.Abstract;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.InteropServices;

namespace OBROVIK.DataAccess.DbManager
{
    /// <summary>
    /// Projects must be registered through RegisterProject before PrepareDatabase or
    /// GetDatabaseVersion is called; with an empty project list GetDatabaseVersion returns null.
    /// </summary>
    public abstract class DatabaseManager : IDatabaseManager
    {
        #region CONST
        /// <summary>
        /// File name looked up inside each project's CreateTablesScriptPath folder when a new
        /// database is built.
        /// </summary>
        private const string CreateTablesFileName = "Main.sql";
        /// <summary>
        /// File name looked up inside each project's DefaultDataScriptPath folder; it runs right
        /// after the tables are created.
        /// </summary>
        private const string DefaultDataFileName = "Defaults.sql";
        #endregion
        protected static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;
        /// <summary>
        /// Evaluated once, when the type is first used, and shared by every derived manager.
        /// </summary>
        protected static readonly bool IsWindowsOs = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

        /// <summary>
        /// Kept for derived managers; the base class itself does not read it.
        /// </summary>
        protected readonly DatabaseSettings DbSettings;
        protected DatabaseManager(DatabaseSettings dbSettings)
        {
            DbSettings = dbSettings;
        }

        private static ILogger<DatabaseManager> _logger = Logger.Create<DatabaseManager>();
        public abstract void LogConnectionString();

        protected abstract string CreateTablesScriptPath { get; }
        protected abstract string DefaultDataScriptPath { get; }
        protected abstract string MigrationScriptsPath { get; }
        protected abstract string LegacyMigrationScriptsPath { get; }

        public abstract string GetConnectionString();

        /// <summary>
        /// Queried anew on each read through the engine-specific check, using the current
        /// DatabaseName.
        /// </summary>
        public bool IsDatabaseExist => CheckDatabaseExist(DatabaseName);

        /// <summary>
        /// The name of the database: uses factory if not set
        /// </summary>
        protected virtual string DatabaseName => "ndmdb";

        /// <summary>
        /// List of old names of the database (if any) to try to found it and update it's name before the new database will be created. 
        /// Uses factory database name by default.
        /// </summary>
        protected virtual List<string> PreviousDatabaseNames => null;


        public abstract ConnectionTestResult CheckConnection();
        public abstract void StopUsingDb();
        public abstract int GetOdsVersion();
        public abstract void MigrateDBtoFB3();

        /// <summary>
        /// Brings an existing database up to the latest embedded migration, or creates one from
        /// scratch. Throws DbValidityException when the database is newer than the scripts, and
        /// lets script failures propagate.
        /// </summary>
        public void PrepareDatabase()
        {
            // A false result can also mean CheckDatabase dropped an unusable database; in that
            // case the rename attempt and then creation follow.
            bool isKnownNameSuccess = CheckDatabase();
            if (!isKnownNameSuccess)
            {
                // The check is repeated only when a database under an earlier name was renamed, so
                // the renamed database goes through the same version and legacy-upgrade logic.
                if (TryUpdateDatabaseName())
                    isKnownNameSuccess = CheckDatabase();
            }
            var existLabel = isKnownNameSuccess ? "Found" : "No database found";
            _logger.ConsoleLogInformation(nameof(PrepareDatabase), $"Database existence: {existLabel}");

            if (isKnownNameSuccess)
            {
                var initialDbVersion = GetDatabaseVersion();
                _logger.ConsoleLogInformation(nameof(PrepareDatabase), $"Current database version number: {initialDbVersion}");

                // Validation must come before migration, because a database already past the
                // newest embedded script would find no scripts to apply and the mismatch would go
                // unnoticed.
                if (!IsDatabaseValid(out string message))
                    throw new DbValidityException($"Database is not valid: {message}");

                // This call actually applies the pending scripts and returns true when at least
                // one project had any to apply, which is why the version is read again afterwards.
                if (IsDatabaseNeedMigrate())
                {
                    _logger.ConsoleLogInformation(nameof(PrepareDatabase), $"Requires database migration: Yes");

                    var updatedDbVersion = GetDatabaseVersion();
                    _logger.ConsoleLogInformation(nameof(PrepareDatabase), $"Updated database version number: {updatedDbVersion}");
                }
                else
                {
                    _logger.ConsoleLogInformation(nameof(PrepareDatabase), $"Requires database migration: No");
                }
            }
            else
            {
                _logger.ConsoleLogInformation(nameof(PrepareDatabase), $"Creating the new database instance...");
                // Creation already applies every migration script, so no separate migration step
                // follows.
                CreateDatabase();
                var newDbVer = GetDatabaseVersion();
                _logger.ConsoleLogInformation(nameof(PrepareDatabase), $"Database version number: {newDbVer}");
            }
        }

        /// <summary>
        /// Builds one DbVersion holding every registered project's stored version, reading them
        /// over a single connection. Returns null as soon as any project has no version row, and
        /// also when no project is registered. For example, OBROVIK at 5 with VELRITIX missing
        /// yields null, while both present yields a two-entry DbVersion.
        /// </summary>
        public DbVersion GetDatabaseVersion()
        {
            DbVersion dbVersion = null;
            using (var dbConnection = CreateConnection())
            {
                dbConnection.Open();
                foreach (var project in _projects)
                {
                    int? dbProjectVersion = GetDatabaseVersion(project, dbConnection);
                    if (dbProjectVersion.HasValue)
                    {
                        if (dbVersion == null)
                            dbVersion = new DbVersion(project.GetKey(), dbProjectVersion.Value);
                        else
                            dbVersion.Add(project.GetKey(), dbProjectVersion.Value);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return dbVersion;
        }

        protected abstract DbConnection CreateConnection();

        #region dynamic migration scripts
        private List<Project> _projects = new List<Project>();

        /// <summary>
        /// Registration order is the order in which projects are created, validated and migrated.
        /// Keys are compared case-sensitively, and a repeated key throws ArgumentException.
        /// </summary>
        protected void RegisterProject(string projectKey, EmbeddedResourceManager resourceManager)
        {
            if (_projects.Exists(p => p.GetKey() == projectKey))
                throw new ArgumentException($"Project with [{projectKey}] key is already registered");

            _projects.Add(new Project(projectKey, resourceManager));
        }

        /// <summary>
        /// Pairs a project key with the resource manager holding its embedded scripts. The
        /// constructor rejects a blank key or a null resource manager with ArgumentException.
        /// </summary>
        protected class Project
        {
            private readonly string _key;
            private readonly EmbeddedResourceManager _resourceManager;

            public Project(string projectKey, EmbeddedResourceManager resourceManager)
            {
                if (string.IsNullOrWhiteSpace(projectKey))
                    throw new ArgumentException("Project key cannot be empty");

                _key = projectKey;
                _resourceManager = resourceManager ?? throw new ArgumentException("Resource manager cannot be empty");
            }

            internal string GetKey() => _key;
            internal EmbeddedResourceManager GetResourceManager() => _resourceManager;

            /// <summary>
            /// Every project reads its scripts from its own folder named after its key
            /// (e.g. "VELRITIX.Scripts.Firebird.Schema"), since the projects share one assembly.
            /// </summary>
            internal string GetPath(string path) => _key + "." + path;
        }
        #endregion

        /// <summary>
        /// Creates the empty physical database; CreateDatabase calls it before opening any
        /// connection.
        /// </summary>
        protected abstract void CreateDb();
        protected abstract bool CheckDatabaseExist(string databaseName);
        protected abstract bool TryUpdateDatabaseName();
        protected abstract void TryUpdateOldDbVersionTable();
        protected abstract bool DropDatabaseWithBackup();
        /// <summary>
        /// Reads the stored version of one project; callers treat null as that project not being
        /// installed.
        /// </summary>
        protected abstract int? GetDatabaseVersion(Project project, DbConnection connection);

        /// <summary>
        /// Decides whether an existing database under DatabaseName can be used. The steps run in
        /// order: legacy version table conversion, reading all project versions, the old-layout
        /// upgrade, and finally a drop with backup. Returns false both when nothing is found and
        /// after a drop, so PrepareDatabase then creates a new database.
        /// </summary>
        private bool CheckDatabase()
        {
            if (!CheckDatabaseExist(DatabaseName))
            {
                _logger.LogDebug("CheckDatabase(): Database is not found");
                return false;
            }

            // Runs before the version read so that a version table in an older format is readable
            // by GetDatabaseVersion.
            TryUpdateOldDbVersionTable();
            var dbVersion = GetDatabaseVersion();
            if (dbVersion != null)
            {
                _logger.LogDebug($"CheckDatabase(): Database version successfully obtained: {dbVersion}");
                return true;
            }

            if (TryUpdateOldDb())
            {
                _logger.ConsoleLogDebug(nameof(CheckDatabase), "Old database has been successfully updated and is ready to use");
                return true;
            }

            // The drop result is only logged; false is returned either way.
            if (DropDatabaseWithBackup())
                _logger.LogDebug("CheckDatabase(): Database has been dropped");

            return false;
        }

        /// <summary>
        /// Compares each project's stored version with the highest platform-N.sql number in its
        /// migration folder. For example, a stored 12 against embedded scripts up to 10 fails,
        /// while a stored 10 against scripts up to 12 passes and leaves scripts 11 and 12 for
        /// migration. Stops at the first project that fails.
        /// </summary>
        private bool IsDatabaseValid(out string message)
        {
            var dbVersion = GetDatabaseVersion();
            foreach (var project in _projects)
            {
                var projectVersion = GetVersionNumber(project.GetPath(MigrationScriptsPath), project.GetResourceManager());
                // Indexing by key relies on GetDatabaseVersion having returned a value for every
                // registered project.
                if (projectVersion < dbVersion[project.GetKey()])
                {
                    _logger.LogError($"CheckDatabaseValidity(): {project.GetKey()} DB version = {dbVersion[project.GetKey()]}, project version = {projectVersion}: ERROR");
                    message = $"The version of the database is newer than {_projects.Last().GetKey()} supports";
                    return false;
                }
                else _logger.LogDebug($"CheckDatabaseValidity(): {project.GetKey()} DB version = {dbVersion[project.GetKey()]}, project version = {projectVersion}: OK");
            }
            message = null;
            return true;
        }

        /// <summary>
        /// Runs the project's Defaults.sql; a missing or blank file only logs a warning.
        /// </summary>
        private void SetDefaultData(Project project, DbConnection connection)
        {
            _logger.LogInformation($"SetDefaultData(): {project.GetKey()} default data adding ...");
            Execute(DefaultDataFileName, project.GetPath(DefaultDataScriptPath), project.GetResourceManager(), connection);
            _logger.LogInformation($"SetDefaultData(): {project.GetKey()} default data is added");
        }

        /// <summary>
        /// Inserts version 0 for the project outside any explicit transaction, so the migrations
        /// that follow start from the first script.
        /// </summary>
        protected void SetInitialDatabaseVersion(Project project, DbConnection connection)
        {
            int versionNumber = 0;
            _logger.ConsoleLogInformation(nameof(SetInitialDatabaseVersion), $"Set initial {project.GetKey()} database version: {versionNumber}");

            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = DatabaseScripts.BuildInsertVersionQuery(project.GetKey(), versionNumber);
                command.ExecuteNonQuery();
            }
        }


        #region Logic of database creation
        /// <summary>
        /// Hook for derived managers that run the table script differently; the base version skips
        /// blank text and otherwise runs it in one transaction.
        /// </summary>
        protected virtual void ExecuteTablesCreationScript(string tablesCreationScript, DbConnection connection)
        {
            ExecuteScript(tablesCreationScript, connection);
        }

        /// <summary>
        /// Implemented by derived managers; every call here passes a transaction opened by
        /// WrapWithTransaction.
        /// </summary>
        protected abstract void ExecuteScript(string script, DbConnection connection, DbTransaction transaction);

        /// <summary>
        /// Handles each project in registration order: tables, default data, version row 0, then
        /// every migration script. For example, with platform-1.sql to platform-3.sql embedded, the
        /// project's version ends at 3. One connection is reused for all projects.
        /// </summary>
        private void CreateDatabase()
        {
            CreateDb();
            using (var connection = CreateConnection())
            {
                connection.Open();
                foreach (var project in _projects)
                {
                    _logger.LogDebug($"CreateDatabase(): Start updating the database for {project.GetKey()} project...");
                    CreateDbTables(project, connection);
                    SetDefaultData(project, connection);
                    SetInitialDatabaseVersion(project, connection);
                    MigrateDatabase(project, connection);
                    _logger.LogDebug($"CreateDatabase(): The database has been updated for {project.GetKey()} project");
                }
            }
        }

        private void CreateDbTables(Project project, DbConnection connection)
        {
            _logger.LogDebug($"CreateDbTables(): {project.GetKey()} tables creation ...");
            var script = LoadSql(CreateTablesFileName, project.GetPath(CreateTablesScriptPath), project.GetResourceManager());
            // A missing Main.sql also arrives here as an empty string, so that project gets no
            // tables but still receives defaults and migrations.
            if (!string.IsNullOrWhiteSpace(script))
            {
                ExecuteTablesCreationScript(script, connection);
                _logger.LogDebug($"CreateDbTables(): {project.GetKey()} tables are created");
            }
            else _logger.LogWarning($"CreateTables(): Script for creating {project.GetKey()} tables is empty");
        }

        /// <summary>
        /// Returns an empty string rather than throwing when the resource is absent; callers treat
        /// blank text as nothing to run.
        /// </summary>
        protected string LoadSql(string fileName, string path, EmbeddedResourceManager resourceManager)
        {
            if (resourceManager.IsFileExists(fileName, path))
                return resourceManager.ReadAllText(fileName, path);

            return string.Empty;
        }
        #endregion

        #region Database update methods
        /// <summary>
        /// Runs the actions in order on one transaction and commits only if all of them succeed. On
        /// failure it rolls back and rethrows the original exception. If the rollback itself fails,
        /// it throws a SqlTransactionException carrying the rollback message and the original
        /// exception's inner exception instead.
        /// </summary>
        protected void WrapWithTransaction(DbConnection connection, params Action<DbTransaction>[] actions)
        {
            using (var transaction = connection.BeginTransaction())
            {
                try
                {
                    foreach (var action in actions)
                        action(transaction);

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception exRollback)
                    {
                        throw new SqlTransactionException(exRollback.Message, ex.InnerException);
                    }
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Applies pending migrations for every project and reports whether any project had scripts
        /// to run.
        /// </summary>
        private bool IsDatabaseNeedMigrate()
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                var result = false;

                foreach (var project in _projects)
                    result |= MigrateDatabase(project, connection);

                return result;
            }
        }

        private bool MigrateDatabase(Project project, DbConnection connection)
        {
            return MigrateDatabase(MigrationScriptsPath, project, connection);
        }

        /// <summary>
        /// The path is the folder relative to the project key. The project must already have a
        /// version row, because the stored value is unwrapped without a null check and a missing
        /// row throws InvalidOperationException.
        /// </summary>
        private bool MigrateDatabase(string path, Project project, DbConnection connection)
        {
            path = project.GetPath(path);
            int? dbProjectVersion = GetDatabaseVersion(project, connection);
            // For example, a stored version 3 with platform-2, platform-4 and platform-10 embedded
            // yields 4, then 10.
            var migrationScripts = GetMigrationScripts(dbProjectVersion.Value, path, project.GetResourceManager());
            if (!migrationScripts.Any())
                return false;

            _logger.ConsoleLogInformation(nameof(MigrateDatabase), $"Applying {project.GetKey()} migration scripts...");

            // Each script commits with its version update before the next one starts, so after a
            // failure the earlier scripts stay applied and the version points at the last
            // successful one.
            foreach (var script in migrationScripts)
            {
                int? projectVersion = GetMigrationFileVersion(script);
                if (projectVersion.HasValue)
                {
                    var query = LoadSql(script, path, project.GetResourceManager());

                    try
                    {
                        ExecuteMigrationScript(query, projectVersion.Value, project, connection);
                    }
                    catch (SqlStatementException ex)
                    {
                        // Tags the exception with the failing resource name before rethrowing,
                        // which stops the remaining scripts.
                        ex.SourceFile = script;
                        throw;
                    }
                    catch (SqlTransactionException ex)
                    {
                        ex.SourceFile = script;
                        throw;
                    }
                }
            }
            // True means scripts were found, not that they changed anything.
            return true;
        }

        /// <summary>
        /// Loads a script resource and runs it in its own transaction; a missing or blank resource
        /// is logged and skipped.
        /// </summary>
        private void Execute(string resource, string path, EmbeddedResourceManager resourceManager, DbConnection connection)
        {
            var script = LoadSql(resource, path, resourceManager);

            if (string.IsNullOrWhiteSpace(script))
            {
                _logger.LogWarning($"ExecuteScript(): {path}.{resource} file contains an empty script");
                return;
            }

            ExecuteScript(script, connection);
        }

        protected void ExecuteScript(string script, DbConnection connection)
        {
            if (string.IsNullOrWhiteSpace(script))
            {
                _logger.LogWarning("ExecuteScript(): Provided script is empty");
                return;
            }
            WrapWithTransaction(connection, transaction =>
            {
                ExecuteScript(script, connection, transaction);
            });
        }

        /// <summary>
        /// The script and the version update share one transaction, so the project version moves to
        /// migrationVersion only when the script succeeds.
        /// </summary>
        private void ExecuteMigrationScript(string script, int migrationVersion, Project project, DbConnection connection)
        {
            WrapWithTransaction(connection, transaction =>
            {
                ExecuteScript(script, connection, transaction);
            },
            transaction =>
            {
                UpdateDbVersion(project.GetKey(), migrationVersion, connection, transaction);
            });
        }

        protected void UpdateDbVersion(string projectKey, int version, DbConnection connection, DbTransaction transaction)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = DatabaseScripts.BuildUpdateVersionQuery(projectKey, version);
                // Enlisting the command in the transaction ties the version change to the script's
                // commit or rollback.
                command.Transaction = transaction;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Selects resources named platform-N.sql, with prefix and suffix matched
        /// case-insensitively, whose N is above the stored version, in ascending numeric order. A
        /// name whose middle part is not an integer makes int.Parse throw FormatException when the
        /// sequence is enumerated.
        /// </summary>
        private IEnumerable<string> GetMigrationScripts(int dbVersionNumber, string path, EmbeddedResourceManager resourceManager)
        {
            return resourceManager.GetFileNames(path)
                .Where(x => x.StartsWith("platform-", StringComparison.OrdinalIgnoreCase) && x.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
                .Where(x => int.Parse(x.Replace("platform-", string.Empty).Replace(".sql", string.Empty)) > dbVersionNumber)
                .OrderBy(x => int.Parse(x.Replace("platform-", string.Empty).Replace(".sql", string.Empty)));
        }

        /// <summary>
        /// Extracts N from platform-N.sql; an unparsable name is logged and returns null, and the
        /// caller skips it.
        /// </summary>
        private int? GetMigrationFileVersion(string resourceName)
        {
            try
            {
                return int.Parse(resourceName.Replace("platform-", string.Empty).Replace(".sql", string.Empty));
            }
            catch (Exception)
            {
                _logger.ConsoleLogError(nameof(GetMigrationFileVersion), $"[ERROR] Version number cannot be obtained from [{resourceName}]");
            }
            return null;
        }

        /// <summary>
        /// Returns the highest N among the platform-N.sql resources in the folder, or 0 when there
        /// are none.
        /// </summary>
        private int GetVersionNumber(string path, EmbeddedResourceManager resourceManager)
        {
            var migrationScripts = resourceManager.GetFileNames(path)
                .Where(x => x.StartsWith("platform-", StringComparison.OrdinalIgnoreCase) && x.EndsWith(".sql", StringComparison.OrdinalIgnoreCase));

            if (migrationScripts == null || migrationScripts.Count() < 1)
                return 0;

            // Numeric order, as the scripts are applied; for example files 2, 9 and 10 give 10.
            var result = migrationScripts.Select(x => int.Parse(x.Replace("platform-", string.Empty).Replace(".sql", string.Empty)))
                .OrderBy(x => x)
                .LastOrDefault();

            return result;
        }
        #endregion

        #region Old OBROVIK database migration
        /// <summary>
        /// Converts a database from the older layout, whose version is stored under the key
        /// ObrovikOld, into the two-project layout. It gives up when either current project already
        /// has a version row or when no old version is stored. On success both projects hold
        /// version 0, and PrepareDatabase then runs their full migrations from the first script.
        /// </summary>
        private bool TryUpdateOldDb()
        {
            _logger.LogDebug($"UpdateOldDb(): Try to update old database");
            // The upgrade only applies when both OBROVIK and VELRITIX projects are registered.
            var obrovikProject = _projects.FirstOrDefault(p => p.GetKey() == "OBROVIK");
            var velritixProject = _projects.FirstOrDefault(p => p.GetKey() == "VELRITIX");
            if (obrovikProject == null || velritixProject == null)
            {
                _logger.LogWarning($"UpdateOldDb(): OBROVIK or VELRITIX project is not registered");
                return false;
            }

            try
            {
                using (var connection = CreateConnection())
                {
                    connection.Open();

                    // If database already contains OBROVIK project installed then exit
                    var obrovikVersion = GetDatabaseVersion(obrovikProject, connection);
                    if (obrovikVersion.HasValue)
                    {
                        _logger.LogWarning($"UpdateOldDb(): DB already contains OBROVIK version = {obrovikVersion.Value}");
                        return false;
                    }

                    // If database already contains VELRITIX project installed then exit
                    var velritixDbVersion = GetDatabaseVersion(velritixProject, connection);
                    if (velritixDbVersion.HasValue)
                    {
                        _logger.LogWarning($"UpdateOldDb(): DB already contains VELRITIX version = {velritixDbVersion.Value}");
                        return false;
                    }

                    // Check if version table has old OBROVIK version number
                    var projectOld = new Project("ObrovikOld", obrovikProject.GetResourceManager());
                    var obrovikOldDbVersion = GetDatabaseVersion(projectOld, connection);
                    if (!obrovikOldDbVersion.HasValue)
                    {
                        _logger.LogWarning($"UpdateOldDb(): DB is not old: unable to obtain old OBROVIK version");
                        return false;
                    }
                    _logger.LogDebug($"UpdateOldDb(): Old OBROVIK version = {obrovikOldDbVersion}");

                    // Execute migration legacy scripts
                    MigrateDatabase(LegacyMigrationScriptsPath, projectOld, connection);

                    // Check update result
                    var obrovikMigratedVersion = GetDatabaseVersion(projectOld, connection);
                    if (!obrovikMigratedVersion.HasValue)
                    {
                        _logger.LogWarning($"UpdateOldDb(): Unable to obtain updated old OBROVIK version");
                        return false;
                    }
                    _logger.LogDebug($"UpdateOldDb(): Legacy migration scripts have been executed. Updated old OBROVIK version = {obrovikMigratedVersion.Value}");

                    // Create new projects version table records
                    SetInitialDatabaseVersion(obrovikProject, connection);
                    SetInitialDatabaseVersion(velritixProject, connection);

                    // Delete legacy OBROVIK version table
                    ExecuteScript(DatabaseScripts.DeleteObrovikOldVersionSql, connection);
                    _logger.LogDebug($"UpdateOldDb(): Old OBROVIK version is deleted");

                    return true;
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false, which sends CheckDatabase on to
                // DropDatabaseWithBackup.
                _logger.LogError(ex, $"UpdateOldDb(): Exception occurred during attempt to update old OBROVIK DB");
            }
            return false;
        }
        #endregion
    }
}
