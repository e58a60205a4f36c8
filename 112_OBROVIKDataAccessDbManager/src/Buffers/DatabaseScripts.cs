/*
 * Builds the SQL text the database managers send. Parameterized builders splice a project,
 * database or login name into Firebird or SQL Server statements, and fixed strings hold the schema
 * checks and migrations for the Version table. Every spliced name goes through EscapeLiteral when
 * it lands inside a quoted string and through EscapeIdentifier when it lands inside square
 * brackets, so a quote or bracket in the name stays part of the value. FirebirdDatabaseManager
 * runs the Firebird migration strings in order: the version_id check, then adding project, then
 * moving the key.
 */
using System;

namespace Buffers
{
    internal static class DatabaseScripts
    {
        /// <summary>
        /// Firebird EXECUTE BLOCK that yields one row with a single column, version. It reads
        /// version_number through EXECUTE STATEMENT only if rdb$relations lists a Version table,
        /// and sets version to NULL otherwise. Because the SELECT is dynamic text, the block still
        /// compiles when the table is missing.
        /// </summary>
        internal static string BuildVersionReadBlock(string projectName)
        {
            // The name sits in a literal nested inside the EXECUTE STATEMENT literal, so quotes
            // are doubled twice: O'Brien becomes O''''Brien, which the outer literal reads back as
            // O''Brien and the inner SELECT as O'Brien; the surrounding ''...''' collapse the same
            // way.
            return "EXECUTE BLOCK\r\n" +
            "                        RETURNS (version INT)\r\n" +
            "                      AS\r\n" +
            "                      BEGIN\r\n" +
            "                        IF(EXISTS (SELECT 1 FROM rdb$relations WHERE rdb$relation_name = 'Version')) \r\n" +
            "                        THEN\r\n" +
            "                            EXECUTE STATEMENT\r\n" +
            "                                'SELECT \"version_number\"\r\n" +
            "                                    FROM \"Version\"\r\n" +
            "                                    WHERE \"project\" = ''" + EscapeLiteral(EscapeLiteral(projectName)) + "'''\r\n" +
            "                                    INTO :version;\r\n" +
            "                        ELSE version = NULL;\r\n" +
            "                        SUSPEND;\r\n" +
            "                      END";
        }

        /// <summary>
        /// Plain lookup of one project's version; unlike BuildVersionReadBlock it needs the Version
        /// table to exist, and the name is escaped once for its single literal.
        /// </summary>
        internal static string BuildSelectVersionQuery(string projectName)
        {
            return "SELECT \"version_number\"\r\n" +
            "                      FROM \"Version\"\r\n" +
            "                      WHERE \"project\" = '" + EscapeLiteral(projectName) + "';";
        }

        /// <summary>
        /// The version is an int and is concatenated as is; only the project name needs escaping.
        /// </summary>
        internal static string BuildInsertVersionQuery(string projectName, int version)
        {
            return "INSERT INTO \"Version\"\r\n" +
                                  "                      (\"project\", \"version_number\")\r\n" +
                                  "                      VALUES ('" + EscapeLiteral(projectName) + "', " + version + ");";
        }

        /// <summary>
        /// UPDATE matches nothing and changes no row when the project has no entry yet.
        /// </summary>
        internal static string BuildUpdateVersionQuery(string projectName, int version)
        {
            return "UPDATE \"Version\"\r\n" +
                                  "                      SET \"version_number\" = " + version + "\r\n" +
                                  "                      WHERE \"project\" = '" + EscapeLiteral(projectName) + "';";
        }

        /// <summary>
        /// Inside brackets only ']' needs doubling, so a name a]b becomes [a]]b].
        /// </summary>
        internal static string BuildUseDatabaseQuery(string dbName)
        {
            return "USE [" + EscapeIdentifier(dbName) + "]";
        }

        /// <summary>
        /// Returns one row holding the name when master's sysdatabases lists that database, and no
        /// rows otherwise.
        /// </summary>
        internal static string BuildDatabaseExistsQuery(string name)
        {
            return "SELECT [name]\r\n"
                 + "                      FROM [master].[dbo].[sysdatabases]\r\n"
                 + "                      WHERE [name] = N'" + EscapeLiteral(name) + "'";
        }

