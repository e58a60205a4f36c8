/*
 * Unpacks firmware packages into a fresh directory under "firmware" in the current working
 * directory, named from the current tick count. ExtractPackage handles a plain zip stream.
 * ExtractEncryptedPackage first copies the stream to a temp file and decrypts it into a zip.
 * ExtractBix writes a single stream to a named file. Both zip variants use GetZipSubdirectory to
 * find the folder holding the first entry whose file name contains "NWDL", and pass it to the zip
 * service. GetNwdlFilePath later locates that file inside an extracted directory. On any failure,
 * each extract method logs, tries to remove the directory it created, and rethrows.
 */
using System;
using System.IO;
using System.Linq;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Compression.Abstract;

namespace VELRITIX.Worker.FirmwareUpgrade.Services
{
    public class LocalFirmareExtractor : ILocalFirmwareExtractor
    {
        private readonly IZipService _zipService;
        private readonly ILogger<LocalFirmareExtractor> _log;

        public LocalFirmareExtractor(IZipService zipService, ILogger<LocalFirmareExtractor> log)
        {
            _zipService = zipService;
            _log = log;
        }

        public DirectoryInfo ExtractPackage(Stream package)
        {
            DirectoryInfo directory = null;
            try
            {
                // Tick count gives a per-call directory name, for example
                // <cwd>/firmware/638000000000000000.
                var directoryName = DateTime.Now.Ticks.ToString();
                directory = Directory.CreateDirectory(GetDirectoryPath(directoryName));

                var subDirectory = GetZipSubdirectory(package);

                _zipService.ExtractToFileSystem(package, directory.FullName, subDirectory);

                return directory;
            }
            catch (Exception ex)
            {
                _log.LogError("FWU package files were not saved. " + ex);

                try
                {
                    if (directory != null)
                        Directory.Delete(directory.FullName);
                }
                catch (Exception e)
                {
                    _log.LogError("FWU package files directory wasn`t deleted. " + e);
                }

                throw;
            }
        }


        public DirectoryInfo ExtractEncryptedPackage(Stream package)
        {
            string tempFilePath = null;
            DirectoryInfo directory = null;

            // Corrupted file - should exit with null
            if (package == null)
                return null;

            try
            {
                var directoryName = DateTime.Now.Ticks.ToString();
                directory = Directory.CreateDirectory(GetDirectoryPath(directoryName));
                // Path.GetTempPath ends with a separator, so the temp file sits in the temp folder
                // under the same tick name as the directory.
                tempFilePath = Path.GetTempPath() + directoryName;
                package.Seek(0, SeekOrigin.Begin);
                // The stream is rewound before this copy, so the whole package is written even if
                // the caller had already read from it.
                using (var fileStream = File.Create(tempFilePath))
                {
                    package.CopyTo(fileStream);
                }

                var controller = new EncryptedFirmwareFile(tempFilePath);
                // Decryption works from the temp file, and the decrypted zip stream is what gets
                // inspected and extracted.
                var decryptedFile = controller.GetDecryptedFwZipFile(tempFilePath);
                var subDirectory = GetZipSubdirectory(decryptedFile);

                _zipService.ExtractToFileSystem(decryptedFile, directory.FullName, subDirectory);

                return directory;
            }
            catch (Exception ex)
            {
                _log.LogError("FWU package files were not saved. " + ex);

                try
                {
                    if (directory != null)
                        Directory.Delete(directory.FullName);
                    if (File.Exists(tempFilePath))
                        File.Delete(tempFilePath);
                }
                catch (Exception e)
                {
                    _log.LogError("FWU package files directory wasn`t deleted. " + e);
                }

                throw;
            }
            finally
            {
                // Runs on success as well, so the temp file never outlives the call. After a
                // failure it is checked again because the catch may already have deleted it.
                if (File.Exists(tempFilePath))
                    File.Delete(tempFilePath);
            }
        }

        public DirectoryInfo ExtractBix(Stream package, string filename)
        {
            DirectoryInfo directory = null;
            try
            {
                var directoryName = DateTime.Now.Ticks.ToString();
                directory = Directory.CreateDirectory(GetDirectoryPath(directoryName));

                // The base path ends with a separator, so a sibling such as firmware/123x cannot
                // pass the prefix test for firmware/123.
                var basePath = Path.TrimEndingDirectorySeparator(directory.FullName) + Path.DirectorySeparatorChar;
                var filePath = Path.GetFullPath(Path.Combine(directory.FullName, filename));
                // Rejects names that resolve outside the new directory. For example, "../a.bix"
                // resolves to firmware/a.bix, which throws; the still-empty directory is then
                // deleted.
                if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException("Package file name is invalid");
                }

                // Needs a stream that reports Length; the whole package is buffered in memory at
                // once.
                using (var fileStream = File.Create(filePath, (int)package.Length))
                {
                    var bytes = new byte[package.Length];
                    var read = 0;
                    int count;
                    // Read may return fewer bytes than requested. For example, Length 10 might
                    // arrive as 6 then 4; the loop also stops early at end of stream, and only the
                    // bytes actually read are written.
                    while (read < bytes.Length && (count = package.Read(bytes, read, bytes.Length - read)) > 0)
                        read += count;
                    fileStream.Write(bytes, 0, read);
                }

                return directory;
            }
            catch (Exception ex)
            {
                _log.LogError("FWU package files were not saved. " + ex);

                try
                {
                    if (directory != null)
                        Directory.Delete(directory.FullName);
                }
                catch (Exception e)
                {
                    _log.LogError("FWU package files directory wasn`t deleted. " + e);
                }

                throw;
            }
        }

        private string GetZipSubdirectory(Stream fwFile)
        {
            var fileNames = _zipService.GetFileNames(fwFile);
            // Matches on the entry's file name only and takes the first match in the order the zip
            // service lists them.
            var fwPackageFileName = fileNames.FirstOrDefault(b => Path.GetFileName(b).Contains("NWDL"));

            if (string.IsNullOrWhiteSpace(fwPackageFileName))
            {
                throw new InvalidDataException("Package file structure is invalid");
            }

            // For an entry "pkg/NWDL.bin" this returns "pkg". An entry at the zip root gives an
            // empty subdirectory.
            return Path.GetDirectoryName(fwPackageFileName);
        }

        public string GetDirectoryPath(string directoryName)
        {
            if (directoryName == null)
            {
                _log.LogDebug("FWU package directory was not found");
                // Null is returned, not thrown, so GetNwdlFilePath can treat a missing name as not
                // found.
                return null;
            }

            return Path.Combine(Path.Combine(Directory.GetCurrentDirectory(), "firmware"), directoryName);
        }

        public string GetNwdlFilePath(string directoryName)
        {
            var sourcePath = GetDirectoryPath(directoryName);
            if (sourcePath != null && Directory.Exists(sourcePath))
            {
                // EnumerateFiles yields full paths, so here "NWDL" is matched anywhere in the
                // path, not just the file name.
                var nwdlFileName = Directory.EnumerateFiles(sourcePath).FirstOrDefault(b => b.Contains("NWDL"));
                if (nwdlFileName != null)
                {
                    // nwdlFileName is already rooted, so Path.Combine returns it unchanged.
                    return Path.Combine(sourcePath, nwdlFileName);
                }
            }
            return null;
        }

        public void DeleteExtractedPackage(DirectoryInfo directory)
        {
            // Recursive delete removes the extracted files together with the directory.
            directory.Delete(true);
        }

    }
}
