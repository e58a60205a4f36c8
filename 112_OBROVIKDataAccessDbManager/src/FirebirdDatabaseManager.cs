/*
 * Implements the Firebird side of DatabaseManager. On Windows it drives an embedded engine whose
 * .fdb file lives under database\Firebird in the current directory; elsewhere it connects to a
 * server using DatabaseSettings, with built-in defaults for empty values.
 * GetConnectionString(bool) is the one place that choice is made, and connections, existence
 * checks, script runs and version reads all build on it. File operations such as rename and
 * move-aside apply only to the embedded file on Windows and report false elsewhere.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using Buffers;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using FirebirdSql.Data.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbManager
{
    /// <summary>
    ///  Class of firebird database manager.
    /// </summary>
    public abstract class FirebirdDatabaseManager : DatabaseManager
    {
        private const string Server = "localhost";  // default server
        private const int Port = 3050;  // default port
        private const string Charset = "NONE";    // default Charset
        private const string DefaultDatabase = "NDMDB.fdb"; // default database name
        private const string Backup = "BACKUP.fbk"; // default backup database name
        private const string LibFolder = "lib";
        private const string FembedFolder = "fembed";
        private const string CsFolder = "database";  // containing folder with csName
        private const string CsName = "Firebird"; // containing folder
        private const string BinFolder = "bin";

        private static readonly string User = "SYSDBA";   // default user
        private static readonly string Password = "masterkey";    // default password
        private static readonly ILogger<FirebirdDatabaseManager> _logger = Logger.Create<FirebirdDatabaseManager>();

        protected FirebirdDatabaseManager(DatabaseSettings dbSettings) : base(dbSettings)
        {
        }

        protected override string CreateTablesScriptPath => "Scripts.Firebird.Schema";

        protected override string DefaultDataScriptPath => "Scripts.Firebird.DML";

        protected override string MigrationScriptsPath => "Scripts.Firebird.Migration";

        protected override string LegacyMigrationScriptsPath => "Scripts.Firebird.MigrationLegacy";

        /// <summary>
        /// Built by GetDatabasePath, which upper-cases DatabaseName before adding .fdb.
        /// </summary>
        private string DatabasePath => GetDatabasePath(DatabaseName);

        /// <summary>
        /// Server-side file path used off Windows; here the name keeps its case.
        /// </summary>
        private string ServerDatabasePath => "/var/lib/firebird/2.5/data/" + DatabaseName + ".fdb";

        /// <summary>
        /// Appends NOWAIT=NO to the plain string; CheckConnection and LogConnectionString call the
        /// bool overload directly, so their strings lack it.
        /// </summary>
        public sealed override string GetConnectionString()
        {
            return GetConnectionString(false) + ";NOWAIT=NO";
        }

        /// <summary>
        /// On Windows the embedded engine needs no server, so success is returned without a check.
        /// Elsewhere the server version is queried, and any failure becomes an Error result whose
        /// connection string has its password passed through Encryptor.Encrypt.
        /// </summary>
        public sealed override ConnectionTestResult CheckConnection()
        {
            // Check database connection
            if (IsWindowsOs)
            {
                return new ConnectionTestResult { Status = Status.Success };
            }
            try
            {
                string firebirdVersion = new FbServerProperties(GetConnectionString(false)).GetServerVersion();
                _logger.ConsoleLogInformation(nameof(CheckConnection), "Firebird version: " + firebirdVersion);
            }
            catch (Exception ex)
            {
                _logger.ConsoleLogError(nameof(CheckConnection), "Error occurred during checking connection to database", ex);
                return new ConnectionTestResult
                {
                    Status = Status.Error,
                    Description = ex.Message,
                    ConnectionString = GetConnectionString(true),
                    Suggestion = "str_lbl_db_suggestion_defaults"
                };
            }

            return new ConnectionTestResult { Status = Status.Success };
        }

        /// <summary>
        /// Pools are cleared only for the Embedded database type; a failure is logged, not thrown,
        /// so shutdown goes on.
        /// </summary>
        public sealed override void StopUsingDb()
        {
            _logger.ConsoleLogInformation(nameof(StopUsingDb), "Stop using the database...");
            
            // Shutdown connections pool
            if (DbSettings.DatabaseType == DatabaseType.Embedded)
            {
                try
                {
                    _logger.ConsoleLogInformation(nameof(StopUsingDb), "Shutdown Firebird SQL database connections...");
                    FbConnection.ClearAllPools();
                }
                catch (Exception ex)
                {
                    _logger.ConsoleLogError(nameof(StopUsingDb), "Shutdown Firebird SQL database connections:", ex);
                }
            }
        }

        public sealed override void LogConnectionString()
        {
            _logger.LogInformation("LogConnectionString(): Connection string: " + GetConnectionString(true));
        }

        /// <summary>
        /// Returns an unopened connection; the caller opens and disposes it.
        /// </summary>
        protected sealed override DbConnection CreateConnection()
        {
            return new FbConnection(GetConnectionString());
        }

        /// <summary>
        /// On Windows an existing .fdb file stops creation and the folder is made if missing; other
        /// systems leave the file to the server. CreateDatabase gets a 4096-byte page size, forced
        /// writes on and overwrite off.
        /// </summary>
        protected override void CreateDb()
        {
            if (IsWindowsOs)
            {
                // Check if database already exists
                if (File.Exists(DatabasePath))
                {
                    throw new InvalidOperationException(
                        "The database could not be created. Firebird database file already exists: " + DatabasePath);
                }

                // Create the directory if it doesn't exist
                if (!Directory.Exists(Path.GetDirectoryName(DatabasePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(DatabasePath));
                }
            }

            try
            {
                FbConnection.CreateDatabase(GetConnectionString(), 4096, true, false);
            }
            catch (Exception ex)
            {
                // Driver failures surface as DbCreationException with the driver message in its
                // text.
                throw new DbCreationException("FirebirdSQL database cannot be created: " + ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// On Windows the file for the given name is checked. Other systems ignore databaseName and
        /// open the configured server database; a successful open with a non-empty database id
        /// means it exists, and any exception is logged and counted as absent.
        /// </summary>
        protected sealed override bool CheckDatabaseExist(string databaseName)
        {
            if (IsWindowsOs)
            {
                return File.Exists(GetDatabasePath(databaseName));
            }

            // Check database exists on non Windows system (Linux)
            using var fbConnection = new FbConnection(GetConnectionString());
            try
            {
                fbConnection.Open();
                string dbId = new FbDatabaseInfo(fbConnection).GetDbId().ToString();
                _logger.ConsoleLogInformation(nameof(CheckDatabaseExist), $"Firebird DB: {dbId}");
                if (!string.IsNullOrEmpty(dbId))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.LogError("CheckDatabaseExist(): " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// The first old name whose file exists is moved to the current name's path, returning
        /// true. A failed move logs and returns false at once without trying later names. The
        /// result is also false when no old file is found or off Windows.
        /// </summary>
        protected sealed override bool TryUpdateDatabaseName()
        {
            if (IsWindowsOs)
            {
                if (PreviousDatabaseNames != null && PreviousDatabaseNames.Count > 0)
                {
                    foreach (string databaseName in PreviousDatabaseNames)
                    {
                        if (CheckDatabaseExist(databaseName))
                        {
                            try
                            {
                                File.Move(GetDatabasePath(databaseName), GetDatabasePath(DatabaseName));
                                _logger.ConsoleLogInformation(nameof(TryUpdateDatabaseName),
                                    $"Database name updated: old name = '{databaseName}', new name = '{DatabaseName}'");
                                return true;
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError($"TryUpdateDatabaseName(): Error occurred during updating '{databaseName}' database name to " +
                                                 $"'{DatabaseName}': {ex}");
                                return false;
                            }
                        }

                        _logger.LogDebug($"TryUpdateDatabaseName(): '{databaseName}' database not exists");
                    }
                }
            }
            else
            {
                _logger.LogWarning($"TryUpdateDatabaseName(): Not Windows PC. Unable to update name for external database");
            }

            return false;
        }

        /// <summary>
        /// When version_id is still present, the project column is added and then the key migration
        /// runs, in that order because the migration writes project. Any exception is logged and
        /// swallowed, so the caller continues either way.
        /// </summary>
        protected override void TryUpdateOldDbVersionTable()
        {
            try
            {
                using var connection = new FbConnection(GetConnectionString());
                connection.Open();
                bool doesVersionIdColumnExist = false;

                // check if Version ID column in Version table is exist
                using (var commandForRules = connection.CreateCommand())
                {
                    commandForRules.CommandText = DatabaseScripts.FirebirdVersionIdColumnQuery;
                    doesVersionIdColumnExist = commandForRules.ExecuteScalar() != null;
                }

                if (doesVersionIdColumnExist)
                {
                    _logger.LogDebug("PrepereVersionTable(): Need to delete Version ID column");
                    ExecuteScript(DatabaseScripts.AddProjectColumnFirebirdSql, connection);
                    _logger.LogDebug("PrepereVersionTable(): Project column is added");
                    ExecuteScript(DatabaseScripts.MigrateVersionKeyFirebirdSql, connection);
                    _logger.LogDebug("PrepereVersionTable(): Version ID column is deleted");
                }
                else
                {
                    _logger.LogDebug("PrepereVersionTable(): Version ID column has already been deleted");
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "PrepereVersionTable(): Exception occurred during Version table preparation");
            }
        }

        /// <summary>
        /// Only for the embedded engine on Windows. Pools are cleared so the file can be moved,
        /// then it is renamed in the same folder to the name plus _corrupted_ and a timestamp,
        /// upper-cased by GetDatabasePath. Any failure, or any other setup, returns false and
        /// leaves the file in place.
        /// </summary>
        protected sealed override bool DropDatabaseWithBackup()
        {
            if (IsWindowsOs && DbSettings.DatabaseType == DatabaseType.Embedded)
            {
                try
                {
                    FbConnection.ClearAllPools();
                    string backUpName = DatabaseName + "_corrupted_" + DateTime.Now.ToString("yyyyMMddHmmss");
                    File.Move(GetDatabasePath(DatabaseName), GetDatabasePath(backUpName));
                    _logger.ConsoleLogError(nameof(DropDatabaseWithBackup),
                        $"'{DatabaseName}' is corrupted. The damaged database is renamed to '{backUpName}'");
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.LogError(
                        $"DropObrovikDatabaseWithBackup(): Error occurred during dropping '{DatabaseName}' database with backup: {ex}");
                }
            }

            return false;
        }

        /// <summary>
        /// A NULL version comes back as DBNull, whose text is empty, and no row comes back as null;
        /// in both cases TryParse fails and null is returned.
        /// </summary>
        protected sealed override int? GetDatabaseVersion(Project project, DbConnection connection)
        {
            using var versionIdCommand = connection.CreateCommand();
            versionIdCommand.CommandText = DatabaseScripts.BuildVersionReadBlock(project.GetKey());
            if (int.TryParse(versionIdCommand.ExecuteScalar()?.ToString(), out int version))
            {
                return version;
            }

            return null;
        }

        /// <summary>
        /// FbScript splits the text into statements, which run one by one on a single command bound
        /// to the given transaction. Statements before a failing one have already executed, and the
        /// failing statement's text is carried in SqlStatementException.
        /// </summary>
        protected sealed override void ExecuteScript(string script, DbConnection connection, DbTransaction transaction)
        {
            if (string.IsNullOrWhiteSpace(script))
            {
                _logger.LogWarning("ExecuteScript(): Provided script is empty");
            }

            var fbScript = new FbScript(script);
            fbScript.Parse();
            string currentStatementText = "";
            using var command = connection.CreateCommand();
            try
            {
                command.Transaction = transaction;
                foreach (var currentStatement in fbScript.Results)
                {
                    currentStatementText = currentStatement.Text;
                    command.CommandText = currentStatement.Text;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The caught exception is kept as the cause.
                throw new SqlStatementException("Bad SQL statement", currentStatementText, ex);
            }
        }

        /// <summary>
        /// Returns connection string depending on parameters from config file. Unnecessary parameters for database server
        /// will be ignored and equals null or default values.
        /// </summary>
        protected virtual string GetConnectionString(bool encryptPassword)
        {
            // Windows always uses embedded defaults and ignores DbSettings. Other systems take
            // each DbSettings value but fall back to the default when it is empty, or when the
            // port is null or 0.
            var connectionString = new FbConnectionStringBuilder();

            // On Windows OS using embedded Firebird engine.
            // On other OS try to connect with database on server
            if (IsWindowsOs)
            {
                connectionString.ServerType = FbServerType.Embedded;
                connectionString.DataSource = Server;
                connectionString.Port = Port;
                connectionString.UserID = User;
                // true is passed only for strings that are logged or returned in a test result, so
                // the password goes through Encryptor.Encrypt there.
                connectionString.Password = encryptPassword ? Encryptor.Encrypt(Password) : Password;
                connectionString.Database = DatabasePath;

                // Set the appropriate ClientLibrary
                if (IntPtr.Size == 8)
                {
                    // IntPtr.Size is 8 in a 64-bit process, so the client library matches the
                    // process bitness, with x86 otherwise.
                    connectionString.ClientLibrary = Path.Combine(Directory.GetCurrentDirectory(), LibFolder, FembedFolder, "x64", "fbclient.dll");
                }
                else
                {
                    connectionString.ClientLibrary = Path.Combine(Directory.GetCurrentDirectory(), LibFolder, FembedFolder, "x86", "fbclient.dll");
                }
            }
            else
            {
                connectionString.ServerType = FbServerType.Default;
                connectionString.DataSource = string.IsNullOrEmpty(DbSettings.Server) ? Server : DbSettings.Server;
                connectionString.Port = DbSettings.PortNumber == null || DbSettings.PortNumber == 0 ? Port : (int)DbSettings.PortNumber;
                connectionString.UserID = string.IsNullOrEmpty(DbSettings.UserID) ? User : DbSettings.UserID;
                connectionString.Password = string.IsNullOrEmpty(DbSettings.Password) ?
                    encryptPassword ? Encryptor.Encrypt(Password) : Password
                    : encryptPassword ? Encryptor.Encrypt(DbSettings.Password) : DbSettings.Password;
                connectionString.Database = ServerDatabasePath;
                connectionString.ClientLibrary = Path.Combine(Directory.GetCurrentDirectory(), LibFolder, "runtimes", "ubuntu.16.04-x64", "native", "libfbembed.so.2.5.4");
            }

            // Dialect 3 makes the double-quoted names in the scripts identifiers. Pooling allows
            // up to 100 connections, each with a 10-second lifetime.
            connectionString.Dialect = 3;
            connectionString.Charset = Charset;
            connectionString.ConnectionLifeTime = 10;
            connectionString.Pooling = true;
            connectionString.MinPoolSize = 0;
            connectionString.MaxPoolSize = 100;
            connectionString.PacketSize = 8192;
            connectionString.IsolationLevel = IsolationLevel.ReadCommitted;

            return connectionString.ToString();
        }

        /// <summary>
        /// Names differing only in case map to one upper-cased .fdb file in that folder.
        /// </summary>
        private string GetDatabasePath(string databaseName)
        {
            return Path.Combine(Directory.GetCurrentDirectory(), CsFolder, CsName, databaseName.ToUpper() + ".fdb");
        }

        /// <summary>
        /// Opens its own connection, prints the server and on-disk structure versions to the
        /// console and returns the latter.
        /// </summary>
        public sealed override int GetOdsVersion()
        {
            using FbConnection con = new FbConnection(GetConnectionString());
            con.Open();
            FbDatabaseInfo connectionInfo = new FbDatabaseInfo(con);
            string serverVersion = connectionInfo.GetServerVersion();
            Console.WriteLine("Firebird Server Version: " + serverVersion);
            int odsVersion = connectionInfo.GetOdsVersion();
            Console.WriteLine("Firebird Ods Version: {0}", odsVersion.ToString());
            return odsVersion;
        }

        /// <summary>
        /// Windows only; it works on the default database file, not DatabaseName. gbak from the bin
        /// folder backs the file up to the backup file. After cd into the lib folder, so that
        /// folder's gbak is found first, a restore with -r o overwrites the original. The
        /// &amp;&amp; chain skips the restore if the backup command fails.
        /// </summary>
        public sealed override void MigrateDBtoFB3()
        {
            if (IsWindowsOs)
            {
                string architecture = "x64";
                if (IntPtr.Size == 4)
                {
                    architecture = "x86";
                }

                string libFolder = Path.Combine(Directory.GetCurrentDirectory(), LibFolder, FembedFolder, architecture);
                string binPathFolder = Path.Combine(libFolder, BinFolder);
                string folderPath = Path.Combine(Directory.GetCurrentDirectory(), CsFolder, CsName);
                string backupDBName = Path.Combine(folderPath, Backup);
                string currentDBName = Path.Combine(folderPath, DefaultDatabase);
                try
                {
                    RunCommandProcess(binPathFolder,
                        $"gbak -b -user \"{User}\" -password \"{Password}\" \"{currentDBName}\" \"{backupDBName}\" && " +
                        $"cd \"{libFolder}\" && gbak -r o -user \"{User}\" -password \"{Password}\" \"{backupDBName}\" \"{currentDBName}\"");
                }
                catch (Exception ex)
                {
                    _logger.LogError("MigrateDatabaseTo3(): Error: {0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// cmd.exe reads the command from standard input, which is closed so cmd exits after it.
        /// Reading standard output to its end then waits for the commands to finish and keeps the
        /// child from stalling on a full pipe; the output is discarded.
        /// </summary>
        private static void RunCommandProcess(string appFolder, string command)
        {
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = "cmd.exe";
            startInfo.WorkingDirectory = appFolder;
            var proc = new Process();
            proc.StartInfo = startInfo;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardOutput = true;

            proc.Start();
            proc.StandardInput.WriteLine(command);
            proc.StandardInput.Flush();
            proc.StandardInput.Close();
            while (!proc.StandardOutput.EndOfStream)
            {
                proc.StandardOutput.ReadLine();
            }
        }
    }
}