        /// <summary>
        /// Gives 1 when the login is in the server role dbcreator. Otherwise the subquery gives 1
        /// only if a principal of that name is a member of dbmanager in the current database, and
        /// NULL if not, so the result is 1 or NULL and never 0.
        /// </summary>
        internal static string BuildIsDbAdminQuery(string username)
        {
            return "SELECT CASE \r\n" +
                   $"                WHEN IS_SRVROLEMEMBER ('dbcreator', N'{EscapeLiteral(username)}') = 1 \r\n" +
                   "                THEN 1 \r\n" +
                   "                ELSE (SELECT TOP 1 1 \r\n" +
                   "                FROM sys.database_role_members rm \r\n" +
                   "                JOIN sys.database_principals r \r\n" +
                   "                    ON rm.role_principal_id = r.principal_id\r\n" +
                   "                JOIN sys.database_principals m \r\n" +
                   "                    ON rm.member_principal_id = m.principal_id\r\n" +
                   "\t                WHERE \r\n" +
                   "\t                (r.name IN ('dbmanager') AND \r\n" +
                   $"\t                m.name = N'{EscapeLiteral(username)}')) \r\n" +
                   "                END";
        }

        /// <summary>
        /// Runs on master.
        /// Sets database to SINGLE_USER mode with immediate rollback of active connections, renames 
        /// the database and its data and log files, sets db to MULTI_USER mode.
        /// </summary>
        internal static string BuildRenameDatabaseScript(string databaseNameCurrent, string databaseNameNew)
        {
            // Bracketed names need EscapeIdentifier, while the logical file names below are string
            // literals and use EscapeLiteral, so each name is escaped in two ways.
            string currentName = EscapeIdentifier(databaseNameCurrent);
            string newName = EscapeIdentifier(databaseNameNew);
            // SINGLE_USER with ROLLBACK IMMEDIATE ends other sessions so the rename can proceed.
            // After MODIFY Name, every statement must address the new name. MODIFY FILE expects
            // logical files named after the current name and that name plus _log, and changes only
            // those logical names.
            return "USE [master];\r\n" +
                   "                      \r\n" +
                   $"                      ALTER DATABASE [{currentName}]\r\n" +
                   "                      SET SINGLE_USER WITH ROLLBACK IMMEDIATE;\r\n" +
                   "                      \r\n" +
                   $"                      ALTER DATABASE [{currentName}]\r\n" +
                   $"                      MODIFY Name = [{newName}];\r\n" +
                   "\r\n" +
                   $"                      ALTER DATABASE [{newName}]\r\n" +
                   $"                      MODIFY FILE (NAME=N'{EscapeLiteral(databaseNameCurrent)}', NEWNAME=N'{EscapeLiteral(databaseNameNew)}')\r\n" +
                   "                      \r\n" +
                   $"                      ALTER DATABASE [{newName}]\r\n" +
                   $"                      MODIFY FILE (NAME=N'{EscapeLiteral(databaseNameCurrent)}_log', NEWNAME=N'{EscapeLiteral(databaseNameNew)}_log')\r\n" +
                   "                      \r\n" +
                   $"                      ALTER DATABASE [{newName}]\r\n" +
                   "                      SET MULTI_USER;";
        }

