using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using Buffers;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;

namespace OBROVIK.DataAccess.DbManager;

/// <summary>
/// This class manages the implementation of Microsoft SQL Server database processing, which are the same for all project types.
/// </summary>
public abstract class MsSqlDatabaseManager : DatabaseManager
{
    private static readonly ILogger<MsSqlDatabaseManager> Logger = OBROVIK.Utility.Common.Log.Logger.Create<MsSqlDatabaseManager>();

    // This script is used to create the database
    private const string CreateDatabaseSqlFile = "CreateDatabase.sql";

    private const int DefaultConnectionTimeout = 5;

    private const int DbCreationConnectionTimeout = 30;

    private const string AlterDatabaseStatement = "ALTER DATABASE";

    private const string DatabaseNamePlaceholder = "$(DatabaseName)";

    private const string WindowsAuthMarker = "Integrated Security=True";

    private readonly EmbeddedResourceManager _commonResourceManager = new(typeof(MsSqlDatabaseManager).Assembly);
        
    /// <summary>
    /// Initializes a new instance of the <see cref="MsSqlDatabaseManager"/> class.
    /// </summary>
    /// <param name="dbSettings">The database settings</param>
    protected MsSqlDatabaseManager(DatabaseSettings dbSettings) : base(dbSettings)
    {
    }

    /// <summary>
    /// Gets the tables creation script path.
    /// </summary>
    protected sealed override string CreateTablesScriptPath => @"Scripts.MSSQL.Schema";

    /// <summary>
    /// Gets the default data script path.
    /// </summary>
    protected sealed override string DefaultDataScriptPath => @"Scripts.MSSQL.DML";

    /// <summary>
    /// Gets the migration scripts path on the current system version.
    /// </summary>
    protected sealed override string MigrationScriptsPath => @"Scripts.MSSQL.Migration";

    /// <summary>
    /// Gets the legacy migration scripts path on the old versions, which will be migrated to current system version.
    /// </summary>
    protected sealed override string LegacyMigrationScriptsPath => @"Scripts.MSSQL.MigrationLegacy";
        
    /// <summary>
    /// Gets the connection string.
    /// </summary>
    /// <returns>The connection string for MS SQL Server database.</returns>
    public sealed override string GetConnectionString()
    {
        return BuildConnectionString(withDatabaseName: true, encryptPassword: false, connectionTimeout: DefaultConnectionTimeout);
    }

