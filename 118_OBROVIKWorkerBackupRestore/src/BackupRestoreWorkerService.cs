/*
 * Runs the worker's backup and restore against a configured backup folder. A backup builds one
 * timestamped zip there: the working directory's user file folder goes in first as
 * "file_storage/..." entries, then, only under the Firebird engine, a gbak copy of the database
 * named NDMDB.FDB, which is the layout Helper.ValidatePackageFile accepts. A restore checks the
 * requested name and package, then writes a hidden JSON job file beside the assembly naming the
 * package, the Firebird database file and the user folder; it changes neither of these itself.
 * Both read the backup configuration first and report failures as an OperationStatusInfo instead
 * of throwing.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;

using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.Logging;

using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.BackupRestore.Assets;
using OBROVIK.Worker.BackupRestore.Services;

namespace OBROVIK.Worker.BackupRestore
{
    /// <summary>
    /// Performes backup, restore, and other
    /// data service functins within Internal service
    /// </summary>
    public class BackupRestoreWorkerService : IBackupRestoreWorkerService
    {
        /// <summary>
        /// File name, in the assembly's folder, under which Restore writes the serialized job
        /// settings.
        /// </summary>
        public const string RestoreJobSettings = "RestoreJobSettings";
        /// <summary>
        /// Entry name of the database copy inside a package; it must equal the name
        /// ValidatePackageFile looks for, or a Firebird restore rejects the package.
        /// </summary>
        public const string DatabaseFileName = "NDMDB.FDB";
        /// <summary>
        /// Relative to the working directory; its last segment becomes the root of every user file
        /// entry, and ValidatePackageFile requires all non-database entries to start with this
        /// text.
        /// </summary>
        public const string UserFilesStorageDir = "file_storage";

#pragma warning disable SA1312
        /// <summary>
        /// Resolved from the IoC container on first use of SystemDataAccess, not at construction.
        /// </summary>
        private readonly Lazy<ISystemDataAccess> systemDataAccess = IoC.Instance().GetLazy<ISystemDataAccess>();
#pragma warning restore SA1312

        private readonly ISystemConfigurationDataAccess configurationDataAccess;
        private readonly ILogger<BackupRestoreWorkerService> logger;

        public BackupRestoreWorkerService(ISystemConfigurationDataAccess configurationDataAccess, ILogger<BackupRestoreWorkerService> logger)
        {
            this.configurationDataAccess = configurationDataAccess;
            this.logger = logger;
        }

        private ISystemDataAccess SystemDataAccess => this.systemDataAccess.Value;

        /// <summary>
        /// Builds one archive: user files first, then the Firebird database (the engine's copy, see
        /// <see cref="WriteFileToZip"/>) only when that is the active engine. Any failure deletes
        /// the partial archive and maps the exception to a status.
        /// </summary>
        public OperationStatusInfo BackupDatabase()
        {
            logger.LogDebug($"{nameof(BackupDatabase)}() started");
            OperationStatusInfo returnedStatus = OperationStatusInfo.Ok;

            // Stays empty until the path is known, so on a failure before that point File.Exists
            // in the finally block returns false and nothing is deleted.
            string temporaryZipPath = string.Empty;
            try
            {
                // Folder of the running assembly; SetBackupFile puts the temporary database copy
                // in its parent.
                string startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The folder of 133's FileStorage (relative to the working directory).
                string userDataDir = Path.GetFullPath(UserFilesStorageDir);

                // Also stores a default configuration when none is saved and creates the backup
                // folder, so the archive can be created inside it.
                BackupConfiguration backupConfiguration = this.GetBackupConfiguration();
                // The generated name has no dot, so ChangeExtension just appends ".zip" to
                // "DM_Database_Backup_" plus the MM-dd-yyyy_H-mm-ss stamp of the current local
                // time.
                string zipFilename = Path.ChangeExtension(Helper.GenerateFileName(), Helper.ZipExtension);
                temporaryZipPath = Path.Combine(backupConfiguration.BackupPath, zipFilename);

                // Must run first: it creates the archive file, so WriteFileToZip then finds it and
                // opens it in Update mode to add the database entry.
                this.WriteDirectoryToZip(userDataDir, temporaryZipPath);

                // For other engines the package holds only user files, which is what validation
                // expects for MsSql.
                if (this.GetDatabaseType() == DatabaseType.Firebird)
                {
                    this.WriteFileToZip(DatabaseFileName, temporaryZipPath, startupPath);
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                logger.LogError($"{nameof(BackupDatabase)}() failed. {nameof(DirectoryNotFoundException)}: {ex}");
                returnedStatus = OperationStatusInfo.PathNotFound;
            }
            catch (FileNotFoundException ex)
            {
                logger.LogError($"{nameof(BackupDatabase)}() failed. {nameof(FileNotFoundException)}: {ex}");
                returnedStatus = OperationStatusInfo.FileNotFound;
            }
            catch (ArgumentException ex)
            {
                logger.LogError($"{nameof(BackupDatabase)}() failed. {nameof(ArgumentException)}: {ex}");
                returnedStatus = OperationStatusInfo.InvalidParameters;
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.LogError($"{nameof(BackupDatabase)}() failed. {nameof(UnauthorizedAccessException)}: {ex}");
                returnedStatus = OperationStatusInfo.AccessDenied;
            }
            catch (Exception ex)
            {
                logger.LogError($"{nameof(BackupDatabase)}() failed. Exception {ex}");
                returnedStatus = OperationStatusInfo.Fail;
            }
            finally
            {
                // Only a failed run removes the archive; a successful one leaves it in the backup
                // folder as the result.
                if (returnedStatus != OperationStatusInfo.Ok && File.Exists(temporaryZipPath))
                {
                    //// Try to clean up temporary zip storage in order to not waste storage space
                    File.Delete(temporaryZipPath);
                }
            }

            logger.LogDebug($"{nameof(BackupDatabase)}() returned {returnedStatus}");
            return returnedStatus;
        }

        /// <inheritdoc />
        public OperationStatusInfo Restore(string fileName)
        {
            logger.LogDebug($"{nameof(Restore)}({fileName}) started");

            OperationStatusInfo returnedStatus = OperationStatusInfo.Ok;
            try
            {
                // Read first so the backup folder exists before the package path is built from it.
                BackupConfiguration backupConfiguration = this.GetBackupConfiguration();

                // Decided once here; the same value drives both the package check and whether a
                // database target is recorded.
                DatabaseType databaseType = this.GetDatabaseType();

                try
                {
                    // Rejects empty names, names with invalid file name characters (these include
                    // '/', so the package must sit directly in the backup folder), blank names and
                    // any extension other than exactly ".zip".
                    Helper.ValidateFileName(fileName);
                }
                catch (ArgumentException ex)
                {
                    logger.LogError($"{nameof(Restore)}({fileName}) failed. File name is invalid. " + ex.Message);
                    returnedStatus = OperationStatusInfo.InvalidParameters;
                    // The return still runs the finally block, so this outcome is logged as well.
                    return returnedStatus;
                }

                var sourceFile = Path.Combine(backupConfiguration.BackupPath, fileName);

                // A missing package is reported as FileNotFound without an error log entry.
                if (!File.Exists(sourceFile))
                {
                    returnedStatus = OperationStatusInfo.FileNotFound;
                    return returnedStatus;
                }

                try
                {
                    // Opens the zip: it must have entries, every entry except NDMDB.FDB must start
                    // with "file_storage", and NDMDB.FDB must be present for Firebird and absent
                    // for MsSql. A file that is not a readable zip throws a different exception
                    // type and ends as Fail.
                    Helper.ValidatePackageFile(sourceFile, databaseType);
                }
                catch (ArgumentException ex)
                {
                    logger.LogError($"{nameof(Restore)}({fileName}) failed. File is invalid. " + ex.Message);
                    returnedStatus = OperationStatusInfo.InvalidParameters;
                    return returnedStatus;
                }

                string basePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string userDataDir = Path.GetFullPath(UserFilesStorageDir);
                string targetFile = null;

                // For other engines TargetFile stays null.
                if (databaseType == DatabaseType.Firebird)
                {
                    // The database file of the Firebird server (112's path), which the launcher
                    // creates anew from the package.
                    targetFile = new FbConnectionStringBuilder(ConnectionStringProvider.ConnectionString()).Database;
                }

                RestoreJobSettings restoreInput = new ()
                {
                    SourceFile = sourceFile,
                    TargetFile = targetFile,
                    UserDataDir = userDataDir,
                };
                // Overwritten on each restore request, since File.Create truncates an existing
                // file.
                string restoreOperationPath = Path.Combine(basePath, RestoreJobSettings);

                using (FileStream fs = File.Create(restoreOperationPath))
                {
                    var serializeInput = JsonHelpers.Serialize<RestoreJobSettings>(restoreInput);

                    using (StreamWriter sw = new (fs))
                    {
                        sw.Write(serializeInput);
                    }
                }

                // Adds the hidden flag while keeping the file's other attributes.
                File.SetAttributes(restoreOperationPath, File.GetAttributes(restoreOperationPath) | FileAttributes.Hidden);
            }
            catch (DirectoryNotFoundException ex)
            {
                logger.LogError($"{nameof(Restore)}({fileName}) failed. {nameof(DirectoryNotFoundException)}: {ex}");
                returnedStatus = OperationStatusInfo.PathNotFound;
            }
            catch (FileNotFoundException ex)
            {
                logger.LogError($"{nameof(Restore)}({fileName}) failed. {nameof(FileNotFoundException)}: {ex}");
                returnedStatus = OperationStatusInfo.FileNotFound;
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.LogError($"{nameof(Restore)}({fileName}) failed. {nameof(UnauthorizedAccessException)}: {ex}");
                returnedStatus = OperationStatusInfo.AccessDenied;
            }
            catch (Exception ex)
            {
                returnedStatus = OperationStatusInfo.Fail;
                logger.LogError($"{nameof(Restore)}({fileName}) failed. Exception: {ex}");
            }
            finally
            {
                logger.LogInformation($"{nameof(Restore)}({fileName}) returned: {returnedStatus}");
            }

            return returnedStatus;
        }

        /// <inheritdoc />
        public BackupConfiguration GetBackupConfiguration(bool throwIfError = true)
        {
            // When no stored value comes back, the default is both returned and saved under the
            // same key, so later calls read it back.
            var returnedResult = configurationDataAccess.GetValue<BackupConfiguration>("BackupConfigurationPath");
            if (returnedResult == null)
            {
                returnedResult = BackupConfiguration.GetDefault();
                configurationDataAccess.SetValue<BackupConfiguration>("BackupConfigurationPath", returnedResult);
            }

            // The flag only decides whether the backup folder is created; nothing else here
            // depends on it.
            if (throwIfError)
            {
                Helper.CreateFolder(returnedResult.BackupPath);
            }

            logger.LogDebug($"{nameof(GetBackupConfiguration)}() returned " + JsonHelpers.Serialize(returnedResult));
            return returnedResult;
        }

        /// <summary>
        /// Example: databasePath "NDMDB.FDB" gives ".FDB", so the copy is named
        /// "DM_Database_Backup_&lt;stamp&gt;.FDB" in the parent of storageFolderPath; only the
        /// extension of databasePath is used.
        /// </summary>
        private string SetBackupFile(string databasePath, string storageFolderPath)
        {

            var zipFilename = Helper.GenerateFileName();
            string extension = Path.GetExtension(databasePath);
            string newName = Path.ChangeExtension(zipFilename, extension);
            string renamedDatabasePath = Path.Combine(storageFolderPath, "..", newName);

            return renamedDatabasePath;
        }

        /// <summary>
        /// Zips the engine's consistent copy of the database in use (gbak), not the live file,
        /// under the name <paramref name="stringSource"/> so restore validation finds that entry
        /// name. The copy is always deleted afterwards.
        /// </summary>
        private void WriteFileToZip(string stringSource, string zipPath, string startupPath)
        {
            string renamedDatabasePath = this.SetBackupFile(stringSource, startupPath);

            try
            {
                // The copy comes from the running server rather than from reading the database
                // file; a nonzero gbak exit throws an IOException, which BackupDatabase reports as
                // Fail.
                Helper.RunGbak(ConnectionStringProvider.ConnectionString(), "-b", renamedDatabasePath);

                var originalFilename = Path.GetFileName(stringSource);
                // Create mode covers a call with no archive yet; within BackupDatabase the archive
                // already exists here, created by WriteDirectoryToZip.
                var zipFileMode = File.Exists(zipPath) ? ZipArchiveMode.Update : ZipArchiveMode.Create;
                using (ZipArchive zipArchive = ZipFile.Open(zipPath, zipFileMode))
                {
                    // The entry name is the bare file name, so the database copy lies at the
                    // archive root.
                    zipArchive.CreateEntryFromFile(renamedDatabasePath, originalFilename, CompressionLevel.Optimal);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "WriteFileToZip() An exception happened during file compressing and adding it to zipArchive.");
                // Rethrows so BackupDatabase maps the error to a status and deletes the partial
                // archive.
                throw;
            }
            finally
            {
                // Cleans temproray storage
                if (File.Exists(renamedDatabasePath))
                {
                    File.Delete(renamedDatabasePath);
                }
            }
        }

        /// <summary>
        /// Packs files in directoryPath recursively
        /// </summary>
        /// <param name="directoryPath">Path to folder which will be compressed</param>
        /// <param name="zipPath">Path to a file in which compressed entries will be gathered</param>
        private void WriteDirectoryToZip(string directoryPath, string zipPath)
        {
            logger.LogDebug("WriteDirectoryToZip started " + $"directoryPath={directoryPath}" + $", zipPath={zipPath}");

            // OpenOrCreate together with Update mode lets the same code create a new archive or
            // add to an existing one.
            using (var stream = new FileStream(zipPath, FileMode.OpenOrCreate))
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Update))
                {
                    // For "file_storage" resolved under the working directory this is
                    // "file_storage", the prefix validation requires.
                    var folderName = Path.GetFileName(directoryPath);
                    string[] filePaths = null;
                    // A missing user folder is not an error; it is handled like an empty one.
                    if (Directory.Exists(directoryPath))
                    {
                        filePaths = Directory.GetFiles(directoryPath, "*.*", SearchOption.AllDirectories);
                    }
                    
                    if (filePaths == null || filePaths.Length == 0)
                    {
                        logger.LogDebug("WriteDirectoryToZip() path:[{0}] does not contains any files, inserting empty directory {1}/ into backup file", zipPath, folderName);
                        // The directory entry keeps the archive from being empty, which
                        // ValidatePackageFile would reject; the archive is still written when the
                        // using blocks dispose on return.
                        archive.CreateEntry($"{folderName}/");
                        return;
                    }

                    foreach (var filePath in filePaths)
                    {
                        var parentFolder = Path.GetFileName(Path.GetDirectoryName(filePath));
                        var filename = Path.GetFileName(filePath);

                        // Files directly in the root get "file_storage/name"; files in a subfolder
                        // get "file_storage/sub/name".
                        if (parentFolder.Equals(folderName))
                        {
                            archive.CreateEntryFromFile(filePath, $"{parentFolder}/{filename}");
                        }
                        else
                        {
                            archive.CreateEntryFromFile(filePath, $"{folderName}/{parentFolder}/{filename}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns database type (Firebird for the Firebird engine)
        /// </summary>
        /// <returns>Database type</returns>
        private DatabaseType GetDatabaseType()
        {
            // Fetches the system information on every call; the first call also resolves the lazy
            // data access.
            return Helper.GetDatabaseType(this.SystemDataAccess.GetSystemInformation());
        }
    }
}