        /// <summary>
        /// Runs on master.
        /// Backs up the database, drops it and restores the backup under the original database name 
        /// appended with '_corrupted_' and the datetime of operation. Returns the new name, or an empty 
        /// string when the database does not exist.
        /// </summary>
        internal static string BuildCorruptedBackupScript(string dbName)
        {
            // @path keeps the data file's folder with its trailing backslash: for C:\Data\db.mdf
            // the reversed text has its first backslash at position 7, so 14 - 7 + 1 = 8
            // characters are kept from the right, which reverse back to C:\Data\. Style 120 gives
            // yyyy-mm-dd hh:mi:ss, and stripping spaces, dashes and colons leaves a 14-digit
            // stamp. RESTORE moves the logical files @dbName and @dbName_log, so those names must
            // exist.
            return "USE [master];\r\n" +
                   "                      \r\n" +
                   "                      DECLARE @dbName VARCHAR(50); -- OBROVIK database name\r\n" +
                   $"                      SET @dbName = '{EscapeLiteral(dbName)}';\r\n" +
                   "                      \r\n" +
                   "                      IF (EXISTS(SELECT [name] FROM [dbo].[sysdatabases] WHERE ([name] = @dbName)))\r\n" +
                   "                          BEGIN\r\n" +
                   "                              DECLARE @dbLogName VARCHAR(50); -- OBROVIK database log file name\r\n" +
                   "                              SET @dbLogName = CONCAT(@dbName, '_log');\r\n" +
                   "                              \r\n" +
                   "                              DECLARE @path VARCHAR(256); -- path to data and log file\r\n" +
                   "                              SELECT @path = [physical_name] FROM [sys].[master_files] WHERE [database_id] = DB_ID(@dbName) AND [type_desc] = 'ROWS';\r\n" +
                   "                              SET @path = REVERSE(RIGHT(REVERSE(@path), (LEN(@path) - CHARINDEX('\\', REVERSE(@path), 1)) + 1));\r\n" +
                   "                              \r\n" +
                   "                              DECLARE @backupName SYSNAME; -- database backup name\r\n" +
                   "                              SET @backupName = CONCAT(@dbName, '_corrupted_', REPLACE(REPLACE(REPLACE(CONVERT(varchar(20), GETDATE(), 120), ' ', ''), '-', ''), ':', ''));\r\n" +
                   "                              \r\n" +
                   "                              DECLARE @backupFullName VARCHAR(256); -- database backup file full name\r\n" +
                   "                              SET @backupFullName = CONCAT(@path, @backupName, '.bak');\r\n" +
                   "                              \r\n" +
                   "                              DECLARE @backupDataFullName VARCHAR(256); -- database backup data file full name\r\n" +
                   "                              SET @backupDataFullName = CONCAT(@path, @backupName, '.mdf');\r\n" +
                   "                              \r\n" +
                   "                              DECLARE @backupLogFullName VARCHAR(256); -- database backup log file full name\r\n" +
                   "                              SET @backupLogFullName = CONCAT(@path, @backupName, '_log.ldf');\r\n" +
                   "                              \r\n" +
                   "                              BACKUP DATABASE @dbName\r\n" +
                   "                              TO DISK = @backupFullName;\r\n" +
                   "                              \r\n" +
                   $"                              ALTER DATABASE [{EscapeIdentifier(dbName)}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;\r\n" +
                   $"                              DROP DATABASE [{EscapeIdentifier(dbName)}];\r\n" +
                   "                              \r\n" +
                   "                              RESTORE DATABASE @backupName\r\n" +
                   "                              FROM  DISK = @backupFullName\r\n" +
                   "                              WITH\r\n" +
                   "                                 FILE = 1,\r\n" +
                   "                                 MOVE @dbName TO @backupDataFullName,\r\n" +
                   "                                 MOVE @dbLogName TO @backupLogFullName;\r\n" +
                   "                      \r\n" +
                   "                      \t\tSELECT @backupName;\r\n" +
                   "                          END\r\n" +
                   "                      ELSE\r\n" +
                   "                          BEGIN\r\n" +
                   "                      \t    SELECT ''\r\n" +
                   "                          END;";
        }

        /// <summary>
        /// Returns 1 while dbo.Version still has a version_id column, meaning the key migration has
        /// not run yet; no row means it already uses project.
        /// </summary>
        internal static string VersionIdColumnCheckQuery =
                "SELECT 1" +
               " FROM [sys].[columns]" +
               " WHERE ([name] = N'version_id' AND Object_ID = Object_ID(N'dbo.Version'))" +
               " AND NOT ([name] = N'project' AND Object_ID = Object_ID(N'dbo.Version'));";

        /// <summary>
        /// Firebird form of the check above; TryUpdateOldDbVersionTable treats any non-null scalar
        /// as version_id still present.
        /// </summary>
        internal static string FirebirdVersionIdColumnQuery =
            "SELECT 1 " +
           "FROM RDB$RELATION_FIELDS rf " +
           "WHERE (rf.RDB$RELATION_NAME = 'Version' AND rf.RDB$FIELD_NAME = 'version_id') " +
           "AND NOT (rf.RDB$RELATION_NAME = 'Version' AND rf.RDB$FIELD_NAME = 'project');";

