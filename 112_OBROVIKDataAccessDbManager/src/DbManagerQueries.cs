/*
 * Builds SQL text for a "Version" table that records one version number per project, in Firebird
 * and SQL Server dialects, plus SQL Server checks, renames and a backup-then-drop routine. Methods
 * only return strings; nothing here runs SQL. Caller values are spliced straight into the text, so
 * each goes through one of two helpers: quote doubling for string literals, or closing-bracket
 * doubling for bracketed identifiers. The static fields are fixed migration scripts that move the
 * table from a version_id key to a project key: detect the old column, add project, copy and remap
 * values, then re-key.
 */
namespace OBROVIK.DataAccess.DbManager
{
    internal static class DbManagerQueries
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil; null gives null, which string concatenation turns into an empty literal ''.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Inside [...] only a closing bracket ends the name, so a]b becomes a]]b.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value?.Replace("]", "]]");
        }

        /// <summary>
        /// Returns one row whose version is NULL when no relation named Version exists, so it works
        /// on a fresh database. The SELECT is run through EXECUTE STATEMENT, so it is only parsed
        /// when the table is present. Because it sits inside a string literal, the key is escaped
        /// twice: O'Neil appears as O''''Neil, the outer literal reduces it to O''Neil, and the
        /// inner SELECT reads O'Neil.
        /// </summary>
        internal static string GetVersionIfExistsQuery(string projectKey)
        {
            return @"EXECUTE BLOCK
                        RETURNS (version INT)
                      AS
                      BEGIN
                        IF(EXISTS (SELECT 1 FROM rdb$relations WHERE rdb$relation_name = 'Version')) 
                        THEN
                            EXECUTE STATEMENT
                                'SELECT ""version_number""
                                    FROM ""Version""
                                    WHERE ""project"" = ''" + EscapeLiteral(EscapeLiteral(projectKey)) + @"'''
                                    INTO :version;
                        ELSE version = NULL;
                        SUSPEND;
                      END";
        }

        /// <summary>
        /// Assumes the table exists; yields no row for an unknown project. Quoted names keep their
        /// exact case.
        /// </summary>
        internal static string GetVersionQuery(string projectKey)
        {
            return @"SELECT ""version_number""
                      FROM ""Version""
                      WHERE ""project"" = '" + EscapeLiteral(projectKey) + @"';";
        }

        /// <summary>
        /// The version is an int and is written unquoted; only the key needs escaping.
        /// </summary>
        internal static string GetAddDbVersionQuery(string projectKey, int version)
        {
            return $@"INSERT INTO ""Version""
                      (""project"", ""version_number"")
                      VALUES ('{EscapeLiteral(projectKey)}', {version});";
        }

        /// <summary>
        /// Touches zero rows if the project has no row yet, so the caller has to choose between
        /// this and the insert.
        /// </summary>
        internal static string GetUpdateDbVersionQuery(string projectKey, int version)
        {
            return $@"UPDATE ""Version""
                      SET ""version_number"" = {version}
                      WHERE ""project"" = '{EscapeLiteral(projectKey)}';";
        }

        internal static string GetUseMsSqlQuery(string databaseName)
        {
            return "USE [" + EscapeIdentifier(databaseName) + "]";
        }

        /// <summary>
        /// Returns one row if the database exists and none otherwise; the N prefix makes the
        /// literal Unicode.
        /// </summary>
        internal static string GetCheckingDatabaseMsSqlQuery(string databaseName)
        {
            return @"SELECT [name]
                      FROM [master].[dbo].[sysdatabases]
                      WHERE [name] = N'" + EscapeLiteral(databaseName) + "'";
        }

        /// <summary>
        /// Yields 1 if the login holds the server role dbcreator, else 1 if it is a member of the
        /// database role dbmanager; if neither applies, the TOP 1 subquery finds no row and the
        /// result is NULL.
        /// </summary>
        internal static string GetCheckDatabaseUserMsSqlQuery(string userId)
        {
            return $@"SELECT CASE 
                WHEN IS_SRVROLEMEMBER ('dbcreator', N'{EscapeLiteral(userId)}') = 1 
                THEN 1 
                ELSE (SELECT TOP 1 1 
                FROM sys.database_role_members rm 
                JOIN sys.database_principals r 
                    ON rm.role_principal_id = r.principal_id
                JOIN sys.database_principals m 
                    ON rm.member_principal_id = m.principal_id
	                WHERE 
	                (r.name IN ('dbmanager') AND 
	                m.name = N'{EscapeLiteral(userId)}')) 
                END";
        }

        /// <summary>
        /// SINGLE_USER WITH ROLLBACK IMMEDIATE ends other sessions so the rename is not blocked.
        /// The logical data and log files are then renamed, assuming they are named after the old
        /// database and the old name plus _log. MULTI_USER reopens access under the new name.
        /// </summary>
        internal static string GetUpdateDatabaseNameMsSqlQuery(string oldDbName, string newDbName)
        {
            return $@"USE [master];
                      
                      ALTER DATABASE [{EscapeIdentifier(oldDbName)}]
                      SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
                      
                      ALTER DATABASE [{EscapeIdentifier(oldDbName)}]
                      MODIFY Name = [{EscapeIdentifier(newDbName)}];

                      ALTER DATABASE [{EscapeIdentifier(newDbName)}]
                      MODIFY FILE (NAME=N'{EscapeLiteral(oldDbName)}', NEWNAME=N'{EscapeLiteral(newDbName)}')
                      
                      ALTER DATABASE [{EscapeIdentifier(newDbName)}]
                      MODIFY FILE (NAME=N'{EscapeLiteral(oldDbName)}_log', NEWNAME=N'{EscapeLiteral(newDbName)}_log')
                      
                      ALTER DATABASE [{EscapeIdentifier(newDbName)}]
                      SET MULTI_USER;";
        }

        internal static string GetDropDatabaseWithBackupMsSqlQuery(string databaseName)
        {
            // Returns the name of a restored copy, or an empty string if the database does not
            // exist. The path keeps everything up to and including the last backslash: for
            // C:\Data\Db.mdf the reversed text has its first backslash at position 7, LEN is 14,
            // RIGHT keeps 8 characters, and reversing gives C:\Data\. Style 120 gives yyyy-mm-dd
            // hh:mi:ss, which becomes 14 digits once spaces, dashes and colons are removed. The
            // MOVE clauses assume logical names equal the database name and that name plus _log.
            return $@"USE [master];
                      
                      DECLARE @dbName VARCHAR(50); -- OBROVIK database name
                      SET @dbName = '{EscapeLiteral(databaseName)}';
                      
                      IF (EXISTS(SELECT [name] FROM [dbo].[sysdatabases] WHERE ([name] = @dbName)))
                          BEGIN
                              DECLARE @dbLogName VARCHAR(50); -- OBROVIK database log file name
                              SET @dbLogName = CONCAT(@dbName, '_log');
                              
                              DECLARE @path VARCHAR(256); -- path to data and log file
                              SELECT @path = [physical_name] FROM [sys].[master_files] WHERE [database_id] = DB_ID(@dbName) AND [type_desc] = 'ROWS';
                              SET @path = REVERSE(RIGHT(REVERSE(@path), (LEN(@path) - CHARINDEX('\', REVERSE(@path), 1)) + 1));
                              
                              DECLARE @backupName SYSNAME; -- database backup name
                              SET @backupName = CONCAT(@dbName, '_corrupted_', REPLACE(REPLACE(REPLACE(CONVERT(varchar(20), GETDATE(), 120), ' ', ''), '-', ''), ':', ''));
                              
                              DECLARE @backupFullName VARCHAR(256); -- database backup file full name
                              SET @backupFullName = CONCAT(@path, @backupName, '.bak');
                              
                              DECLARE @backupDataFullName VARCHAR(256); -- database backup data file full name
                              SET @backupDataFullName = CONCAT(@path, @backupName, '.mdf');
                              
                              DECLARE @backupLogFullName VARCHAR(256); -- database backup log file full name
                              SET @backupLogFullName = CONCAT(@path, @backupName, '_log.ldf');
                              
                              BACKUP DATABASE @dbName
                              TO DISK = @backupFullName;
                              
                              ALTER DATABASE [{EscapeIdentifier(databaseName)}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
                              DROP DATABASE [{EscapeIdentifier(databaseName)}];
                              
                              RESTORE DATABASE @backupName
                              FROM  DISK = @backupFullName
                              WITH
                                 FILE = 1,
                                 MOVE @dbName TO @backupDataFullName,
                                 MOVE @dbLogName TO @backupLogFullName;
                      
                      		SELECT @backupName;
                          END
                      ELSE
                          BEGIN
                      	    SELECT ''
                          END;";
        }

        /// <summary>
        /// A returned row means the Version table still has version_id and the migration below is
        /// needed.
        /// </summary>
        internal static string IsNeedToDeleteVersionIdMsSql = @"SELECT 1 FROM [sys].[columns] WHERE ([name] = N'version_id' AND Object_ID = Object_ID(N'dbo.Version')) AND NOT ([name] = N'project' AND Object_ID = Object_ID(N'dbo.Version'));";
        internal static string IsNeedToDeleteVersionIdFirebird = @"SELECT 1 FROM RDB$RELATION_FIELDS rf WHERE (rf.RDB$RELATION_NAME = 'Version' AND rf.RDB$FIELD_NAME = 'version_id') AND NOT (rf.RDB$RELATION_NAME = 'Version' AND rf.RDB$FIELD_NAME = 'project');";

        /// <summary>
        /// NOT NULL with a default lets the column be added while the table already has rows.
        /// </summary>
        internal static string AddProjectVersionMsSql = @"ALTER TABLE [Version]
              ADD [project] VARCHAR(64) NOT NULL CONSTRAINT DF_Project DEFAULT 'UNKNOWN';";
        internal static string AddProjectVersionFirebird = @"ALTER TABLE ""Version""
              ADD ""project"" VARCHAR(64) DEFAULT 'UNKNOWN' CONSTRAINT DF_Project NOT NULL;";

        /// <summary>
        /// The primary key is dropped first because it stands on version_id. Every row's project
        /// takes its old version_id, then ids 0 and 1 are mapped to names. After that the column is
        /// removed and project becomes the key, so the remapped values must be unique.
        /// </summary>
        internal static string RemoveVersionIdMsSql = @"ALTER TABLE [Version]
              DROP CONSTRAINT [PK_Version];
              
              UPDATE [Version]
              SET [project] = [version_id];
              
              UPDATE [Version]
              SET [project] = 'ObrovikOld'
              WHERE [version_id] = '0';
              
              UPDATE [Version]
              SET [project] = 'NetGW'
              WHERE [version_id] = '1';
              
              ALTER TABLE [Version]
              DROP COLUMN [version_id];
              
              ALTER TABLE [Version]
              ADD CONSTRAINT [PK_Version] PRIMARY KEY CLUSTERED ([project] ASC);";
        /// <summary>
        /// The primary key name is read from rdb$relation_constraints instead of being written out.
        /// set term switches the terminator to # so the semicolons inside the block do not end it;
        /// the script therefore has to go through a runner that understands set term.
        /// </summary>
        internal static string RemoveVersionIdFirebird = @"set term #;
              EXECUTE block as
              DECLARE VARIABLE constrName VARCHAR(32);
              BEGIN
                SELECT rdb$constraint_name
                FROM rdb$relation_constraints
                WHERE rdb$constraint_type='PRIMARY KEY' AND rdb$relation_name='Version'
                INTO :constrName;
              EXECUTE STATEMENT 'ALTER TABLE ""Version"" DROP CONSTRAINT ' || constrName;
              END
              #
              set term ;#
              
              UPDATE ""Version""
              SET ""project"" = ""version_id"";
              
              UPDATE ""Version""
              SET ""project"" = 'ObrovikOld'
              WHERE ""version_id"" = '0';
              
              UPDATE ""Version""
              SET ""project"" = 'NetGW'
              WHERE ""version_id"" = '1';
              
              ALTER TABLE ""Version""
              DROP ""version_id"";
              
              ALTER TABLE ""Version""
              ADD CONSTRAINT ""PK_Version"" PRIMARY KEY(""project"");";
        /// <summary>
        /// Removes the row that the migration mapped from version_id 0.
        /// </summary>
        internal static string DeleteOldObrovikVersion = @"DELETE
              FROM ""Version""
              WHERE ""project"" = 'ObrovikOld';";
    }
}