    /// <summary>
    /// Tests the connection to the database with connection string created by settings: Server, PortNumber, UserID, Password.
    /// If the database exists, connects to it; otherwise checks that the user has the permissions to create it.
    /// </summary>
    /// <returns>Structure which describes if connection to the database is successful, or not with the description.</returns>
    public sealed override ConnectionTestResult CheckConnection()
    {
        // The server-level connection omits the database name so that the check works whether or
        // not the database exists yet.
        using (var connection = new SqlConnection(BuildConnectionString(withDatabaseName: false, encryptPassword: false, connectionTimeout: DefaultConnectionTimeout)))
        {
            try
            {
                connection.Open();

                // When the database exists, a second connection opens it by name, so a user who
                // may reach the server but not the database still fails here.
                if (IsDatabaseExist)
                {
                    using (var db = new SqlConnection(GetConnectionString()))
                    {
                        db.Open();
                    }
                }
                else
                {
                    // With no database yet, success depends on the user being allowed to create
                    // it; a server login alone is not enough.
                    if (!CheckDatabaseUserPermissions(connection))
                    {
                        Logger.LogError("CheckConnection(): No user permissions");

                        return new ConnectionTestResult
                        {
                            Status = Status.Failed,
                            ConnectionString = BuildConnectionString(withDatabaseName: true, encryptPassword: true, DefaultConnectionTimeout),
                            Suggestion = "str_lbl_db_suggestion_user_role"
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ConsoleLogError(nameof(CheckConnection), "Error occurred during checking connection to database", ex);

                return new ConnectionTestResult
                {
                    Status = Status.Failed,
                    Description = ex.Message,
                    ConnectionString = BuildConnectionString(withDatabaseName: true, encryptPassword: true, DefaultConnectionTimeout),
                    Suggestion = "str_lbl_db_suggestion_defaults"
                };
            }
        }

        return new ConnectionTestResult {Status = Status.Success};
    }

    /// <summary>
    /// Stops using the database.
    /// It is unnecessary for MS SQL Server.
    /// </summary>
    public sealed override void StopUsingDb()
    {
        Logger.ConsoleLogInformation(nameof(StopUsingDb), "Stop using the database...");
    }

    /// <summary>
    /// Logs the connection string to the logger.
    /// </summary>
    public sealed override void LogConnectionString()
    {
        Logger.LogInformation($"LogConnectionString(): Connection string: {BuildConnectionString(withDatabaseName: true, encryptPassword: true, DefaultConnectionTimeout)}");
    }

    /// <summary>
    /// Creates the database connection.
    /// </summary>
    /// <returns>The new MS SQL connection object.</returns>
    protected sealed override DbConnection CreateConnection()
    {
        return new SqlConnection(GetConnectionString());
    }

    /// <summary>
    /// Creates the database with name from settings on Server with provided PortNumber, UserID and Password (if provided).
    /// </summary>
    protected sealed override void CreateDb()
    {
        // Creation runs against the server without a database name, since the database does not
        // exist yet, and allows 30 seconds to connect instead of 5.
        using (var connection = new SqlConnection(BuildConnectionString(withDatabaseName: false, encryptPassword: false, connectionTimeout: DbCreationConnectionTimeout)))
        {
            connection.Open();

            // The creation script is looked up with this manager's own resource manager, so it is
            // shared by every project built on this class.
            var createSqlScript = LoadSql(CreateDatabaseSqlFile, CreateTablesScriptPath, _commonResourceManager);

            ExecuteDbCreationScript(createSqlScript, connection);
        }
    }

    /// <summary>
    /// Executes the database schema creation script on specified connection.
    /// </summary>
    /// <param name="tablesCreationScript">The database tables creation script.</param>
    /// <param name="connection">The connection object.</param>
    protected override void ExecuteTablesCreationScript(string tablesCreationScript, DbConnection connection)
    {
        ExecuteDbCreationScript(tablesCreationScript, connection);
    }
        
    /// <summary>
    /// Not implemented for Microsoft SQL Server.
    /// </summary>
    public sealed override void MigrateDBtoFB3()
    {
        //none
    }

    /// <summary>
    /// Not implemented for Microsoft SQL Server.
    /// </summary>
    /// <returns>0.</returns>
    public sealed override int GetOdsVersion()
    {
        return 0;
    }
        
    /// <summary>
    /// Checks if the database with specified name exists.
    /// </summary>
    /// <param name="databaseName">Name of the database.</param>
    /// <returns>True if database exists, False if not.</returns>
    protected sealed override bool CheckDatabaseExist(string databaseName)
    {
        using (var connection = new SqlConnection(BuildConnectionString(withDatabaseName: false, encryptPassword: false, connectionTimeout: DefaultConnectionTimeout)))
        {
            using (var command = connection.CreateCommand())
            {
                try
                {
                    connection.Open();
                    // Any non-empty scalar counts as existing; a null or empty result means the
                    // database is absent.
                    command.CommandText = DatabaseScripts.BuildDatabaseExistsQuery(databaseName);

                    string result = command.ExecuteScalar()?.ToString();
                    if (!string.IsNullOrEmpty(result))
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError($"CheckDatabaseExist(): Error occurred during checking database '{databaseName}': {e}");

                    // Only a failure on the configured database is also written to the console;
                    // checks on earlier names just go to the log.
                    if (databaseName.Equals(DatabaseName, StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.ConsoleLogError(nameof(CheckDatabaseExist), $"Error occurred during checking database '{databaseName}'", e);
                    }
                    // A failed check returns false, so callers cannot tell an unreachable server
                    // from a missing database.
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Tries to migrate the database from previous name to the new one, if database name was changed.
    /// </summary>
    /// <returns>True if migration is successful, False if not.</returns>
    protected sealed override bool TryUpdateDatabaseName()
    {
        // Earlier names are tried in list order, and the first one found is renamed; later names
        // are not examined.
        if (PreviousDatabaseNames != null && PreviousDatabaseNames.Count > 0)
        {
            foreach (string prevName in PreviousDatabaseNames)
            {
                if (CheckDatabaseExist(prevName))
                {
                    using (var connection = new SqlConnection(BuildConnectionString(withDatabaseName: false, encryptPassword: false, connectionTimeout: DefaultConnectionTimeout)))
                    {
                        using (var command = connection.CreateCommand())
                        {
                            try
                            {
                                connection.Open();
                                command.CommandText = DatabaseScripts.BuildRenameDatabaseScript(prevName, DatabaseName);

                                command.ExecuteNonQuery();

                                Logger.ConsoleLogInformation(nameof(TryUpdateDatabaseName), $"Database name updated: old name = '{prevName}', new name = '{DatabaseName}'");
                                
                                return true;
                            }
                            catch (Exception e)
                            {
                                Logger.LogError($"TryUpdateDatabaseName(): Error occurred during updating '{prevName}' database name to '{DatabaseName}': {e}");
                                // A failed rename stops the search rather than trying the next
                                // earlier name.
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    Logger.LogDebug($"TryUpdateDatabaseName(): '{prevName}' database not exists");
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Updates the structure of the old version table if it still has the version ID column.
    /// </summary>
    protected override void TryUpdateOldDbVersionTable()
    {
        try
        {
            using (var connection = new SqlConnection(GetConnectionString()))
            {
                connection.Open();

                using (var command = connection.CreateCommand())
                {
                    command.CommandText = DatabaseScripts.VersionIdColumnCheckQuery;

                    // A non-null result means the old version ID column is still present, so the
                    // table still has the old layout.
                    if (command.ExecuteScalar() != null)
                    {
                        Logger.LogDebug("PrepereVersionTable(): Need to delete Version ID column");

                        // The project column has to be added before the key is migrated, because
                        // the migration script depends on it.
                        command.CommandText = DatabaseScripts.AddProjectColumnSql;
                        command.ExecuteNonQuery();
                        Logger.LogDebug("PrepereVersionTable(): Project column is added");

                        command.CommandText = DatabaseScripts.MigrateVersionKeySql;
                        command.ExecuteNonQuery();
                        Logger.LogDebug("PrepereVersionTable(): Version ID column is deleted");
                    }
                    else
                    {
                        Logger.LogDebug("PrepereVersionTable(): Version ID column has already been deleted");
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Failures are logged and swallowed, so database preparation goes on even if the
            // version table keeps its old layout.
            Logger.LogError(e, $"PrepereVersionTable(): Exception occurred during Version table preparation");
        }
    }

    /// <summary>
    /// Check if the database with name from the settings exists and rename it (adds prefix to its name) to be able to create new one.
    /// </summary>
    /// <returns>True if database name is changed, false if not.</returns>
    protected sealed override bool DropDatabaseWithBackup()
    {
        using (var connection = new SqlConnection(BuildConnectionString(withDatabaseName: false, encryptPassword: false, connectionTimeout: DefaultConnectionTimeout)))
        {
            using (var command = connection.CreateCommand())
            {
                try
                {
                    connection.Open();
                    // The script returns the new name given to the damaged database, or nothing
                    // when no database with the configured name was found.
                    command.CommandText = DatabaseScripts.BuildCorruptedBackupScript(DatabaseName);
                    var result = command.ExecuteScalar()?.ToString();
                    if (!string.IsNullOrEmpty(result))
                    {
                        Logger.ConsoleLogError("DropObrovikDatabaseWithBackup", $"'{DatabaseName}' is corrupted. The damaged database is renamed to '{result}'");
                        return true;
                    }
                    Logger.LogDebug($"DropObrovikDatabaseWithBackup(): OBROVIK database is not found");
                }
                catch (Exception e)
                {
                    Logger.LogError($"DropObrovikDatabaseWithBackup(): Error occurred during dropping '{DatabaseName}' database with backup: {e}");
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gets the database version.
    /// </summary>
    /// <param name="project">The project is one of the supported projects.</param>
    /// <param name="connection">The database connection.</param>
    /// <returns>The current database version or null in case of any problems.</returns>
    protected sealed override int? GetDatabaseVersion(Project project, DbConnection connection)
    {
        try
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = DatabaseScripts.BuildSelectVersionQuery(project.GetKey());
                // A null, DBNull or non-numeric value fails the parse, and the method then returns
                // null just as it does on an error.
                if (int.TryParse(command.ExecuteScalar()?.ToString(), out var version))
                {
                    return version;
                }
            }
        }
        catch (Exception e)
        {
            Logger.ConsoleLogError(nameof(GetDatabaseVersion), $"Error occurred during obtaining database version", e);
        }
        return null;
    }

    /// <summary>
    /// Executes the specified script on the database with specified connection and transaction.
    /// </summary>
    /// <param name="script">The script.</param>
    /// <param name="connection">The database connection.</param>
    /// <param name="transaction">The database transaction.</param>
    /// <exception cref="SqlStatementException">Will be threw if exception occurs during SQL statement execution</exception>
    /// <remarks>
    /// Statement splitting mechanism is implemented to detect the statements with special commands.
    /// </remarks>
    protected sealed override void ExecuteScript(string script, DbConnection connection, DbTransaction transaction)
    {
        if (string.IsNullOrWhiteSpace(script))
        {
            Logger.LogWarning("ExecuteScript(): Provided script is empty");
        }

        var sqlCommandToString = "";

        using (var command = connection.CreateCommand())
        {
            command.Transaction = transaction;
            try
            {
                var commands = SplitCommands(script);
                // Scripts that contain ALTER DATABASE run each batch as is, with the database name
                // placeholder filled in and a 60 second timeout. They get no USE prefix because
                // they act at server level.
                if (script.ToUpper().Contains(AlterDatabaseStatement))
                {
                    for (var i = 0; i < commands.Length; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(commands[i]))
                        {
                            command.CommandTimeout = 60;
                            command.CommandText = commands[i].Contains(DatabaseNamePlaceholder) ? commands[i].Replace(DatabaseNamePlaceholder, DatabaseName) : commands[i];  
                            sqlCommandToString = command.CommandText;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    foreach (string sql in commands.Where(s => !string.IsNullOrWhiteSpace(s)))
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        // Every other batch is prefixed with a USE statement, because the
                        // connection may not already point at the configured database.
                        stringBuilder.Append(DatabaseScripts.BuildUseDatabaseQuery(DatabaseName));
                        stringBuilder.Append(Environment.NewLine);
                        stringBuilder.Append(sql);
                        command.CommandText = stringBuilder.ToString();
                        sqlCommandToString = command.CommandText;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // The original exception is passed on as the cause. The failing statement text is kept.
                throw new SqlStatementException("Bad SQL statement", sqlCommandToString, e);
            }
        }
    }

    /// <summary>
    /// Builds the connection string with specified parameters.
    /// </summary>
    /// <param name="withDatabaseName">The flag to include database name in connection string or not.</param>
    /// <param name="encryptPassword">The flag to encrypt password in result string or return the string with password as is.</param>
    /// <param name="connectionTimeout">The connection timeout.</param>
    /// <returns>The connection string.</returns>
    /// <remarks>
    /// Encrypted password do not allow to create/drop/update the database.
    /// Encrypted password allows to work with data (DML-operations: select/delete/insert/update).
    /// As password is encrypted, when IDatabaseManager instance is recreated, decryption of password is needed to use it properly.
    /// </remarks>
    private string BuildConnectionString(bool withDatabaseName, bool encryptPassword = false, int connectionTimeout = DefaultConnectionTimeout)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

        // A null or zero port uses the server name as it stands. A positive port forces TCP, as in
        // "tcp:host, 1433". A negative port leaves the data source unset.
        if (DbSettings.PortNumber == null || DbSettings.PortNumber == 0)
        {
            builder.DataSource = DbSettings.Server;
        }
        else if (DbSettings.PortNumber > 0)
        {
            builder.DataSource = $"tcp:{DbSettings.Server}, {DbSettings.PortNumber}";
        }
            
        // SQL authentication is used when a user ID is set, except on Windows when a domain name
        // is also set. In that case, and whenever no user ID is given on Windows, integrated
        // security is used.
        if (!string.IsNullOrEmpty(DbSettings.UserID) && (!IsWindowsOs || string.IsNullOrEmpty(DbSettings.DomainName)))
        {
            builder.UserID = DbSettings.UserID;
            // The encrypted form is meant only for display and logging; it cannot be used to
            // create, drop or rename the database.
            builder.Password = encryptPassword ? Encryptor.Encrypt(DbSettings.Password) : DbSettings.Password;
        }
        else if (IsWindowsOs)
        {
            builder.IntegratedSecurity = true;
        }
            
        if (withDatabaseName)
        {
            builder.InitialCatalog = DatabaseName;
        }

        builder.ConnectTimeout = connectionTimeout;

        string connectionString = builder.ConnectionString;
        // The string is passed through the log protector before logging, even when it holds the
        // password in plain text.
        Logger.LogDebug($"GetConnectionString(): Generated connection string: {LogProtector.Protect(connectionString)}");

        return connectionString;
    }

    /// <summary>
    /// Executes the database creation script on specified connection.
    /// </summary>
    /// <param name="script">The SQL script.</param>
    /// <param name="connection">The connection object.</param>
    private void ExecuteDbCreationScript(string script, DbConnection connection)
    {
        if (string.IsNullOrWhiteSpace(script))
        {
            Logger.LogWarning("ExecuteDbCreationScript(): Provided script is empty");
        }
        using (var command = connection.CreateCommand())
        {
            // Creation batches get 120 seconds each, which is longer than script batches.
            command.CommandTimeout = 120;
            try
            {
                string[] commands = SplitCommands(script);

                foreach (var sql in commands)
                {
                    if (!string.IsNullOrWhiteSpace(sql))
                    {
                        command.CommandText = sql.Contains(DatabaseNamePlaceholder) ? sql.Replace(DatabaseNamePlaceholder, DatabaseName) : sql;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while executing the batches is wrapped as a database creation error
                // naming the target database.
                throw new DbCreationException($"Database instance cannot be created: {DatabaseName}", e);
            }
        }
    }

    /// <summary>
    /// Splits the commands.
    /// </summary>
    /// <param name="script">The script.</param>
    /// <returns>The splitted script.</returns>
    private string[] SplitCommands(string script)
    {
        // The script is split into batches at GO when whitespace, a semicolon or a line break
        // comes directly before it. The GO itself is removed. GO must end at a word boundary, so
        // a longer word starting with GO does not split the script.
        return Regex.Split(script, @"(?:\s+|;|\n|\r)GO\b", RegexOptions.Multiline);
    }

    /// <summary>
    /// Checks the database user permissions.
    /// </summary>
    /// <param name="connection">The database connection.</param>
    /// <returns>True if all permission are correct, false if not.</returns>
    private bool CheckDatabaseUserPermissions(DbConnection connection)
    {
        // Under Windows authentication the role is checked for the current Windows account,
        // because the settings user ID is not part of the connection.
        if (IsWindowsOs && connection.ConnectionString.Contains(WindowsAuthMarker))
        {
            var userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            Logger.LogDebug($"CheckDatabaseUserPermissions(): Windows authentication is used. Current user: '{userName}'");
            return CheckUserPermissions(userName, connection);
        }

        // With no user ID and no integrated security, the permission check passes without querying
        // the server.
        if (string.IsNullOrEmpty(DbSettings.UserID))
        {
            return true;
        }

        return CheckUserPermissions(DbSettings.UserID, connection);
    }

    private bool CheckUserPermissions(string userName, DbConnection connection)
    {
        using (var command = connection.CreateCommand())
        {
            command.CommandText = DatabaseScripts.BuildIsDbAdminQuery(userName);

            var result = command.ExecuteScalar();
            // Only an integer result equal to 1 counts as the role being set. A null or DBNull
            // result means it is not set.
            var isRoleSet = result != null && result != DBNull.Value && (int)result == 1;
            return isRoleSet;
        }
    }
}