        /// <summary>
        /// The 'UNKNOWN' default gives existing rows a value for the new NOT NULL column; this must
        /// run before MigrateVersionKeySql, which writes project.
        /// </summary>
        internal static string AddProjectColumnSql =
            "ALTER TABLE [Version]\r\n" +
          "              ADD [project] VARCHAR(64) NOT NULL CONSTRAINT DF_Project DEFAULT 'UNKNOWN';";

        internal static string AddProjectColumnFirebirdSql =
            "ALTER TABLE \"Version\"\r\n" +
          "              ADD \"project\" VARCHAR(64) DEFAULT 'UNKNOWN' CONSTRAINT DF_Project NOT NULL;";

        /// <summary>
        /// PK_Version is dropped first so version_id can be removed. Each row's project then takes
        /// its version_id, ids '0' and '1' get fixed project names, and the key is rebuilt on
        /// project. Other ids stay as their project value.
        /// </summary>
        internal static string MigrateVersionKeySql =
            "ALTER TABLE [Version]\r\n"
          + "              DROP CONSTRAINT [PK_Version];\r\n"
          + "              \r\n"
          + "              UPDATE [Version]\r\n"
          + "              SET [project] = [version_id];\r\n"
          + "              \r\n"
          + "              UPDATE [Version]\r\n"
          + "              SET [project] = 'ObrovikOld'\r\n"
          + "              WHERE [version_id] = '0';\r\n"
          + "              \r\n"
          + "              UPDATE [Version]\r\n"
          + "              SET [project] = 'NetGW'\r\n"
          + "              WHERE [version_id] = '1';\r\n"
          + "              \r\n"
          + "              ALTER TABLE [Version]\r\n"
          + "              DROP COLUMN [version_id];\r\n"
          + "              \r\n"
          + "              ALTER TABLE [Version]\r\n"
          + "              ADD CONSTRAINT [PK_Version] PRIMARY KEY CLUSTERED ([project] ASC);";

        /// <summary>
        /// The primary key's name is read from rdb$relation_constraints and dropped through EXECUTE
        /// STATEMENT, so the script does not depend on what the key is called. SET TERM switches
        /// the terminator to # so the block's inner semicolons stay in one statement.
        /// </summary>
        internal static string MigrateVersionKeyFirebirdSql =
            "set term #;\r\n" +
          "              EXECUTE block as\r\n" +
          "              DECLARE VARIABLE constrName VARCHAR(32);\r\n" +
          "              BEGIN\r\n" +
          "                SELECT rdb$constraint_name\r\n" +
          "                FROM rdb$relation_constraints\r\n" +
          "                WHERE rdb$constraint_type='PRIMARY KEY' AND rdb$relation_name='Version'\r\n" +
          "                INTO :constrName;\r\n" +
          "              EXECUTE STATEMENT 'ALTER TABLE \"Version\" DROP CONSTRAINT ' || constrName;\r\n" +
          "              END\r\n" +
          "              #\r\n" +
          "              set term ;#\r\n" +
          "              \r\n" +
          "              UPDATE \"Version\"\r\n" +
          "              SET \"project\" = \"version_id\";\r\n" +
          "              \r\n" +
          "              UPDATE \"Version\"\r\n" +
          "              SET \"project\" = 'ObrovikOld'\r\n" +
          "              WHERE \"version_id\" = '0';\r\n" +
          "              \r\n" +
          "              UPDATE \"Version\"\r\n" +
          "              SET \"project\" = 'NetGW'\r\n" +
          "              WHERE \"version_id\" = '1';\r\n" +
          "              \r\n" +
          "              ALTER TABLE \"Version\"\r\n" +
          "              DROP \"version_id\";\r\n" +
          "              \r\n" +
          "              ALTER TABLE \"Version\"\r\n" +
          "              ADD CONSTRAINT \"PK_Version\" PRIMARY KEY(\"project\");";

        /// <summary>
        /// Removes the row for the project name that MigrateVersionKeySql gives version_id '0'.
        /// </summary>
        internal static string DeleteObrovikOldVersionSql =
            "DELETE\r\n"
            + "              FROM \"Version\"\r\n"
            + "              WHERE \"project\" = 'ObrovikOld';";

        /// <summary>
        /// Doubles each single quote for use inside '...'; the caller adds the enclosing quotes. A
        /// null input returns null, which concatenation turns into an empty literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Doubles ']' for names the caller wraps in square brackets; null passes through.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value?.Replace("]", "]]");
        }
    }
}
