using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

using FirebirdSql.Data.FirebirdClient;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Worker.BackupRestore.Assets
{
    public static class Helper
    {
        public const string ZipExtension = ".zip";
        /// <summary>
        /// Hour uses H without padding, so 9:05:07 on 3 Jan 2024 gives "01-03-2024_9-05-07".
        /// </summary>
        public const string DateTimeFormat = "MM-dd-yyyy_H-mm-ss";

        /// <summary>
        /// The database type a backup is made and a package checked for: Firebird for the Firebird
        /// engine (the program's own test), whatever name the settings give it (such as Internal).
        /// </summary>
        public static DatabaseType GetDatabaseType(SystemInformation systemInformation)
        {
            return systemInformation.IsFirebirdDatabaseEngine() ? DatabaseType.Firebird : systemInformation.DatabaseType;
        }

        /// <summary>
        /// Runs Firebird's gbak (Debian's firebird3.0-utils) on the database of the connection
        /// string, through its server: "-b" writes the engine's consistent copy of the database in
        /// use to <paramref name="file"/>, "-c" creates the database (which must not exist) from
        /// such a copy. The user and password go through the environment, not the command line.
        /// </summary>
        /// <exception cref="IOException">gbak failed; the message holds what it wrote</exception>
        public static void RunGbak(string connectionString, string option, string file)
        {
            var builder = new FbConnectionStringBuilder(connectionString);
            string database = $"{builder.DataSource}/{builder.Port}:{builder.Database}";
            var startInfo = new ProcessStartInfo("gbak")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            startInfo.ArgumentList.Add(option);
            startInfo.ArgumentList.Add(option == "-b" ? database : file);
            startInfo.ArgumentList.Add(option == "-b" ? file : database);
            startInfo.Environment["ISC_USER"] = builder.UserID;
            startInfo.Environment["ISC_PASSWORD"] = builder.Password;

            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new IOException($"gbak {option} failed ({process.ExitCode}): {error}{output.Result}");
                }
            }
        }

        public static string GenerateFileName()
        {
            return "DM_Database_Backup_" + GetTimeStamp(DateTime.Now);
        }

        public static string GetTimeStamp(DateTime dateTime)
        {
            // Formatted with the current culture, so separators follow the format string but
            // digits and calendar can vary by machine.
            return dateTime.ToString(DateTimeFormat, CultureInfo.CurrentCulture);
        }

        public static void CreateFolder(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists)
            {
                dir.Create();
            }
        }

        /// <summary>
        /// Checks if specified file exists
        /// </summary>
        /// <param name="fullPath">Full path to the file</param>
        /// <exception cref="System.IO.FileNotFoundException">Will be thrown if file not found</exception>
        public static void DoesFileExist(string fullPath)
        {
            if (!File.Exists(fullPath))
            {
                throw new FileNotFoundException("LBL_BACKUP_RESTORE_FEATURE_FILE_NOT_FOUND");
            }
        }

        /// <summary>
        /// Checks if specified file exists
        /// </summary>
        /// <param name="fullPath">Full path to the file</param>
        /// <exception cref="System.IO.IOException">Will be thrown if file already exists</exception>
        public static void DoesFileNotExist(string fullPath)
        {
            if (File.Exists(fullPath))
            {
                throw new IOException("LBL_BACKUP_RESTORE_FEATURE_FILE_ALREADY_EXIST");
            }
        }

        /// <summary>
        /// Checkes if package is valid
        /// </summary>
        /// <param name="filePath">Path to package</param>
        /// <param name="dbType">Database type that server uses</param>
        /// <exception cref="ArgumentException">Thrown if file is invalid</exception>
        public static void ValidatePackageFile(string filePath, DatabaseType dbType)
        {
            string extension = Path.GetExtension(filePath);
            const string fileContainFirebirdSnapshot = "NDMDB.FDB";
            const string fileContainFolderWithUserFiles = @"file_storage";

            // The extension is compared ignoring case, unlike ValidateFileName, which requires
            // exactly ".zip".
            if (!ZipExtension.Equals(extension, StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_FILE_TYPE_IS_INVALID");
            }

            using (ZipArchive zipArchive = ZipFile.Open(filePath, ZipArchiveMode.Read))
            {
                if (zipArchive.Entries.Count == 0)
                {
                    throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_INVALID_PACKAGE_FILE");
                }

                // Matched by entry Name, not FullName, so a file with this name inside any folder
                // counts as the snapshot.
                var firebirdSnapshotIfExists = zipArchive.Entries.FirstOrDefault(entry => entry.Name.Equals(fileContainFirebirdSnapshot));

                // Every entry except the snapshot must start with "file_storage"; the check is
                // case-sensitive and also accepts names such as "file_storage2".
                if (zipArchive.Entries.Except(new[] { firebirdSnapshotIfExists }).Any(entry => !entry.FullName.StartsWith(fileContainFolderWithUserFiles)))
                {
                    throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_UPLOADED_ZIP_FILE_IS_CORRUPTED");
                }

                // Firebird servers need a snapshot in the archive and MsSql servers must not have
                // one; other types skip both checks.
                if (dbType == DatabaseType.Firebird && firebirdSnapshotIfExists == null)
                {
                    throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_UPLOADED_MSSQL_EXPECTED_FB");
                }

                if (dbType == DatabaseType.MsSql && firebirdSnapshotIfExists != null)
                {
                    throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_UPLOADED_FB_EXPECTED_MSSQL");
                }
            }
        }

        /// <summary>
        /// Checks restored name and throws an exception if it has disallowed characters.
        /// </summary>
        public static void ValidateFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_NOT_SPECIFIED");
            }

            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_INVALID_CHARACTERS");
            }

            var name = Path.GetFileNameWithoutExtension(fileName);
            var doesFileHaveZipExtension = Path.GetExtension(fileName);

            // Catches names such as ".zip", where only an extension is given.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_INVALID");
            }
            else if (!doesFileHaveZipExtension.Equals(ZipExtension))
            {
                throw new ArgumentException("LBL_BACKUP_RESTORE_FEATURE_FILE_TYPE_IS_INVALID");
            }
        }
    }
}
